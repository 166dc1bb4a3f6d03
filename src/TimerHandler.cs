/*
 * Counts TimeInSec down by each frame's deltaTime while TimerCanRun is set. At zero it clamps to
 * 0, sets _isTimeBasedLF and calls Show_Revive, which stops the timer.
 */
using UnityEngine;

public class TimerHandler : MonoBehaviour {

	public static TimerHandler _instance;

	public float TimeInSec;
	public bool TimerCanRun;

	void Awake () {
		_instance = this;
	}

	void Update () {
		if (TimerCanRun) {
			TimeInSec -= Time.deltaTime;
			if (TimeInSec <= 0) {
				TimeInSec = 0;
				GameManager._instance._isTimeBasedLF = true;
				InGameUIHandler._instance.Show_Revive ();
			}
		}
	}
}
