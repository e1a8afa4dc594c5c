/*
 * Plays a movie texture and its audio on a RawImage, then loads the Cargando scene when time
 * counts down to zero or Space is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class IntroController : MonoBehaviour {

	public float time;
	public MovieTexture movie;
	private AudioSource audio;

	void Start () {
		GetComponent<RawImage>().texture = movie;
		audio = GetComponent<AudioSource>();
		audio.clip = movie.audioClip;
		movie.Play();
		audio.Play();
	}

	void Update () {
		time -= Time.deltaTime;

		if(time <= 0){
			Application.LoadLevel("Cargando");
		}

		if(Input.GetKeyDown(KeyCode.Space)){
			Application.LoadLevel("Cargando");
		}

	}
}
