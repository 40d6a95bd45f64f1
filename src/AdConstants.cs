/// <summary>
/// One static ad state, shared game-wide; its enum names five stages.
/// </summary>
public class AdConstants {
	
	public enum States {OnPlaying, OnHalfSummaryMenu, OnGameOver, OnRewarded, OnMoreGames};
	public static States currentState;
}
