/*
 * Shared constants: look-ad source types 1 to 7 that RewardLogic switches on, and roll-table prize
 * codes. Two mutable statics are included: IS_DAN_JI_LOGIC gates analytics, and boostTypeStr names
 * the PlayerPrefs key for boost rewards.
 */
using UnityEngine;

public class GameConstants  {

	public const int GET_RED_BAG_TYPE=1;
	public const int GET_POWER_TYPE=2;
	public const int LOTTERY_PANEL_TYPE=3;
	public const int CHOOSE_PROP_TO_START=4;
	public const int GO_ON_PLAY_TYPE=5;
	public const int GET_PROP_ON_FAIL=6;
	public const int CLOSE_RED_BAG_PANEL_TYPE=7;



	public const int ROLL_TABLE_RED_BAG = 1;     //红包
	public const int ROLL_TABLE_POWER = 2;        //体力
	public const int ROLL_TABLE_PROP_3 = 3;     //工具3
	public const int ROLL_TABLE_PROP_4 = 4;       //工具4
	public const int ROLL_TABLE_PROP_5 = 5;     //工具5

	public static bool IS_DAN_JI_LOGIC=false;
	public static string boostTypeStr=string.Empty;

	public const bool IS_TEST_ADD_BOOST=true;
	public const bool NO_RED_BAG=false;

	public const string REYUN_VIDEO_COMPLETE = "REYUN_VIDEO_COMPLETE";
}
