/*
 * Pulls the player upward like a magnet. While the player is in its trigger and holds the left
 * arrow or ButtonY, each physics step lifts them at 7 units a second with velocity and gravity
 * zeroed. Releasing the input or leaving the trigger restores gravityScale 1.5.
 */
using UnityEngine;

public class ImanController : MonoBehaviour {

	public GameObject player;
	public Animator playerAnimator;

	private Rigidbody2D r;

	private bool iman;

	private bool imanActivated;

	void Start () {
		r = player.GetComponent<Rigidbody2D>();
	}
	
	
	void Update ()
	{
		
	}

	void FixedUpdate () {
		Iman();

		if(Input.GetKey(KeyCode.LeftArrow) || Input.GetButton("ButtonY")){
			PlayerController.amarilla = true;
		}else {
			PlayerController.amarilla = false;
		}

		if((Input.GetKey(KeyCode.LeftArrow) || Input.GetButton("ButtonY")) && imanActivated == true)
		{
			iman = true;

			playerAnimator.SetBool("falling", true);
		}else{
			iman = false;
			r.gravityScale = 1.5f;
		}
	}

	void OnTriggerStay2D (Collider2D other) {
		if(other.tag == "Player"){
			imanActivated = true;
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if(other.tag == "Player"){
			r.gravityScale = 1.5f;
			imanActivated = false;
			iman = false;
		}
	}

	void Iman(){

		if(iman){

			// Lifting stops within 0.8 below this object: with the magnet at y 5, it lifts until
			// the player passes y 4.2. Gravity then stays 0, so the player hovers.
			if(player.transform.position.y < transform.position.y - 0.8f){

				player.transform.Translate(Vector2.up * 7.0f * Time.deltaTime);
				player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
				player.GetComponent<Rigidbody2D>().gravityScale = 0;

			}

		}
	}
}
