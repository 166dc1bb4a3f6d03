/*
 * Holds one public Transform, playerTransform, and has no methods.
 */
using UnityEngine;

public class MapCanvasController : MonoBehaviour {

	public Transform playerTransform;
}
