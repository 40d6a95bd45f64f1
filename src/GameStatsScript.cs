/// <summary>
/// The match counts of both teams, which the round-up shows.
/// </summary>
public class GameStatsScript {
	
	public static int ownTeamPasses;
	public static int ownTeamAttacks;
	public static int ownTeamGoals;
	public static int totalOwnPlayerDeaths;
	
	public static int otherTeamPasses;
	public static int otherTeamAttacks;
	public static int otherTeamGoals;
	public static int totalOpponentDeaths;
}
