/*
 * Spawns a bolaDeFuego at its starting position and rotation every 2 seconds, playing a sound each
 * time. The first shot comes 2 seconds after Start.
 */
using UnityEngine;

public class LauncherManager : MonoBehaviour {

	public GameObject bolaDeFuego;

	private float time;

	private Vector2 position;
	private Quaternion rotation;


	private AudioSource audio;

	

	void Start () {
		position = transform.position;
		rotation = transform.rotation;
		time = 2;
		audio = GetComponent<AudioSource>();
	}
	void Update () {

		time -= Time.deltaTime;

		if(time <= 0){
			Instantiate(bolaDeFuego, position, rotation);
			audio.Play();
			time = 2;
		}

	}
}
