using UnityEngine;

/// <summary>
/// The match, on the MainCamera object: formation, clock and halves.
/// </summary>
public class CoreGame : MonoBehaviour {
	
	public enum player_config {C3_4_3, C4_1_5, C4_3_3};
	public static player_config configState;
	
	// match minutes
	public static float gameTime;
	public bool gameOver;
	public bool isHalfTime;
	
	// The second half kicks off at the half mark.
	public void SetupGameAfterHalf()
	{
		gameTime = 45;
	}
}
