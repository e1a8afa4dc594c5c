/*
 * Keeps a wave sprite on the player's position and copies the four PlayerController colour flags
 * into Animator bools of the same names every frame. The wave animation therefore tracks the
 * active powers.
 */
using UnityEngine;

public class OlasController : MonoBehaviour
{
	public GameObject player;
	private Animator olasAnimator;
	
	void Start ()
	{
		olasAnimator = GetComponent<Animator>();
	}
	
	
	void Update ()
	{
		transform.position = player.transform.position;
		
		if(PlayerController.verde == true){
			olasAnimator.SetBool("verde", true);
		}else {
			olasAnimator.SetBool("verde", false);
		}
		if(PlayerController.roja == true){
			olasAnimator.SetBool("roja", true);
		}else {
			olasAnimator.SetBool("roja", false);
		}
		if(PlayerController.amarilla == true){
			olasAnimator.SetBool("amarilla", true);
		}else {
			olasAnimator.SetBool("amarilla", false);
		}
		if(PlayerController.azul == true){
			olasAnimator.SetBool("azul", true);
		}else {
			olasAnimator.SetBool("azul", false);
		}
	}
	
}
