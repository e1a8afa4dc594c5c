/*
 * The public methods are menu button handlers that load the named scenes or quit. Update also
 * returns to Menu when Escape is pressed during MainStage.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {


	void Start () {

	}
	

	void Update () {

		if(Application.loadedLevelName == "MainStage" && Input.GetKeyDown(KeyCode.Escape)){
			Debug.Log("Parado");
			Application.LoadLevel("Menu" );
		}
	}

	public void Jugar(){
		Application.LoadLevel("MainStage");

	}

	public void Controles(){
		Application.LoadLevel("Controles");
	}

	public void Creditos(){
		Application.LoadLevel("Creditos");
	}

	public void Salir(){
		Application.Quit();
	}

	public void Volver(){
		Application.LoadLevel("Menu");
	}
}
