/*
 * Every third frame, moves a grain texture to a random offset of 0 to 0.4 per axis and sets its
 * alpha from SaveManager.selisihgrain.
 */
using UnityEngine;

public class grainyCoding : MonoBehaviour {
	
	int graintimer;
	int togglegrain;
	
	// Use this for initialization
	void Start () {
		changeAlpha(.058f);
	}
	void changeAlpha(float alpha){
		Color newColor = renderer.material.color;
		newColor.a = alpha;
		renderer.material.color = newColor;
	}
	// Update is called once per frame
	void Update () {
		
		graintimer++;
		if(graintimer > 2){
			float xx = (Random.Range(0,5))*0.1f;
			float yy = (Random.Range(0,5))*0.1f;
			renderer.material.SetTextureOffset("_MainTex", new Vector2(xx, yy));
			graintimer = 0;
			if(SaveManager.selisihgrain < 9f){
				if(SaveManager.selisihgrain <= 0f){
					SaveManager.selisihgrain = 0.1f;
				}
				// Opacity rises as the value falls: 4.5 gives 1 - 4.5/9 = 0.5. Values at or below
				// 0 become 0.1 first, which gives about 0.99. From 10 to 950 the alpha is left as
				// it is.
				changeAlpha(1f - (SaveManager.selisihgrain/9f));
			}
			else{
				if(SaveManager.selisihgrain < 10f){
					changeAlpha (.058f);
				}
				if(SaveManager.selisihgrain > 950f){
					SaveManager.selisihgrain = 800;
					changeAlpha (.058f);
				}
			}
		}
	}
}
