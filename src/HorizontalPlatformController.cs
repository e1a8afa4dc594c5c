/*
 * Moves a platform back and forth between limiteIzq and limiteDer while the right arrow or ButtonX
 * is held and the activator zone has set plataformaHActivated. While the player stands on it, it
 * carries them by parenting. Holding that input also raises PlayerController.azul, and a loop
 * sound plays once per hold and stops on release.
 */
using UnityEngine;

public class HorizontalPlatformController : MonoBehaviour
{

	public GameObject player;
	private Rigidbody2D r;
	public float limiteIzq;
	public float limiteDer;
	private bool der;
	private bool izq;


	private bool plataformaH;

	public bool plataformaHActivated;

	private Vector2 platformPosition;

	private AudioSource audio;
	private bool flag;

	void Start ()
	{
		der = true;
		izq = false;
		r = player.GetComponent<Rigidbody2D>();
		audio = GetComponent<AudioSource>();
		flag = true;
	}
	void Update ()
	{
		// Sampled once per frame, so the limit checks in FixedUpdate compare against the position
		// from the latest Update rather than the one just translated.
		platformPosition = transform.position;
	}

	void OnTriggerStay2D (Collider2D other) {
		if(other.tag == "Player"){
			player.transform.SetParent(transform);
		}
	}
	void OnTriggerExit2D (Collider2D other) {
		if(other.tag == "Player"){
			player.transform.parent = null;
		}
	}

	void PlataformaHMovimiento ()
	{
		if(plataformaH == true){
		
			if(flag){
				audio.Play();
				flag = false;
			}
			if(der == true){
				
				transform.Translate(Vector2.right * 5.0f * Time.deltaTime);
				
				if(platformPosition.x > limiteDer){
					platformPosition.x = limiteDer;
					der = false; izq = true;
				}
			
			}
			if(izq == true){
				
				transform.Translate(Vector2.left * 5.0f * Time.deltaTime);
				
				if(platformPosition.x < limiteIzq){
					platformPosition.x = limiteIzq;
					der = true; izq = false;
				}
			
			}
		
		}
		
	}
	void FixedUpdate ()
	{
		
		PlataformaHMovimiento ();
		if(Input.GetKey(KeyCode.RightArrow) || Input.GetButton("ButtonX")){
			PlayerController.azul = true;
		}else {
			PlayerController.azul = false;
		}

		if((Input.GetKey(KeyCode.RightArrow) || Input.GetButton("ButtonX")) && plataformaHActivated == true)
		{
			plataformaH = true;
		}else {
			plataformaH = false;
			audio.Stop();
			flag = true;
		}
	}
}
