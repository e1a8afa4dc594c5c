/*
 * Plays this object's AudioSource in response to input: Space/ButtonA and UpArrow/ButtonB play the
 * clip once, while RightArrow/ButtonX and LeftArrow/ButtonY loop it until that key or button is
 * released.
 */
using UnityEngine;

public class sfxOndas : MonoBehaviour {

	AudioSource audio;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("ButtonA")){
			// Stopping first makes each press start the clip over.
			if(audio.isPlaying == true){
				audio.Stop();
				
				
				
			}
			audio.Play();
			audio.loop = false;
		}
		if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetButtonDown("ButtonB")){
			if(audio.isPlaying == true){
				audio.Stop();
				
				
				
			}
			audio.Play();
			audio.loop = false;
		}
		if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetButtonDown("ButtonX")){
			if(audio.isPlaying == true){
				audio.Stop();
			}
			audio.Play();
			audio.loop = true;
		}
		// Releasing stops the sound even if another key started it afterwards.
		if(Input.GetKeyUp(KeyCode.RightArrow) || Input.GetButtonUp("ButtonX")){
			audio.Stop();
			audio.loop = false;
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetButtonDown("ButtonY")){
			if(audio.isPlaying == true){
				audio.Stop();
				
				
				
			}
			audio.Play();
			audio.loop = true;
		}
		if(Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetButtonUp("ButtonY")){
			audio.Stop();
			audio.loop = false;
		}

	}
}
