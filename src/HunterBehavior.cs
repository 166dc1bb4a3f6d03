/*
 * Runs a hunter that turns in place to face the player shark and opens fire once the shark comes
 * within mf_DistncetoShoot. Each shot spawns a bullet object and applies 4 damage to the shark
 * directly. On death it shakes the camera, shrinks away and credits the kill to the level or
 * multiplayer tally.
 */
using UnityEngine;
using UnityEngine.AI;

public class HunterBehavior : MonoBehaviour {

	public enum e_HunterState {Idle , Shoot , Die}
	public e_HunterState m_HunterState;

	/// <summary>
	/// Overwritten by each hunter's Awake, so it refers to the last one.
	/// </summary>
	public static HunterBehavior _instance;

	public Animator m_Animator;

	public GameObject mg_Bullet;
	public Transform mt_BulletPos;

	public float mf_DistncetoShoot;

	public bool mb_CanShoot;

	void Awake () {
		_instance = this;
	}
	void Start () {
		m_Animator = GetComponent<Animator> ();
	}

	void Update () {
		if (GameManager._instance.mg_CurrentShark) {
			// Using its own height keeps the hunter turning only around the vertical axis.
			Vector3 targetPosition = new Vector3 (GameManager._instance.mg_CurrentShark.transform.position.x, 
				                          this.transform.position.y,
				                          GameManager._instance.mg_CurrentShark.transform.position.z);
			this.transform.LookAt (targetPosition);

			float _distanceTo = Vector3.Distance (transform.position, GameManager._instance.mg_CurrentShark.transform.position);

			// mb_CanShoot latches true, so InvokeRepeating is registered once: the first shot
			// comes after 1 second, then one every 2 seconds.
			if (_distanceTo <= mf_DistncetoShoot && !mb_CanShoot && m_HunterState != e_HunterState.Die) {
				mb_CanShoot = true;
				m_HunterState = e_HunterState.Shoot;
				InvokeRepeating ("ShootPlayer", 1.0f, 2f);
			}

			// Sends Idle 0, Shoot 1 or Die 2.
			m_Animator.SetInteger ("AnimCount", (int)m_HunterState);
		}
	}

	void ShootPlayer () {
		// The repeating invoke keeps calling after death; this check makes those calls do nothing
		// until the object is destroyed.
		if (m_HunterState != e_HunterState.Die) {
			GameObject _bullet = Instantiate (mg_Bullet, mt_BulletPos.position, Quaternion.identity);
			GameManager._instance.mg_CurrentShark.GetComponent<SharkControlls_New> ().ApplyDamage (4f);
			// The damage is applied directly above, not by the bullet, which is removed after 5
			// seconds.
			Destroy (_bullet, 5f);
		}
	}

	public void ApplyDamage () {
		if (m_HunterState != e_HunterState.Die) {
			m_HunterState = e_HunterState.Die;
			GameManager._instance.Call_CamShakeEffect ();
			// The shrink starts after 1.5 seconds and lasts 0.75 seconds, while the object is
			// destroyed at 2 seconds.
			iTween.ScaleTo (gameObject, iTween.Hash ("Scale", Vector3.zero, "delay", 1.5f,
				"time", 0.75f, "easetype", iTween.EaseType.linear));

			// A level counts kills only while its goal still has hunters left.
			if (StaticVariables.m_GameMode == StaticVariables.e_GameMode.Multiplayer) {
				// In multiplayer every hunter kill adds to the shared tally.
				AIMultiPlayerSetup._instance._iTargetDoneCount++;
				InGameUIHandler._instance.UpdateTargetText_Multiplayer ();
			} else if (GameManager._instance.scr_LevelInfo.mi_HuntersCount > 0) {
				GameManager._instance.scr_LevelInfo.mi_HuntersCount--;
				GameManager._instance.scr_LevelInfo.mi_CurrentHunters++;
				GameManager._instance.scr_LevelInfo._iTargetDoneCount++;

				InGameUIHandler._instance.UpdateTargetText ();
				GameManager._instance.scr_LevelInfo.Check_LC ();
			}

			Destroy (gameObject , 2f);
		}
	}
}
