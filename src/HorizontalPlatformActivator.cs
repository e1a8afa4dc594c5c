/*
 * While the player stays in this trigger, the linked platform's plataformaHActivated is true, and
 * leaving clears it. The platform therefore answers its button only from inside this zone.
 */
using UnityEngine;

public class HorizontalPlatformActivator : MonoBehaviour {

	
	public GameObject platform;
	
	void Start ()
	{
		
	}
	
	
	void Update ()
	{
		
	}

	void OnTriggerStay2D (Collider2D other) {
		if(other.tag == "Player"){
			platform.GetComponent<HorizontalPlatformController>().plataformaHActivated = true;
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if(other.tag == "Player"){
			platform.GetComponent<HorizontalPlatformController>().plataformaHActivated = false;
		}
	}
}
