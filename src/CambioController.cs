/*
 * Works as a switch. When the player is inside this trigger and presses InputManager's up key or
 * ButtonB, the static activado flips for every switch, and this instance sets cambio. An instance
 * tagged Zona1 with trueCuandoEstaActivo, once cambio is set and while activado is true, turns its
 * collider off, fades to 0.2 alpha, plays its sound once and can destroy platIsGrounded. Any such
 * press also raises PlayerController.roja for that physics step.
 */
using UnityEngine;


public class CambioController : MonoBehaviour {

	private Collider2D collider;

	private Color color;

	private InputManager input;

	private bool cambioActivated;

	public static bool activado;

	private bool cambio;

	private bool flag;

	private bool boton;

	private AudioSource audio;

	public bool trueCuandoEstaActivo;

	public bool trueParaIsGrounded;

	public GameObject platIsGrounded;
	
	void Start () {
		collider = GetComponent<Collider2D>();
		color = GetComponent<SpriteRenderer>().color;
		input = GameObject.Find("Input Manager").GetComponent<InputManager>();
		audio = GetComponent<AudioSource>();
		flag = true;
	}
	
	
	void Update () {

		if(cambio == true && tag == "Zona1" && trueCuandoEstaActivo == true && activado == true){
			collider.enabled = false;
			color.a = 0.2f;
			if(flag){
				audio.Play();
				flag = false;
			}
			GetComponent<SpriteRenderer>().color = color;
			if(trueParaIsGrounded){
				Destroy(platIsGrounded);
			}
		}

		// A press is kept until the next physics step, which may come in a later frame or more than
		// once in this one.
		if(Input.GetButtonDown("ButtonB")){
			boton = true;
		}
	}

	/////////////////////////////////////////////////////////////////////////////////////////////////

	void FixedUpdate(){
		if(input.keyUp.down || boton){
			PlayerController.roja = true;
		}else {
			PlayerController.roja = false;
		}

		if(input.keyUp.down || boton)
		{
			if(cambioActivated == true)
			{
				Debug.Log("Cambio");
				cambio = true;
				activado = !activado;
			}
		}
		// Cleared after the physics step that reads it, so one ButtonB press flips activado only
		// once.
		boton = false;
	}

	void OnTriggerStay2D (Collider2D other) {
		if(other.tag == "Player"){
			cambioActivated = true;
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if(other.tag == "Player"){
			cambioActivated = false;
			cambio = false;
		}
	}
}
