// The start, in the engine's place: it builds the scene in code and runs frames from typed lines.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scene {

	public static List<HumanBehaviorHandler> mlist_Humans;
	public static HunterBehavior scr_Hunter;

	/// <summary>
	/// Args give mode, level and shark in that order, for example "underwater 2 1".
	/// </summary>
	public static void Main (string[] args) {
		Build (args [0], int.Parse (args [1]), int.Parse (args [2]));
		// Starting with one empty word makes the first pass only print the initial state. A null
		// from ReadLine at end of input ends the loop.
		for (string[] w = { "" }; w != null; w = Console.ReadLine ()?.Split (' ')) {
			GameManager _game = GameManager._instance;
			InGameUIHandler _ui = InGameUIHandler._instance;
			Transform _shark = _game.mg_CurrentShark.transform;
			// Only the first word picks a command, and any other line still reaches the bite check
			// and the printout.
			if (w [0] == "wait")
				Wait (float.Parse (w [1]));
			if (w [0] == "t" || w [0] == "h")
				Engine.Frame (0.1f, Enum.Parse<KeyCode> (w [0], true));
			if (w [0] == "move")
				_shark.position = new (float.Parse (w [1]), 0, float.Parse (w [2]));
			if (w [0] == "splash")
				_game.StartCoroutine (_game.SplashEffect (float.Parse (w [1])));
			// A bite is the collision that the engine would report.
			Func<MonoBehaviour, bool> _bitten = b => b && w [0] == "bite" && Vector3.Distance (b.transform.position, _shark.position) <= 3;
			mlist_Humans.FindAll (h => _bitten (h)).ForEach (h => h.ApplyDamage ());
			if (_bitten (scr_Hunter))
				scr_Hunter.ApplyDamage ();
			Console.WriteLine ($"state {_game.m_GameState}  health {_game.scr_SharkControlls.mf_CurrentHeath}  bar {_ui.im_HealthBar.fillAmount}"
				+ $"  time {TimerHandler._instance.TimeInSec:F1}  revive {_ui.mg_RevivePanel.activeSelf}  target {_ui.m_TargetText.text}");
			mlist_Humans.FindAll (h => h).ForEach (h => Console.WriteLine ($"human {h.m_HumanState} {h.transform.position}"));
			if (scr_Hunter)
				Console.WriteLine ($"hunter {scr_Hunter.m_HunterState} {scr_Hunter.transform.position}");
		}
	}

	public static void Wait (float _seconds) {
		// Time moves in 0.1 s frames, and the count is seconds × 10 rounded by Math.Round:
		// Wait(2.1f) runs 21 frames and Wait(0.04f) runs none.
		for (int i = 0; i < Math.Round (_seconds * 10); i++)
			Engine.Frame (0.1f);
	}

	/// <summary>
	/// Passing _active false before any component is added holds back their Awake until
	/// SetActive(true).
	/// </summary>
	static GameObject Make (float _x = 0, float _z = 0, bool _active = true) {
		GameObject _object = new ();
		_object.transform.position = new (_x, 0, _z);
		_object.SetActive (_active);
		return _object;
	}

	static T New<T> (bool _active = true) where T : Component, new () => Make (0, 0, _active).AddComponent<T> ();

	// The menu's choices, then what the scene holds; _setup sets GameManager's fields before its Awake.
	public static void Build (string _mode = "surface", int _level = 1, int _shark = 0, Action<GameManager> _setup = null) {
		// Any other mode word gives 0, that is Normal and Surfce, so "surface" just means neither
		// multiplayer nor underwater.
		StaticVariables.m_GameMode = _mode == "multiplayer" ? StaticVariables.e_GameMode.Multiplayer : 0;
		StaticVariables.m_GamePlay = _mode == "underwater" ? StaticVariables._e_GamePlay.UnderWater : 0;
		StaticVariables.mi_CurrentLevel = _level;
		StaticVariables.mi_SelectedShark = _shark;
		// Clear empties objects and timers, but StaticVariables and each static _instance keep
		// their old values until new Awakes replace them.
		Engine.Clear ();
		Camera.main = New<Camera> ();
		Sound_Manager _sound = New<Sound_Manager> ();
		_sound.Sound_PlayBG = New<AudioSource> ();
		_sound.Sound_Surface = New<AudioSource> ();
		_sound.Sound_UnderWater = New<AudioSource> ();
		New<AdManager> ();
		InGameUIHandler _ui = New<InGameUIHandler> ();
		_ui.im_HealthBar = New<Image> ();
		_ui.m_TargetText = New<Text> ();
		_ui.mg_RevivePanel = Make (0, 0, false);
		TimerHandler _timer = New<TimerHandler> ();
		_timer.TimeInSec = 60;
		_timer.TimerCanRun = true;
		// Three inactive prefabs of scale 1, 2 and 3 are stored under PlayerShark_0 to
		// PlayerShark_2, so shark 1 spawns with x scale 2.
		for (int i = 0; i < 3; i++) {
			SharkControlls_New _prefab = New<SharkControlls_New> (false);
			_prefab.transform.localScale *= 1 + i;
			Resources.Prefabs ["PlayerShark_" + i] = _prefab.gameObject;
		}

		// The object stays inactive until SetActive(true) below, so its Awake sees the lists, the
		// references and _setup's changes.
		GameManager _game = New<GameManager> (false);
		_game.mlist_Levels = new () { New<LevelInfo> (), New<LevelInfo> () };
		_game.mt_LevelPos = new () { Make ().transform, Make (40, 40).transform };
		for (int i = 0; i < 2; i++) {
			_game.mlist_Levels [i].mi_PeopleCount = 2 + i;
			_game.mlist_Levels [i].mi_HuntersCount = 1;
		}
		_game.scr_Multiplayer = New<AIMultiPlayerSetup> ();
		_game.scr_Multiplayer.mt_PlayerPos = Make (-40, -40).transform;
		_game.scr_MouseOrbit = New<MouseOrbitImproved> ();
		_game.scr_Map = New<MapCanvasController> ();
		_game.WaterSplash = New<ParticleSystem> ();
		_game.WaterBubbles = New<ParticleSystem> ();
		_setup?.Invoke (_game);
		_game.gameObject.SetActive (true);

		mlist_Humans = new ();
		for (int i = 0; i < 3; i++) {
			GameObject _human = Make (20 + 10 * i);
			_human.AddComponent<Animator> ();
			_human.AddComponent<NavMeshAgent> ();
			mlist_Humans.Add (_human.AddComponent<HumanBehaviorHandler> ());
			mlist_Humans [i].m_HumanState = HumanBehaviorHandler.e_HumanState.Swim;
		}
		// mf_DistncetoShoot is 15, while the level 1 start at the origin is 20 away from this
		// hunter at (0, 0, -20).
		scr_Hunter = Make (0, -20).AddComponent<HunterBehavior> ();
		scr_Hunter.gameObject.AddComponent<Animator> ();
		scr_Hunter.mg_Bullet = Make (0, 0, false);
		scr_Hunter.mt_BulletPos = scr_Hunter.transform;
		scr_Hunter.mf_DistncetoShoot = 15;
	}
}
