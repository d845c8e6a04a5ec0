using UnityEngine;

public class splashscript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		SaveManager.splash = false;
		Screen.lockCursor = false;
		
		// Moves to scene 0 after 4 seconds.
		Invoke("maingame", 4f);
	}
	void maingame(){
		
		Application.LoadLevel(0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
