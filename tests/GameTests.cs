/*
 * Drives the game without a window: each test rebuilds the scene with Scene.Build, advances time
 * in 0.1 s frames through Scene.Wait or Engine.Frame with a key, and asserts on game state, UI
 * text, timer, health and positions. Build does not reset StaticVariables, so a value one test
 * sets, such as iSoundStatus, carries into later tests.
 */
using UnityEngine;
using Xunit;
using static GameManager;

// One class: the tests share the engine's static world, so they run one at a time.
public class GameTests {

	static GameManager Game => _instance;
	static InGameUIHandler UI => InGameUIHandler._instance;
	static SharkControlls_New Shark => Game.scr_SharkControlls;
	static HunterBehavior Hunter => Scene.scr_Hunter;
	static void Is (e_Gamestate _state) => Assert.Equal (_state, Game.m_GameState);

	[Fact]
	public void SinglePlayerSpawnsChosenSharkAtLevelPointAndShowsThatLevelOnly () {
		Scene.Build ("surface", 2, 1);
		// Level 2 uses mt_LevelPos[1], which is (40, 0, 40), and shark 1 is the prefab with scale
		// 2.
		Assert.Equal (Game.mt_LevelPos [1].position, Shark.transform.position);
		Assert.Equal (2, Shark.transform.localScale.x);
		Assert.True (Game.mlist_Levels [1].gameObject.activeSelf);
		Assert.False (Game.mlist_Levels [0].gameObject.activeSelf);
	}

	[Fact]
	public void MultiplayerSpawnsAtItsPointAndCountsKills () {
		Scene.Build ("multiplayer");
		Assert.Equal (Game.scr_Multiplayer.mt_PlayerPos.position, Shark.transform.position);
		// Multiplayer has no LevelInfo, and one human kill plus one hunter kill take the count
		// from 0 to 2.
		Assert.Null (Game.scr_LevelInfo);
		Assert.Equal ("Kills 0", UI.m_TargetText.text);
		Scene.mlist_Humans [0].ApplyDamage ();
		Hunter.ApplyDamage ();
		Assert.Equal ("Kills 2", UI.m_TargetText.text);
	}

	[Fact]
	public void TestModeTakesItsOwnLevelAndShark () {
		// _setup runs before GameManager's Awake and overrides Build's defaults of level 1 and
		// shark 0, so shark 2 appears with scale 3.
		Scene.Build (_setup: g => { g.Is_Test = true; g.mi_TestLvlNum = 2; g.mi_SelectedShark = 2; });
		Assert.Equal (Game.mt_LevelPos [1].position, Shark.transform.position);
		Assert.Equal (3, Shark.transform.localScale.x);
	}

