/*
 * Keeps an aura sprite on the player's position and, every frame, copies the four static colour
 * flags on PlayerController (verde, roja, amarilla, azul) into same-named Animator bools. The aura
 * animation therefore follows whichever powers other scripts switch on.
 */
using UnityEngine;

public class AurasController : MonoBehaviour {

	public GameObject player;

	private Animator auraAnimator;

	
	void Start ()
	{
		auraAnimator = GetComponent<Animator>();
	}
	
	
	void Update ()
	{
		transform.position = player.transform.position;

		if(PlayerController.verde == true){
			auraAnimator.SetBool("verde", true);
		}else {
			auraAnimator.SetBool("verde", false);
		}

		if(PlayerController.roja == true){
			auraAnimator.SetBool("roja", true);
		}else {
			auraAnimator.SetBool("roja", false);
		}

		if(PlayerController.amarilla == true){
			auraAnimator.SetBool("amarilla", true);
		}else {
			auraAnimator.SetBool("amarilla", false);
		}

		if(PlayerController.azul == true){
			auraAnimator.SetBool("azul", true);
		}else {
			auraAnimator.SetBool("azul", false);
		}
	}

}
