/*
 * While a Player-tagged collider stays in this trigger, the platform's VerticalPlatformController
 * is marked activated, and leaving the trigger clears it.
 */
using UnityEngine;

public class VerticalPlatformActivator : MonoBehaviour {

	public GameObject platform;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs each physics step the player stays inside, so the flag keeps being set.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		if(other.tag == "Player"){
			
			platform.GetComponent<VerticalPlatformController>().plataformaVActivated = true;
			
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Player"){
			
			platform.GetComponent<VerticalPlatformController>().plataformaVActivated = false;
			
		}
	}

}
