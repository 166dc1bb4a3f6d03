/*
 * Owns the health bar, target text and revive panel, which others reach through the static
 * _instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameUIHandler : MonoBehaviour {

	public static InGameUIHandler _instance;

	public Image im_HealthBar;
	public Text m_TargetText;
	public GameObject mg_RevivePanel;

	void Awake () {
		_instance = this;
	}

	public void Show_Revive () {
		GameManager._instance.m_GameState = GameManager.e_Gamestate.Revive;
		// Stopping the timer keeps TimerHandler, which calls this at zero, from calling it again
		// on every frame.
		TimerHandler._instance.TimerCanRun = false;
		mg_RevivePanel.SetActive (true);
	}

	public void CancelRevive () {
		mg_RevivePanel.SetActive (false);
	}

	public void UpdateTargetText () {
		LevelInfo _level = GameManager._instance.scr_LevelInfo;
		// The goal shown is the tally plus the remaining count, so a tally of 1 with 1 remaining
		// gives "People 1/2".
		m_TargetText.text = "People " + _level.mi_CurrentPeoples + "/" + (_level.mi_CurrentPeoples + _level.mi_PeopleCount)
			+ "  Hunters " + _level.mi_CurrentHunters + "/" + (_level.mi_CurrentHunters + _level.mi_HuntersCount);
	}

	public void UpdateTargetText_Multiplayer () {
		m_TargetText.text = "Kills " + AIMultiPlayerSetup._instance._iTargetDoneCount;
	}
}
