// Stand-in for the iTween asset: the game's two tweens, on the engine stand-in's timers.
using System.Collections;
using UnityEngine;

public class iTween {
	public enum EaseType { linear }

	public static Hashtable Hash (params object[] args) {
		Hashtable _hash = new ();
		for (int i = 0; i < args.Length; i += 2)
			_hash [args [i]] = args [i + 1];
		return _hash;
	}

	public static void ShakeRotation (GameObject target, Hashtable args) {
		Vector3 _offset = new ((float) args ["x"], 0, (float) args ["z"]);
		target.transform.rotation.eulerAngles += _offset;
		Engine.After ((float) args ["time"], () => target.transform.rotation.eulerAngles += _offset * -1);
	}

	/// <summary>
	/// Unlike iTween's gradual tween, this sets the final scale once, after delay plus time.
	/// </summary>
	public static void ScaleTo (GameObject target, Hashtable args) =>
		Engine.After ((float) args ["delay"] + (float) args ["time"], () => target.transform.localScale = (Vector3) args ["Scale"]);
}