	[Fact]
	public void UnderWaterStartPlaysItsSoundsAtTheSetVolume () {
		// The test expects this to mute sound through AudioListener.volume, and the value stays 0
		// for later tests.
		StaticVariables.iSoundStatus = 0;
		Scene.Build ("underwater");
		Sound_Manager _sound = Sound_Manager._instance;
		Scene.Wait (0.1f);
		Assert.True (_sound.Sound_PlayBG.isPlaying && _sound.Sound_UnderWater.isPlaying);
		Assert.False (_sound.Sound_Surface.isPlaying);
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void TimeRunningOutOffersReviveAndTGivesThirtySeconds () {
		Scene.Build ();
		TimerHandler _timer = TimerHandler._instance;
		_timer.TimeInSec = 0.05f;
		// With 0.05 s left, one 0.1 s frame drives the timer below zero.
		Scene.Wait (0.1f);
		Is (e_Gamestate.Revive);
		Assert.False (_timer.TimerCanRun);
		Assert.True (UI.mg_RevivePanel.activeSelf);
		Engine.Frame (0.1f, KeyCode.T);
		Is (e_Gamestate.GamePlay);
		Assert.Equal (30, _timer.TimeInSec);
		Assert.True (_timer.TimerCanRun);
		Assert.False (UI.mg_RevivePanel.activeSelf);
	}

	[Fact]
	public void HunterShootsSharkInRangeUntilReviveAndHGivesHalfHealth () {
		Scene.Build ();
		Scene.Wait (3);
		Assert.Equal (100, Shark.mf_CurrentHeath);
		// This puts the shark 10 units east of the hunter, inside 15, so the expected yaw is
		// atan2(10, 0) = 90°.
		Shark.transform.position = new (10, 0, -20);
		Scene.Wait (1);
		Assert.Equal (HunterBehavior.e_HunterState.Shoot, Hunter.m_HunterState);
		Assert.Equal (90, Hunter.transform.rotation.eulerAngles.y, 3);
		Assert.Equal (100, Shark.mf_CurrentHeath);
		Scene.Wait (2.1f);
		Assert.Equal (92, Shark.mf_CurrentHeath);
		Assert.Equal (0.92f, UI.im_HealthBar.fillAmount, 3);
		// At 4 health, the next hit is expected to reach zero and open revive.
		Shark.mf_CurrentHeath = 4;
		Scene.Wait (2);
		Is (e_Gamestate.Revive);
		Engine.Frame (0.1f, KeyCode.H);
		Is (e_Gamestate.GamePlay);
		Assert.Equal (50, Shark.mf_CurrentHeath);
		Assert.Equal (0.5f, UI.im_HealthBar.fillAmount);
		Hunter.ApplyDamage ();
		Scene.Wait (2);
		Assert.Equal (50, Shark.mf_CurrentHeath);
	}

	[Fact]
	public void KilledHunterCountsOnceNeverShootsAndGoes () {
		Scene.Build ();
		Hunter.ApplyDamage ();
		Hunter.ApplyDamage ();
		Assert.Equal ("People 0/2  Hunters 1/1", UI.m_TargetText.text);
		// This is 10 units from the hunter and inside its range, yet health must stay 100.
		Shark.transform.position = new (0, 0, -10);
		Scene.Wait (1.9f);
		Assert.Equal (HunterBehavior.e_HunterState.Die, Hunter.m_HunterState);
		// The hunter is still present at 1.9 s in the Die state and is gone after the twentieth
		// frame.
		Assert.True (Hunter);
		Scene.Wait (0.1f);
		Assert.False (Hunter);
		Assert.Equal (100, Shark.mf_CurrentHeath);
	}

	[Fact]
	public void KilledPeopleCountOnceUpToTheGoalThenLevelCompletes () {
		Scene.Build ();
		Scene.mlist_Humans [0].ApplyDamage ();
		Scene.mlist_Humans [0].ApplyDamage ();
		// Level 1's goal is 2 people, and the repeated hit counts only once.
		Assert.Equal ("People 1/2  Hunters 0/1", UI.m_TargetText.text);
		Scene.mlist_Humans [1].ApplyDamage ();
		Is (e_Gamestate.GamePlay);
		Hunter.ApplyDamage ();
		Is (e_Gamestate.LC);
		Assert.False (TimerHandler._instance.TimerCanRun);
		// A kill past the goal leaves the text at 2/2.
		Scene.mlist_Humans [2].ApplyDamage ();
		Assert.Equal ("People 2/2  Hunters 1/1", UI.m_TargetText.text);
	}

	[Fact]
	public void SwimmersWanderAndFleeFasterNearTheShark () {
		Scene.Build ();
		HumanBehaviorHandler _human = Scene.mlist_Humans [0];
		Vector3 _start = _human.transform.position;
		Scene.Wait (0.2f);
		Assert.Equal (1.5f, _human.m_Agent.speed);
		Assert.NotEqual (_start, _human.transform.position);
		// Placing the shark on the swimmer is expected to double its speed from 1.5 to 3.
		Shark.transform.position = _human.transform.position;
		Scene.Wait (0.1f);
		Assert.Equal (3, _human.m_Agent.speed);
	}

	[Fact]
	public void SplashPlaysOnlyAfterItsDelay () {
		Scene.Build ();
		Game.StartCoroutine (Game.SplashEffect (0.5f));
		// Four frames, 0.4 s, stay short of the 0.5 s delay, and the fifth reaches it.
		Scene.Wait (0.4f);
		Assert.False (Game.WaterSplash.isPlaying);
		Scene.Wait (0.1f);
		Assert.True (Game.WaterSplash.isPlaying);
	}
}
