/*
 * Moves along its local down axis at 5 units a second and destroys itself on touching a
 * MuerteBola-tagged collider.
 */
using UnityEngine;

public class ControllerBolaAbajo : MonoBehaviour {

	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		transform.Translate(Vector3.down * 5.0f * Time.deltaTime);
	}

	void OnTriggerEnter2D (Collider2D other) {

		if(other.tag == "MuerteBola"){
			Destroy(gameObject);
		}

		
	}

}
