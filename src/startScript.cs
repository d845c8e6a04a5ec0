using UnityEngine;

public class startScript : MonoBehaviour {

	public int scene = 1;
	public TextMesh status;
	
	void showInter(){
		LeadboltAd.Instance().LoadAd(LeadboltAdType.Interstitial);
	}
	
	// Use this for initialization
	void Start () {
		
		// With the splash flag set, scene 5 is loaded instead of staying here.
		if(SaveManager.splash){
			
			Application.LoadLevel(5);
		}
		
		Invoke("showInter", 0.1f);
	}

	void OnMouseDown()
	{
		
		// Set before the blocking load so the text shows while it runs.
		status.text = "LOADING, PLEASE WAIT";
		
		Application.LoadLevel(scene); 
	}


	// Update is called once per frame
	void Update () {
	
	}
}
