/*
 * Drives one human target. It animates from its state, moves faster when near the player shark,
 * and keeps roaming to random NavMesh points while swimming. When killed it shrinks, shakes the
 * camera and credits the kill to the level or multiplayer tally before destroying itself.
 */
using UnityEngine;
using UnityEngine.AI;

public class HumanBehaviorHandler : MonoBehaviour {

	public enum e_HumanState {SwimIdle, Swim , Idle , Walk , Run , Dead}
	public e_HumanState m_HumanState;

	/// <summary>
	/// Each human overwrites this in Awake, so it refers to the last one awakened.
	/// </summary>
	public static HumanBehaviorHandler _instance;

	public Animator m_Animator;
	public NavMeshAgent m_Agent;

	public float mf_SwimSpeed;
	public Transform mt_Player;

	void Awake () {
		_instance = this;
		m_Animator = GetComponent<Animator> ();
		m_Agent = GetComponent <NavMeshAgent> ();
	}
	void Start () {
		// Reads the shark spawned in GameManager's Awake.
		mt_Player = GameManager._instance.mg_CurrentShark.transform;
	}
	void Update () {
		// The animator parameter takes the enum's position, from SwimIdle 0 up to Dead 5.
		m_Animator.SetInteger ("AnimCount" , (int)m_HumanState);
		if (m_HumanState != e_HumanState.Dead) {
			
			float _distance = Vector3.Distance (transform.position, mt_Player.position);
			// Within 10 units of the shark the agent moves at 3 with 1.5x animation; otherwise at
			// 1.5 with normal animation.
			if (_distance <= 10) {
				m_Agent.speed = 3.0f;
				m_Animator.speed = 1.5f;
			} else {
				m_Agent.speed = 1.5f;
				m_Animator.speed = 1f;
			}
			// Near the end of a swim path a new target is picked, so swimming never stops.
			if (m_HumanState == e_HumanState.Swim && m_Agent.remainingDistance < 5f) {
				TakeRandomPosition ();
			}
		}
	}

	void TakeRandomPosition () {
		// Picks a point up to 100 units away in any direction, then snaps it to the nearest
		// NavMesh spot within 100 units on area mask 1.
		Vector3 randomDirection = Random.insideUnitSphere * 100;
		randomDirection += transform.position;
		NavMeshHit hit;
		NavMesh.SamplePosition (randomDirection, out hit, 100, 1);
		m_Agent.SetDestination (hit.position);
	}

	public void ApplyDamage () {
		// The Dead guard makes repeat hits do nothing, so each kill is counted once.
		if (m_HumanState != e_HumanState.Dead) {
			m_HumanState = e_HumanState.Dead;
			m_Agent.Stop ();
			m_Agent.enabled = false;
			GameManager._instance.Call_CamShakeEffect ();
			iTween.ScaleTo (gameObject, iTween.Hash ("Scale", Vector3.zero, "delay", 0.7f,
				"time", 0.75f, "easetype", iTween.EaseType.linear));

			if (StaticVariables.m_GameMode != StaticVariables.e_GameMode.Multiplayer) {
				// Each kill moves one person from remaining to current and adds to the done count
				// before Check_LC runs.
				if (GameManager._instance.scr_LevelInfo.mi_PeopleCount > 0) {
					
					GameManager._instance.scr_LevelInfo.mi_PeopleCount--;
					GameManager._instance.scr_LevelInfo.mi_CurrentPeoples++;
					GameManager._instance.scr_LevelInfo._iTargetDoneCount++;

					InGameUIHandler._instance.UpdateTargetText ();
					GameManager._instance.scr_LevelInfo.Check_LC ();
				}
			} else {
				AIMultiPlayerSetup._instance._iTargetDoneCount++;
				InGameUIHandler._instance.UpdateTargetText_Multiplayer ();
			}

			Destroy (gameObject , 0.8f);
		}
	}
}
