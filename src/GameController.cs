/*
 * Holds the global game state in static fields and turns health changes into a damage bar on the
 * gameplay canvas. It destroys the player once health reaches zero.
 */
using UnityEngine;



public class GameController : MonoBehaviour {

	public static float TotalHealth;
	public static float CurrentHealth;
	public static bool HealthIsUpdated;
	private RectTransform RTrans;
	private float RTransLocalPosX;
	private float RTransLocalPosY;
	
    public static bool LaserStarted;
	public static bool LaserEnded;


	public enum States{
		LogoScreen
		,MainMenu
		,LevelSelection 
		,FighterSelection 
		,FighterUpgrades
		,Upgrades
		,Store
		,GamePlaying
		,Pause
		,GameOver
	};

	public static States state = States.LogoScreen;


	public static void ChangeState(States stateTo) {
		if(state == stateTo)
			return;
		state = stateTo;
	}
	
	public static bool IsState(States stateTo) {
		if(state == stateTo)
			return true;
		return false;
	}
	
	public static States GetState() { 
		return state;
	}

	// Use this for initialization
	void Start() {
		
		RTrans = GameObject.Find("GamePlayCanvas").transform.Find("SmallBox").GetComponent<RectTransform>();
        // The original position is cached so that each update offsets from it rather than stacking
        // shifts.
        RTransLocalPosX = RTrans.localPosition.x;
		RTransLocalPosY = RTrans.localPosition.y;
        
	}
	
	// Update is called once per frame
	void Update() {
		if (Time.timeScale != 0) {
			if(HealthIsUpdated){
				// The flag is cleared here, so the bar is resized once for each change.
				HealthIsUpdated=false;
				
				int fullWidth=175;
				float percentHealth=CurrentHealth/TotalHealth;
				// The box widens by the lost share of 175 and moves left by half that. For
				// example, 30 of 40 health gives a width of 43.75 and a shift of 21.875.
				float difference=(1-percentHealth)*fullWidth;
				
				
				
				float moveBackvalue=difference/2;
				
				RTrans.sizeDelta = new Vector2(difference,20);
			
				RTrans.localPosition=new Vector2(RTransLocalPosX-moveBackvalue,RTransLocalPosY);
					
				// This exact equality holds when CurrentHealth is 0.
				if(difference==fullWidth){
					Destroy(GameObject.FindGameObjectWithTag("Player"));
				}
				
			}
		}
	}
}
