/*
 * Holds shared string keys, display labels, weapon names and achievement ids as class-level
 * members, so readers use the class name and never need an instance.
 */
using UnityEngine;

public class ConstDATA : MonoBehaviour {

	
	/// <summary>
	/// Each checkpoint has a flag key and a matching score key, with the pairs
	/// checkOne/checkOneScore and checkTwo/checkTwoScore.
	/// </summary>
	public static string checkPointOne = "checkOne";
	public static string checkPointTwo = "checkTwo";
	public static string checkPointOneScore = "checkOneScore";
	public static string checkPointTwoScore = "checkTwoScore";
	public static string comboMovesVar = "combo";
	public static string musicStatusVar = "music";
	public static string scoreSaveVar = "score";
	public static string timesGamesPlayed = "times";
	public static string headSaveVar = "head";
	
	public static string AnimHUDExpandScaleUp = "Scaleup";
	public static string AnimHUDExpandScaleDown = "ScaleDown";
	/// <summary>
	/// The default score is stored as the text "0", not as a number.
	/// </summary>
	public static string defaultScore = "0";
	public static string slashTextDisplay="slash";
	public static string isFullVersionVar = "isfull";
	public static string isAddRemoved = "addRemove";
	public static string isFirstTimeGame = "firstTime";
	/// <summary>
	/// Members marked const are fixed when the program is built, so their values are copied into
	/// the code that uses them. The static strings can be reassigned while the game runs, and every
	/// reader sees the new value.
	/// </summary>
	public const string labelHighScore = "High Score";
	public const string labelNewHighScore = "New High Score";
	public static string varIABKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	/// <summary>
	/// These five arrow names differ only in their trailing digit, 1 to 5, so a name can be built
	/// from an index from 1 to 5.
	/// </summary>
	public static string RavanArrow1 = "RavanArrow_1";
	public static string RavanArrow2 = "RavanArrow_2";
	public static string RavanArrow3 = "RavanArrow_3";
	public static string RavanArrow4 = "RavanArrow_4";
	public static string RavanArrow5 = "RavanArrow_5";
	public static string splittingWeapon = "Splitting";
	public static string chakraWeapon = "Chakra";
	public static string snakeWeapon = "snake";
	public static string organicWeapon = "Organic_Weapon";
	public static string ramArrow = "RamArrow";
	public static string slicer10x = "Slicer10x";
	/// <summary>
	/// Achievement ids are grouped by threshold. Games played use 5, 30 and 100; head cuts use 3,
	/// 6, 9 and 10; score uses 500, 2000 and 4000. Combo moves use 1, 5 and 20, and weapon cuts use
	/// 300, 1000 and 5000. The last six ids are single-event achievements.
	/// </summary>
	public const string varGamesPlayed5 = "ACHIEVEMENT_ID_GAMES_PLAYED_5";
	public const string varGamesPlayed30 = "ACHIEVEMENT_ID_GAMES_PLAYED_30";
	public const string varGamesPlayed100 = "ACHIEVEMENT_ID_GAMES_PLAYED_100";
	public const string varHeadCut3 = "ACHIEVEMENT_ID_HEAD_CUT_3";
	public const string varHeadCut6 = "ACHIEVEMENT_ID_HEAD_CUT_6";
	public const string varHeadCut9 = "ACHIEVEMENT_ID_HEAD_CUT_9";
	public const string varHeadCut10 = "ACHIEVEMENT_ID_HEAD_CUT_10";
	public const string varScore500 = "ACHIEVEMENT_ID_SCORE_500";
	public const string varScore2000 = "ACHIEVEMENT_ID_SCORE_2000";
	public const string varScore4000 = "ACHIEVEMENT_ID_SCORE_4000";
	public const string varComboMove1 = "ACHIEVEMENT_ID_COMBO_MOVE_1";
	public const string varComboMove5 = "ACHIEVEMENT_ID_COMBO_MOVE_5";
	public const string varComboMove20 = "ACHIEVEMENT_ID_COMBO_MOVE_20";
	public const string varWeaponCut300 = "ACHIEVEMENT_ID_WEAPON_CUT_300";
	public const string varWeaponCut1000 = "ACHIEVEMENT_ID_WEAPON_CUT_1000";
	public const string varWeaponCut5000 = "ACHIEVEMENT_ID_WEAPON_CUT_5000";
	public const string varLessThen10Score = "ACHIEVEMENT_ID_LESS_THAN_10_SCORE";
	public const string varMaceRace = "ACHIEVEMENT_ID_MACE_RACE";
	public const string varCheckpointOneWithNoLoss = "ACHIEVEMENT_ID_CHECKPOINT_ONE_NO_LOSS";
	public const string varCutFiveHeadWithoutCuttingRamWeapon = "ACHIEVEMENT_ID_FIVE_HEADS_NO_RAM_WEAPON";
	public const string varCutRamWeaponFirst = "ACHIEVEMENT_ID_CUT_RAM_WEAPON_FIRST";
	public const string varFacebookTwitterLike = "ACHIEVEMENT_ID_FACEBOOK_TWITTER_LIKE";
}
