using UnityEngine;

/// <summary>
/// Ending trigger: it removes player control, starts the end animations, fades out, then loads the
/// credits scene.
/// </summary>
public class UltimoEvento : MonoBehaviour {

	public GameObject player;
	public Animator playerAnimController;
	public Animator santuarioVerde;
	public Animator fadeInAnimator;
	bool counterStart;
	float counter;

	// Use this for initialization
	void Start () {
		counterStart = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(counterStart == true){
			fadeInAnimator.SetBool ("start", true);
			counter += Time.deltaTime;
		}
		// The counter advances only after the trigger fires, so the credits load just over one
		// second into the fade.
		if(counter > 1.0f){
			Application.LoadLevel ("Creditos");
		}

	}
	
	// OnTriggerEnter2D is sent when another object enters a trigger collider attached to this
	// object (2D physics only).
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			// Removing PlayerController takes control from the player during the end animations.
			Destroy(player.GetComponent<PlayerController> ());
			playerAnimController.SetBool ("perdida4", true);
			santuarioVerde.SetBool ("perdida4", true);
			counterStart = true;

		}
	}
}
