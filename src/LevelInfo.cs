/*
 * Holds one level's remaining targets and tallies; Check_LC marks the level complete and stops the
 * timer once neither people nor hunters remain.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour {

	public int mi_PeopleCount, mi_HuntersCount;
	public int mi_CurrentPeoples, mi_CurrentHunters, _iTargetDoneCount;

	public void Check_LC () {
		if (mi_PeopleCount <= 0 && mi_HuntersCount <= 0) {
			GameManager._instance.m_GameState = GameManager.e_Gamestate.LC;
			TimerHandler._instance.TimerCanRun = false;
		}
	}
}
