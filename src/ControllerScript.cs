using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's shared state: the teams of each continent, my team and the opponent, the scene loads
/// and the settings kept in PlayerPrefs.
/// </summary>
public class ControllerScript {
	
	// Three-letter codes, which are also the flags' sprite names and localization keys. The team
	// menus have 12 slots, so a list holds at most 12.
	public static string[] AmericanTeams = {"ARG", "BRA", "URU", "COL", "MEX", "USA", "CHI", "PER", "ECU", "PAR", "CAN", "CRC"};
	public static string[] AfricanTeams = {"NGA", "SEN", "CMR", "GHA", "CIV", "EGY", "MAR", "TUN", "ALG", "RSA", "MLI", "BFA"};
	public static string[] AsianTeams = {"JPN", "KOR", "IRN", "KSA", "QAT", "IRQ", "UAE", "CHN", "UZB", "JOR", "OMA", "SYR"};
	public static string[] OceanicTeams = {"AUS", "NZL", "FIJ", "PNG", "SOL", "TAH", "VAN", "NCL", "SAM", "TGA", "ASA", "COK"};
	public static string[] EuropianTeams = {"GER", "ESP", "FRA", "ITA", "ENG", "POR", "NED", "BEL", "CRO", "SUI", "DEN", "SWE"};
	
	public static string myRegion = "America";
	public static int team1;
	public static string team1Name;
	public static int team2 = 1;
	
	public static string[] getTeams(string continent)
	{
		switch(continent)
		{
		case "Africa":
			return AfricanTeams;
		case "Asia":
			return AsianTeams;
		case "Oceania":
			return OceanicTeams;
		case "Europe":
			return EuropianTeams;
		default:
			return AmericanTeams;
		}
	}
	
	/// <summary>
	/// Team n of the selected continent, counting round the list, so map levels past its end wrap.
	/// </summary>
	public static string getTeamNameInt(int n)
	{
		string[] teams = getTeams(GameConstants.selectedContinent);
		return teams[(n % teams.Length + teams.Length) % teams.Length];
	}
	
	public static void LoadGamePlayScene()
	{
		SceneManager.LoadScene("GamePlay");
	}
	
	public static void LoadMainMenuScene()
	{
		SceneManager.LoadScene("MainMenu");
	}
	
	public static void displayTutorial()
	{
		SceneManager.LoadScene("Tutorial");
	}
	
	public static void lineUpMenuCalled()
	{
		Object.Instantiate(Resources.Load("Menus/PlayerLineUpMenu"));
	}
	
	public static bool isSoundOn()
	{
		return PlayerPrefs.GetInt("SoundOn", 1) == 1;
	}
	
	public static void toggleSoundOnOff(bool on)
	{
		PlayerPrefs.SetInt("SoundOn", on ? 1 : 0);
	}
	
	public static int getGamePlayTimeFactor()
	{
		return PlayerPrefs.GetInt("GamePlayTimeFactor", 1);
	}
	
	public static void setGamePlayTimeFactor(int factor)
	{
		PlayerPrefs.SetInt("GamePlayTimeFactor", factor);
	}
	
	public static bool isClickedFirstTime()
	{
		return PlayerPrefs.GetInt("ClickedFirstTime") == 1;
	}
	
	public static void clickedFirstTime()
	{
		PlayerPrefs.SetInt("ClickedFirstTime", 1);
	}
	
	public static bool hasUserRatedApp()
	{
		return PlayerPrefs.GetInt("UserRatedApp") == 1;
	}
	
	// The match writes these two.
	public static int totalNumberOfMatchesWon()
	{
		return PlayerPrefs.GetInt("MatchesWon");
	}
	
	public static int totalNumberOfMatchesPlayed()
	{
		return PlayerPrefs.GetInt("MatchesPlayed");
	}
	
	public static bool isPlayingFirstTime()
	{
		return !GameConstants.isItemUnlocked("Tutorial");
	}
}
