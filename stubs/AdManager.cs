// Stand-in for the ad service: it logs requests and shows no ad.
using UnityEngine;

public class AdManager : MonoBehaviour {
	public enum PageType { InGame }

	public static AdManager instance;

	void Awake () {
		instance = this;
	}

	public void RunActions (PageType page, int first, int second) {
		Debug.Log ("---- Ad: " + page + " " + first + " " + second);
	}
}
