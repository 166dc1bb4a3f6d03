/*
 * Holds one public Transform, target, and has no methods.
 */
using UnityEngine;

public class MouseOrbitImproved : MonoBehaviour {

	public Transform target;
}
