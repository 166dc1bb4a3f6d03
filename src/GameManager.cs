/*
 * Sets up a play session around one spawned player shark. Awake loads the chosen shark prefab from
 * Resources and places it at either the multiplayer start point or the current level's start
 * point. It then points the camera, orbit and map at the shark, and in single-player enables only
 * the current level. Start sets the audio and notifies the ad manager. Enemy scripts reach it
 * through the static _instance for the shark, the level data, the camera shake and the revive
 * path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {

	public enum e_GamePlayType { Surface, UnderWater }
	public e_GamePlayType m_GamePlayType;

	public enum e_Gamestate { GamePlay, Pause, LF, LC, Revive }
	public e_Gamestate m_GameState;

	/// <summary>
	/// Set in Awake; HumanBehaviorHandler and HunterBehavior read mg_CurrentShark and scr_LevelInfo
	/// through it.
	/// </summary>
	public static GameManager _instance;

	//============ Level Manager =============
	[Header ("============ Levels & Sharks ================")]
	public List<LevelInfo> mlist_Levels;
	public List<GameObject> mg_Sharks;
	/// <summary>
	/// Indexed by level number minus one, in step with mlist_Levels: level 1 uses entry 0.
	/// </summary>
	public List<Transform> mt_LevelPos;

	public GameObject mg_CurrentShark;

	public Virtualjoystick scr_Joystick;
	public SharkControlls_New scr_SharkControlls;
	public MouseOrbitImproved scr_MouseOrbit;

	/// <summary>
	/// Assigned only in the single-player branch, which is why the enemy scripts check the game
	/// mode before using it.
	/// </summary>
	public LevelInfo scr_LevelInfo;

	//============ Score Calculation =============

	public int mi_DamageScore;

	//============ LF LC =============
	public bool _isTimeBasedLF;

	//============ Visuals =============
	public Collider Collider_Water;
	public ParticleSystem WaterSplash;
	public ParticleSystem BloodSplash;
	public ParticleSystem WaterBubbles;
	public ParticleSystem StartEffect;
	public ParticleSystem RippleEffect;

	[Header ("============ Testing Purpose ================")]
	public bool Is_Test;
	public int mi_TestLvlNum;

	public int mi_SelectedShark;

	public MapCanvasController scr_Map;
	public AIMultiPlayerSetup scr_Multiplayer;

	void Awake () {

		_instance = this;

		m_GameState = e_Gamestate.GamePlay;

		// Spawning in Awake rather than Start makes mg_CurrentShark ready before other objects'
		// Start, such as HumanBehaviorHandler reading the player transform.
		Set_InitialProperties ();
		WaterBubbles.Stop ();
	}
	void Start () {
		// Global listener volume comes from the stored sound setting, so it scales every source
		// started below.
		AudioListener.volume = StaticVariables.iSoundStatus;
		// Clears leftover sounds, then plays the background plus one ambient track chosen by the
		// surface or underwater mode.
		Sound_Manager._instance.Stop_AllSounds ();
		Sound_Manager._instance.Sound_PlayBG.Play ();
		if (StaticVariables.m_GamePlay == StaticVariables._e_GamePlay.Surfce) {
			if (Sound_Manager._instance)
				Sound_Manager._instance.Sound_Surface.Play ();
		} else if (StaticVariables.m_GamePlay == StaticVariables._e_GamePlay.UnderWater) {
			if (Sound_Manager._instance)
				Sound_Manager._instance.Sound_UnderWater.Play ();
		}

		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.InGame, 1, 0);
		}
			
	}

	public void Set_InitialProperties () {
		// Multiplayer places the shark at the multiplayer start and returns early, so levels are
		// not toggled and scr_LevelInfo is left unset.
		if (StaticVariables.m_GameMode == StaticVariables.e_GameMode.Multiplayer) {
			Debug.Log ("---- AI Multiplayer");

			mg_CurrentShark = Instantiate (Resources.Load ("PlayerShark_" + StaticVariables.mi_SelectedShark), scr_Multiplayer.mt_PlayerPos.position, Quaternion.identity) as GameObject;
			Camera.main.transform.rotation = scr_Multiplayer.mt_PlayerPos.rotation;
			mg_CurrentShark.transform.rotation = scr_Multiplayer.mt_PlayerPos.rotation;

			mg_CurrentShark.SetActive (true);
			scr_SharkControlls = mg_CurrentShark.GetComponent<SharkControlls_New> ();
			scr_MouseOrbit.target = mg_CurrentShark.transform;
			scr_Map.playerTransform = mg_CurrentShark.transform;

			scr_Multiplayer.Set_MultiplayerProperties ();
			return;
		} else {
			// Test values are written into StaticVariables, so the spawn below and every later
			// level lookup use the test level and shark.
			if (Is_Test) {
				StaticVariables.mi_CurrentLevel = mi_TestLvlNum;
				Debug.Log ("---- Test Lvl Num:::: " + StaticVariables.mi_CurrentLevel);
				StaticVariables.mi_SelectedShark = mi_SelectedShark;
			}
			// Prefab name is built from the selected index, e.g. shark 2 loads "PlayerShark_2";
			// the camera copies the spawn rotation so both start facing the same way.
			mg_CurrentShark = Instantiate (Resources.Load ("PlayerShark_" + StaticVariables.mi_SelectedShark), mt_LevelPos [StaticVariables.mi_CurrentLevel - 1].position, Quaternion.identity) as GameObject;
			Camera.main.transform.rotation = mt_LevelPos [StaticVariables.mi_CurrentLevel - 1].rotation;
			mg_CurrentShark.transform.rotation = mt_LevelPos [StaticVariables.mi_CurrentLevel - 1].rotation;

			mg_CurrentShark.SetActive (true);
			scr_SharkControlls = mg_CurrentShark.GetComponent<SharkControlls_New> ();
			scr_MouseOrbit.target = mg_CurrentShark.transform;

			// Hides every listed level, skipping null slots, then reactivates only the current
			// one, e.g. level 3 shows entry 2.
			for (int i = 0; i < mlist_Levels.Count; i++) {
				if (mlist_Levels [i] != null) {
					mlist_Levels [i].gameObject.SetActive (false);
				}
			}
			mlist_Levels [StaticVariables.mi_CurrentLevel - 1].gameObject.SetActive (true);
			scr_LevelInfo = mlist_Levels [StaticVariables.mi_CurrentLevel - 1];

			scr_Map.playerTransform = mg_CurrentShark.transform;
		}
			
	}

	/// <summary>
	/// Shakes the camera rotation by 1 on x and z for half a second; both enemy scripts call it on
	/// a kill.
	/// </summary>
	public void Call_CamShakeEffect () {
		
		iTween.ShakeRotation (Camera.main.gameObject, iTween.Hash ("x", 1.0f , "z", 1.0f,
			"time", 0.5f , "easetype", iTween.EaseType.linear));
	}

	void Update () {

		// The T and H keys run the revive reward directly, choosing the time-based or health-based
		// branch.
		if (Input.GetKeyDown (KeyCode.T)) {
			_isTimeBasedLF = true;
			Call_VideoSuccessEvent ();
		}
		if (Input.GetKeyDown (KeyCode.H)) {
			_isTimeBasedLF = false;
			Call_VideoSuccessEvent ();
		}
	}

	/// <summary>
	/// Resumes play after a revive: either resets the timer to 30 seconds or sets shark health to
	/// 50 with the bar at half, then restarts the timer in both cases.
	/// </summary>
	public void Call_VideoSuccessEvent () {
		m_GameState = e_Gamestate.GamePlay;
		InGameUIHandler._instance.CancelRevive ();
		if (_isTimeBasedLF) {
			TimerHandler._instance.TimeInSec = 30;
		} else {
			scr_SharkControlls.mf_CurrentHeath = 50f;
			InGameUIHandler._instance.im_HealthBar.fillAmount = 0.5f;
		}
		TimerHandler._instance.TimerCanRun = true;
	}

	/// <summary>
	/// Coroutine, so it must be started with StartCoroutine; it plays the water splash after _delay
	/// seconds.
	/// </summary>
	public IEnumerator SplashEffect (float _delay) {
		yield return new WaitForSeconds (_delay);
		WaterSplash.Play ();
	}

}
