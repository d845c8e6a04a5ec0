/*
 * Drives a NavMeshAgent toward SaveManager.posx and posy, with posy used as z. Every ninth frame,
 * Update retargets the agent and publishes its larger axis distance to selisihgrain. In state 0 it
 * also applies pending teleports and picks speed and animation. In state 0, set_timertohunt runs
 * once a second, snapshots the player position and later warps the agent there or queues three
 * appear_in_front ticks. The P key and SaveManager.pausegame change Time.timeScale.
 */
using UnityEngine;

public class slendermanmove : MonoBehaviour
{
	
	public NavMeshAgent navcomponent;
	private bool checkpause;
	float selisihx;
	float selisihy;
	int timertoupdate;
	/// <summary>
	/// 0 enables hunting, teleports, speed and animation; 1 only chases; 2 or more does neither.
	/// </summary>
	public int state;
	public GameObject param_spawn_onplayer;
	
	int timertohunt;
	int timertoappearnear;
	
	float spawnx;
	float spawny;
	
	float spawnx2;
	float spawny2;
	
	int appear_in_front_count;
	void appear_in_front ()
	{
		
		this.gameObject.transform.position = new Vector3(spawnx2, this.transform.position.y, spawny2);
		
		SaveManager.selisihgrain = 1000;
	}
	void set_timertohunt ()
	{
		
		if (timertoappearnear <= 0) {
			
			// Shortens the wait as notes rise: 3 notes give 14. Random.Range's int upper bound is
			// exclusive, so timertoappearnear is 10 to 14.
			timertohunt = 20 - (SaveManager.notecount * 2);
			timertoappearnear = Random.Range (10, 15);
			
		}
		if (timertohunt <= 0) {
			// The snapshot is taken only on the call where the countdown is exactly 0; after that,
			// timertoappearnear counts down to the action.
			if (timertohunt == 0) {
				
				spawnx = SaveManager.posx;
				spawny = SaveManager.posy;
				
			}
			timertoappearnear--;
			if (timertoappearnear <= 0) {
				
				// Acts only when the agent is more than 16 units away on either axis. It warps
				// only if the player has moved more than 7 from the snapshot.
				if ((selisihx > 16) || (selisihy > 16)) {
					if (SaveManager.notecount < 2) {
						
						if (Mathf.Abs (spawnx - SaveManager.posx) > 7 || Mathf.Abs (spawny - SaveManager.posy) > 7) {
							navcomponent.Warp (new Vector3 (spawnx, this.transform.position.y, spawny));
						}
					}
					if (SaveManager.notecount == 2) {
						
						// One chance in three; the offsets run from -1.0 to 0.9.
						if (Random.Range (0, 3) == 0) {	
							appear_in_front_count = 3;
							spawnx2 = param_spawn_onplayer.transform.position.x + (Random.Range (-10, 10) * 0.1f);
							spawny2 = param_spawn_onplayer.transform.position.z + (Random.Range (-10, 10) * 0.1f);
							
						} else {
							if (Mathf.Abs (spawnx - SaveManager.posx) > 7 || Mathf.Abs (spawny - SaveManager.posy) > 7) {
								navcomponent.Warp (new Vector3 (spawnx, this.transform.position.y, spawny));
							}
						}
					}
					if (SaveManager.notecount > 2) {
						
						if (Random.Range (0, 3) == 0) {	
							
							appear_in_front_count = 3;
							spawnx2 = param_spawn_onplayer.transform.position.x + (Random.Range (-10, 10) * 0.1f);
							spawny2 = param_spawn_onplayer.transform.position.z + (Random.Range (-10, 10) * 0.1f);
							
						} else {
							if (Mathf.Abs (spawnx - SaveManager.posx) > 7 || Mathf.Abs (spawny - SaveManager.posy) > 7) {
								navcomponent.Warp (new Vector3 (spawnx, this.transform.position.y, spawny));
							} else {
								
								appear_in_front_count = 3;
								spawnx2 = param_spawn_onplayer.transform.position.x + (Random.Range (-10, 10) * 0.1f);
								spawny2 = param_spawn_onplayer.transform.position.z + (Random.Range (-10, 10) * 0.1f);
								
							}
							
							
						}
					}
				}
				
				
			}
		}
		
		
		timertohunt--;
	}
	// Use this for initialization
	bool pausegame;
	void Start ()
	{
		
		Time.timeScale = 1;
		SaveManager.posx_spawnslender = 0;
		SaveManager.posy_spawnslender = 0;
		
		SaveManager.slenderfornthit = false;
		SaveManager.selisihgrain = 1000;
		if (state == 0) {
			
			InvokeRepeating ("set_timertohunt", 1f, 1.0f);
			
		}
		
		this.navcomponent.SetDestination(new Vector3(SaveManager.posx, this.transform.position.y, SaveManager.posy));
		
		
		
	}
	// Update is called once per frame
	void Update ()
	{
		
		// The P-key pause is applied first, so SaveManager.pausegame overrides it with 0.05.
		// checkpause restores 1 once, on the frame that flag clears.
		if (pausegame) {
			Time.timeScale = 0.0001f;
			
		}
		if (Input.GetKeyDown(KeyCode.P)) {
			pausegame = !pausegame;			
			if(pausegame == false){
				
				Time.timeScale = 1;
			}
		}
		if (SaveManager.pausegame) {
			checkpause = true;
			Time.timeScale = 0.05f;
		} else {
			if(checkpause){
				checkpause = false;
				Time.timeScale = 1;
			}
		}
		// Starts at 0, so the first frame runs this block; after that it runs every ninth frame.
		timertoupdate --;
		if(timertoupdate <= 0){	

			if (state < 2) {
				
				this.navcomponent.SetDestination(new Vector3(SaveManager.posx, this.transform.position.y, SaveManager.posy));
				
			}
			timertoupdate = 9;
			
			selisihx = Mathf.Abs (this.transform.position.x - SaveManager.posx);
			selisihy = Mathf.Abs (this.transform.position.z - SaveManager.posy);
			
			SaveManager.selisihgrain = selisihx;
			
			if (selisihy > selisihx) {
				SaveManager.selisihgrain = selisihy;
			}
			
			
			if (state == 0) {
				
				if (appear_in_front_count > 0) {
					appear_in_front_count--;
					appear_in_front ();
				}
				
				// Only values above 1 trigger the warp, and x is then cleared so the request runs
				// once.
				if (SaveManager.posx_spawnslender > 1) {
					
					navcomponent.Warp (new Vector3 (SaveManager.posx_spawnslender, this.transform.position.y, SaveManager.posy_spawnslender));
					SaveManager.posx_spawnslender = 0;
					
					SaveManager.selisihgrain = 1000;
					
					
				}				
				
				
				if (selisihx < 6 && selisihy < 6) {
					
					navcomponent.speed = 2.4f;
					
				} else {
					
					// Adds 0.2 per note beyond the first: 3 notes give 1.4, and 8 notes reach 2.4,
					// which plays run.
					navcomponent.speed = 1 + ((SaveManager.notecount - 1) * 0.2f);
				}
				if (navcomponent.speed >= 2.4f) {

					this.animation.Play("run");
				
				}
				else{
					this.animation.Play("walk");
				}
			}
			
			
		}
	}
}
