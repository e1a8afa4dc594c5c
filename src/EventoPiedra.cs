/*
 * When the player enters this trigger, it deactivates two wall objects and plays a sound once. The
 * sound stops when the rock falls to y -8, and at -12 this component removes itself.
 */
using UnityEngine;

public class EventoPiedra : MonoBehaviour {

	public GameObject pared1;
	public GameObject pared2;
	public GameObject piedra; 

	Rigidbody2D rigi;

	private AudioSource audio;

	private bool flag;

	void Start () {
		audio = GetComponent<AudioSource>();
		flag = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(piedra.transform.position.y <= -8){
			audio.Stop();
		}

		if(piedra.transform.position.y <= -12){
			Destroy(this);
		}

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player"){
			pared1.SetActive(false);
			pared2.SetActive(false);
			if(flag){
				audio.Play();
				flag = false;
			}
		}
	}
}
