public class StaticVaraiables
{
	// PlayerPrefs keys.
	public static string UnlockedLevelsNo = "UnlockedLevelsNo";
	public static string unlockedLevelStatus = "unlockedLevelStatus";
	public static string Gamemodestring = "Gamemodestring";

	// The number of career levels.
	public static int TotallevelNo = 5;
	// The level that the carousel selects.
	public static int CurrentLevelNo;
}
