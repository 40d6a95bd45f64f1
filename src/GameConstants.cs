using UnityEngine;

/// <summary>
/// Game-wide choices and settings, and the progress kept in PlayerPrefs.
/// </summary>
public class GameConstants {
	
	public enum GameMode {QUICK_MATCH, SUDDEN_DEATH, WORLDCUP, LEAGUE, MAP, DAILY_CHALLENGE};
	public static GameMode mode;
	
	public enum AdRewardStates {Insufficient};
	public static AdRewardStates rewardCurrentState;
	
	public static string selectedContinent = "America";
	public static int selectedCountry;
	public static int lastCountryUnlocked;
	public static int MapLevelNo = 1;
	public static int currentRound = 1;
	public static int neededCoins;
	public static string managerAdvice;
	
	public static string[] lang = {"English", "French", "Spanish"};
	
	public static string shareFacebook = "https://www.facebook.com/sharer/sharer.php";
	public static string ratepopubUrl = "https://play.google.com/store/apps";
	
	// Set by getPerformance: mine from 0 to 1, the opponent's from 0 to 100.
	public static float PLAYER_PERFORMANCE_VALUE;
	public static float ENEMY_ATTACK_VALUE;
	public static float ENEMY_DEFENCE_VALUE;
	public static float ENEMY_SPEED_VALUE;
	
	public static void saveMySelectedTeam(string continent, int index)
	{
		PlayerPrefs.SetString("MyRegion", continent);
		PlayerPrefs.SetInt("MyTeam", index);
	}
	
	/// <summary>
	/// America's first team until one is saved.
	/// </summary>
	public static void loadMySelectedTeam()
	{
		ControllerScript.myRegion = PlayerPrefs.GetString("MyRegion", "America");
		ControllerScript.team1 = PlayerPrefs.GetInt("MyTeam");
		ControllerScript.team1Name = ControllerScript.getTeams(ControllerScript.myRegion)[ControllerScript.team1];
	}
	
	public static void unlockItem(string name)
	{
		PlayerPrefs.SetInt("Unlocked_" + name, 1);
	}
	
	public static bool isItemUnlocked(string name)
	{
		return PlayerPrefs.GetInt("Unlocked_" + name) == 1;
	}
	
	public static int getCoins()
	{
		return PlayerPrefs.GetInt("Coins");
	}
	
	public static void updateCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins", coins);
	}
	
	// The shop saves these; the first of each is worn until then.
	public static int loadPlayerShirt()
	{
		return PlayerPrefs.GetInt("PlayerShirt", 1);
	}
	
	public static int loadPlayerSkin()
	{
		return PlayerPrefs.GetInt("PlayerSkin", 1);
	}
	
	public static int loadPlayerShoes()
	{
		return PlayerPrefs.GetInt("PlayerShoes", 1);
	}
	
	public static void saveMyLanguage(int index)
	{
		PlayerPrefs.SetInt("MyLanguage", index);
	}
	
	public static int loadMyLanguage()
	{
		return PlayerPrefs.GetInt("MyLanguage");
	}
	
	// The remove-ads purchase would record AdsRemoved. There is no store here, so it stays unpaid.
	public static bool shouldDisplayAds()
	{
		return PlayerPrefs.GetInt("AdsRemoved") != 1;
	}
	
	/// <summary>
	/// My performance is my share of wins. The opponent is stronger the lower its rank in team2, rank 1
	/// being the strongest and 12 the weakest.
	/// </summary>
	public static void getPerformance()
	{
		int played = ControllerScript.totalNumberOfMatchesPlayed();
		PLAYER_PERFORMANCE_VALUE = played > 0 ? (float)ControllerScript.totalNumberOfMatchesWon() / played : 0;
		
		int weaker = System.Math.Clamp(ControllerScript.team2, 1, 12) - 1;
		ENEMY_ATTACK_VALUE = 100 - weaker * 5;
		ENEMY_DEFENCE_VALUE = 95 - weaker * 5;
		ENEMY_SPEED_VALUE = 90 - weaker * 5;
	}
}
