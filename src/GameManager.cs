/*
 * Holds shared game state in one lazily created plain object rather than a scene component, so its
 * static field keeps it alive across LoadLevel calls. Scripts read and write its public fields
 * directly: CarSelection sets Vehicle for GamePlayButtons, the gameplay mode buttons set Mode, and
 * PlayerScript sets timerint.
 */
using UnityEngine;

public class GameManager
{
	private static GameManager instance;
	public int timerint=0, Mode, Vehicle=0, Level=1, LevelUnlock=1;
	public bool race=false,SoundOnIdle, Gamewin=false, isSeatBeltOn=false, isEngineOn=false;
	public int currentCamera;
	public Camera camera;
	public float steerAngle=0.0f;
	public int timerTime=0;
	public int mainMenuAdsCounter=0;
	public int finalSceneAdsCounter=0;
	public int numBoxes=0;
	public int SelSceneAdsCounter=0;
	public int MainSceneAdsCounter=0;
	public bool isNextLevelLoaded;
	public bool IsFirstTime=false;
	public bool IsFirstTimeADMob=false;
	public bool isTheifCaught=false;
	public bool isReqProduct=false;
	public int chartboostCounter = 0;
	public bool isChartBoostEnable = false;
	public string collisionObj="random";
	public int currentLevel=1;
	public int selectedTrack=1;
	public int selectedMode=2;
	public int selectedCar=1;
	public bool isbreakenable = true;
	public bool helpEnable = true;
	public int score=0;
	GameObject gameSound;
	public GameObject SpeedText;
	public bool donate = false;
	public int addCounter = 0;
	public bool restoreButtonClicked=false;
	public bool pauseStatus;
	public string Addstatus;
	public bool gameoverStatus;
	/// <summary>
	/// The constructor is private, so Instance is the only way to get the object.
	/// </summary>
	GameManager()
	{
	}
	public bool startTimer = false;
	
	public bool countingStatus;
	public bool DialogEnable = false;
	
	public static GameManager Instance
	{
		get
		{
			// Created on first access. After that the same object, with whatever field values it
			// holds, is returned across scene loads.
			if (instance == null) 
			{
				instance = new GameManager();
			}
			
			return instance;
			
		}
	}

	public void remove_ads()
	{
	}
}
