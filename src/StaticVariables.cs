/// <summary>
/// Static menu choices: gameplay, game mode, sound status, level (starting at 1) and selected
/// shark.
/// </summary>
public static class StaticVariables {

	public enum _e_GamePlay { Surfce, UnderWater }
	public static _e_GamePlay m_GamePlay;

	public enum e_GameMode { Normal, Multiplayer }
	public static e_GameMode m_GameMode;

	public static int iSoundStatus = 1, mi_CurrentLevel = 1;
	public static int mi_SelectedShark;
}
