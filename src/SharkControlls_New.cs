/*
 * Keeps shark health out of 100, mirrored as a 0 to 1 bar fill. Damage applies only during
 * GamePlay, and dropping to 0 or below clears _isTimeBasedLF and opens revive.
 */
using UnityEngine;

public class SharkControlls_New : MonoBehaviour {

	public float mf_CurrentHeath = 100;

	public void ApplyDamage (float _damage) {
		if (GameManager._instance.m_GameState == GameManager.e_Gamestate.GamePlay) {
			mf_CurrentHeath -= _damage;
			InGameUIHandler._instance.im_HealthBar.fillAmount = mf_CurrentHeath / 100;
			if (mf_CurrentHeath <= 0) {
				GameManager._instance._isTimeBasedLF = false;
				InGameUIHandler._instance.Show_Revive ();
			}
		}
	}
}
