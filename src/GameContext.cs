/*
 * Static state shared by the game scripts: mode codes, PlayerPrefs keys, freeze and end flags,
 * scores and best scores, and the stick count that sizes every per-stick loop in GameManager.
 */
using UnityEngine;

public class GameContext {
	public const int MODE_SINGLE = 0;
	public const int MODE_ARCADE = 1;
	public const int MODE_COMPLETE = 2;
	public const int MODE_PICKALOSER = 3;
	public const string PREF_BEST_SCORE_SINGLE = "best_score_single";
	public const string PREF_BEST_SCORE_ARCADE = "best_score_arcade";
	public const string PREF_ON_OFF_SOUND = "on_off_sound";
	public static bool isEndGame = false;
	public static bool isFreezeGame = false;
	public const int NUM_MIKADOS = 31;
	/// <summary>
	/// Seconds loaded into curDownTime when an arcade game starts.
	/// </summary>
	public const float MAX_TIME = 31;
	public const int MAX_COUNT = 3;
	public static int gameMode = 0;
	public static int countSingle = 0;
	public static int countArcade = 0;
	public static int numPlayers;
	public static float curDownTime;
	public static int scoreSingle = 0;
	public static int scoreArcade = 0;
	public static int bestScoreSingle = 0;
	public static int bestScoreArcade = 0;
	/// <summary>
	/// Reset to 0 when a pile settles. MenuComplete compares it with NUM_MIKADOS.
	/// </summary>
	public static int numMoved = 0; 
	/// <summary>
	/// Screen scale factor; CameraZoom.Start and GameManager.Start both write it with different
	/// formulas, so the value that stays depends on which Start runs last.
	/// </summary>
	public static float ratio;
}
