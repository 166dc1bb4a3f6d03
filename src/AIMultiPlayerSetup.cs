/*
 * Holds the multiplayer spawn point and kill count; Set_MultiplayerProperties zeroes the count and
 * shows it through InGameUIHandler.
 */
using UnityEngine;

public class AIMultiPlayerSetup : MonoBehaviour {

	public static AIMultiPlayerSetup _instance;

	public Transform mt_PlayerPos;
	public int _iTargetDoneCount;

	void Awake () {
		_instance = this;
	}

	public void Set_MultiplayerProperties () {
		_iTargetDoneCount = 0;
		InGameUIHandler._instance.UpdateTargetText_Multiplayer ();
	}
}
