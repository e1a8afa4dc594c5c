/*
 * Runs a player character. FixedUpdate moves and jumps it from keyboard or joystick input,
 * Ground-tagged triggers track isGrounded and the shadow's opacity, and Death respawns it at
 * checkPoint or reloads MainStage after a fall below limit. It also watches SantuarioController's
 * loss flags and, 0.8 seconds of physics time after each, swaps the player, wave and aura Animator
 * controllers. Most of its state is static, so every instance shares it.
 */
using UnityEngine;

public class Copia : MonoBehaviour {

	private Rigidbody2D r;
	

	[HideInInspector]
	public static bool isGrounded;
	public static bool verde;
	public static bool roja;
	public static bool azul;
	public static bool amarilla;
	public Animator playerAnimator;
	public Animator auras;
	public Animator olas;
	public Animator santuarioRojo;
	public Animator santuarioAmarillo;
	public Sprite transparente;
	public Sprite idleSprite;

	[HideInInspector]
	public static bool checkpoint1;
	[HideInInspector]
	public static bool checkpoint2;
	[HideInInspector]
	public static bool checkpoint3;

	public RuntimeAnimatorController[] playerControllers;
	public RuntimeAnimatorController[] auraControllers;
	public RuntimeAnimatorController[] olaControllers;
	public GameObject player;
	public GameObject aura;
	public GameObject ola;
	
	/// <summary>
	/// The zero vector means no checkpoint yet, and Death then reloads the level instead of
	/// respawning.
	/// </summary>
	public static Vector2 checkPoint;
	public static float limit;
	/// <summary>
	/// Physics time since SantuarioController.perdidaRoja was seen; counter2 does the same for
	/// perdidaAmarilla.
	/// </summary>
	public static float counter;
	public static float counter2;

	public SpriteRenderer sombra;

	private Color alpha;
	private Color sinAlpha;

	private AudioSource audio;
	/// <summary>
	/// True while the footstep loop may start; it is cleared when the sound plays and set again
	/// when movement input stops.
	/// </summary>
	private bool flag;
	private bool salto;

	void Start ()
	{
		r = GetComponent<Rigidbody2D>();
		isGrounded = true;
		checkPoint = new Vector2(0,0);
		limit = -10.0f;
		alpha = new Color(1,1,1,0.7f);
		sinAlpha = new Color(1,1,1,0);
		counter = counter2 = 0;
		audio = GetComponent<AudioSource>();
		flag = true;
	}
	
	
	void Update ()
	{
		if(r.velocity.y < -0.5f){
			playerAnimator.SetBool("falling", true);
		}

		Death();

		if(!isGrounded){
			audio.Stop();
		}

		// A press is kept until the next physics step, which may come in a later frame or more than
		// once in this one.
		if(Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("ButtonA")){
			salto = true;
		}
	}

	void FixedUpdate () {
		Controls();

		if(SantuarioController.perdidaRoja){
			playerAnimator.SetBool("perdida", true);
			counter += Time.deltaTime;
		}

		// Clearing perdida makes this fire once per perdidaRoja signal; at a 0.02 s fixed step,
		// counter passes 0.8 after about 41 steps. counter is not reset here, so a later signal
		// fires on the next step.
		if(counter > 0.8f && playerAnimator.GetBool("perdida") == true){
			playerAnimator.SetBool("perdida", false);
			santuarioRojo.SetBool("perdida", true);
			aura.GetComponent<SpriteRenderer>().sprite = transparente;
			player.GetComponent<SpriteRenderer>().sprite = transparente;
			ola.GetComponent<SpriteRenderer>().sprite = transparente;
			// Index 0 of each controller array serves the red loss and index 1 the yellow one, so
			// each array needs two entries.
			playerAnimator.runtimeAnimatorController = playerControllers[0];
			olas.runtimeAnimatorController = olaControllers[0];
			auras.runtimeAnimatorController = auraControllers[0];
			SantuarioController.perdidaRoja = false;
		}

		if(SantuarioController.perdidaAmarilla){
			playerAnimator.SetBool("perdida2", true);
			Debug.Log(counter);
			counter2 += Time.deltaTime;
		}

		if(counter2 > 0.8f && playerAnimator.GetBool("perdida2") == true){
			playerAnimator.SetBool("perdida2", false);
			santuarioAmarillo.SetBool("perdida2", true);
			playerAnimator.runtimeAnimatorController = playerControllers[1];
			olas.runtimeAnimatorController = olaControllers[1];
			auras.runtimeAnimatorController = auraControllers[1];
			SantuarioController.perdidaAmarilla = false;
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Ground"){
			playerAnimator.SetBool("grounded", true);
			sombra.color = alpha;
		}
		if(other.tag == "BolaDeFuego"){
			transform.position = checkPoint;
		}
		if(other.tag == "Piedra"){
			    Application.LoadLevel("MainStage");
		}

	}

	void OnTriggerStay2D(Collider2D other){
		if(other.tag == "Ground"){
			isGrounded = true;
			playerAnimator.SetBool("falling", false);
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Ground"){
			playerAnimator.SetBool("grounded", false);
			isGrounded = false;
			sombra.color = sinAlpha;
		}
	}

	void Death(){

		// Three separate checks: with checkPoint at zero the level reloads; otherwise the player
		// returns to checkPoint only if checkpoint1 or checkpoint2 is set. For example, y -10.5 is
		// below -10 and triggers them.
		if(transform.position.y < limit && 
		   checkPoint == new Vector2(0,0)){
			Application.LoadLevel("MainStage");
		}

		if(transform.position.y < limit && 
		   checkPoint != new Vector2(0,0) &&
		   checkpoint1 == true){
			transform.position = checkPoint;
		}

		if(transform.position.y < limit && 
		   checkPoint != new Vector2(0,0) &&
		   checkpoint2 == true){
			transform.position = checkPoint;
		}

	}

	void Controls(){

		float joystick = Input.GetAxis("Horizontal");

		if(Input.GetKey(KeyCode.A) || joystick < 0){
			Debug.Log("Entra");
			playerAnimator.SetBool("run", true);
			// Both directions move along local right, and the 180° Y turn makes that world left.
			// The turn is set after translating, so the first step after reversing still goes the
			// old way.
			r.transform.Translate(Vector2.right * 5.0f * Time.deltaTime);
			transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
			if(flag == true && isGrounded == true){
				audio.Play();
				flag = false;
			}
		}

		if(Input.GetKey(KeyCode.D) || joystick > 0){
			playerAnimator.SetBool("run", true);
			r.transform.Translate(Vector2.right * 5.0f * Time.deltaTime);
			transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
			if(flag == true && isGrounded == true){
				audio.Play();
				flag = false;
			}
		}

		if(!Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A) && joystick == 0){
			playerAnimator.SetBool("run", false);
			if(flag == false){
				audio.Stop();
				flag = true;
			}
		}

		if(salto == true && isGrounded == true){
			// The impulse is scaled by the step: at 0.02 s it is 20 units upward.
			r.AddForce(Vector2.up * 1000 * Time.deltaTime, ForceMode2D.Impulse);
			verde = true;
			playerAnimator.SetBool("jump", true);
		}else{
			verde = false;
			playerAnimator.SetBool("jump", false);
		}
		// Consumed every step, so a press while airborne is dropped, not held until landing.
		salto = false;


	}
	
}
