using UnityEngine;
using Xunit;

// One class: the tests share the engine's static world, so they run one at a time.
public class GameTests {

	static GameManager Game => GameManager._instance;
	static SharkControlls_New Shark => Game.scr_SharkControlls;

	[Fact]
	public void SinglePlayerSpawnsChosenSharkAtLevelPointAndShowsThatLevelOnly () {
		Scene.Build ("surface", 2, 1);
		Assert.Equal (Game.mt_LevelPos [1].position, Shark.transform.position);
		Assert.Equal (2, Shark.transform.localScale.x);
		Assert.True (Game.mlist_Levels [1].gameObject.activeSelf);
		Assert.False (Game.mlist_Levels [0].gameObject.activeSelf);
	}
}
