/*
 * Moves this platform between limiteInf and limiteSup while it is activated and RightArrow or
 * ButtonX is held, parenting the player to it so they ride along and playing audio during motion.
 * Update caches the position that FixedUpdate checks against the limits.
 */
using UnityEngine;

public class VerticalPlatformController : MonoBehaviour {

	public GameObject player;

	private Rigidbody2D r;
	public float limiteInf, limiteSup;
	private bool inf, sub, plataformaV;
	private Vector2 platformPosition;
	public bool plataformaVActivated;
	AudioSource audio;
	bool flag;


	// Use this for initialization
	void Start () {
		sub = true;
		inf = false;r = player.GetComponent<Rigidbody2D>();
		audio = GetComponent<AudioSource>();
		flag = true;

	}
	
	// Update is called once per frame
	void Update () {
		platformPosition = this.transform.position;
		

		
	}

	void OnTriggerStay2D(Collider2D other){
		if(other.tag == "Player"){

			player.transform.SetParent(this.transform );
			
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Player"){
			player.transform.parent = null;
			
		}
	}
	
	void PlataformaVMovimiento(){

	}
	/// <summary>
	/// plataformaV is set at the end of this method, so motion follows input one physics step late;
	/// at 5 units per second and a 0.02 s step, each step moves 0.1 units.
	/// </summary>
	void FixedUpdate(){

		if (plataformaV == true) {
			if(flag == true){
				audio.Play();
				flag = false;
			}
			if (sub == true) {
				Debug.Log ("Derecha");
				transform.Translate (Vector2.up * 5.0f * Time.deltaTime);
				
				
				if (platformPosition.y > limiteSup) {
					// Only the cached copy changes here; the direction reverses because the flags
					// swap.
					platformPosition.y = limiteSup;
					sub = false;
					inf = true;
					
				}
			}
			if (inf == true) {
				Debug.Log ("Izquierda");
				transform.Translate (Vector2.down * 5.0f * Time.deltaTime);
				
				
				if (platformPosition.y < limiteInf) {
					platformPosition.y = limiteInf;
					sub = true;
					inf = false;
				}
			}
		}
		if (Input.GetKey (KeyCode.RightArrow) || Input.GetButton("ButtonX")) {
			PlayerController.azul = true;
		}
		else{
			PlayerController.azul = false;
		}

		

		if ((Input.GetKey (KeyCode.RightArrow) || Input.GetButton("ButtonX")) && plataformaVActivated == true) {
			Debug.Log("Plataforma");
			plataformaV = true;
		}
		else {
		
			plataformaV = false;
			audio.Stop();
			// Resetting flag lets the sound play again when motion next starts.
			flag = true;
		}
	}

}
