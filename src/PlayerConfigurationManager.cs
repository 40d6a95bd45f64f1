/*
 * Lets the player cycle through three team formations before a match. Start resets the shared
 * CoreGame.configState to 3-4-3 and applies it. The up and down buttons step that shared state
 * forward or backward around a fixed three-step cycle, then call ChangeState. ChangeState updates
 * the label, stores two line-up names in static strings and tweens four marker objects to new
 * local positions. Starting the match or going back destroys the whole menu hierarchy.
 */
using UnityEngine;

public class PlayerConfigurationManager : MonoBehaviour {
	
	/// <summary>
	/// Must hold at least four objects, because every formation case in ChangeState indexes entries
	/// 0 through 3.
	/// </summary>
	public UnityEngine.GameObject[] movingPlayer;
	
	public UILabel state;
	
	/// <summary>
	/// Static, so the chosen names stay set after this menu's root object is destroyed on match
	/// start.
	/// </summary>
	public static string ownteamLineUp;
	public static string opponentTeamLineUp;
	
	private void Start () {
		
		// Resets the shared state each time the menu opens, so a formation chosen earlier is not
		// carried over on screen.
		CoreGame.configState = CoreGame.player_config.C3_4_3;
		ChangeState();
		
	}
	
	private void ChangeState()
	{
		// A configState outside these three cases leaves the label, the strings and the markers
		// untouched.
		switch (CoreGame.configState)
		{
        case CoreGame.player_config.C3_4_3:
			//set position of line up players to this
			state.text = "3-4-3";
			ownteamLineUp = "Set1PlayerTeamPositions";
			opponentTeamLineUp = "Set1OppnentTeamPositions";
			
			// With isLocal the target is relative to the marker's parent, and ignoretimescale
			// keeps the one-second bounce playing whatever Time.timeScale is.
			iTween.MoveTo(movingPlayer[0], iTween.Hash("x",210, "y", -146, "z", 0, "Time" , 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
			iTween.MoveTo(movingPlayer[1], iTween.Hash("x", 373, "y", -146, "z", 0, "Time" , 1f, "ignoretimescale", true,  "isLocal", true, "EaseType", "easeOutBounce"));
			iTween.MoveTo(movingPlayer[2], iTween.Hash("x", 373, "y", -88.2f, "z", 0, "Time" , 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
			iTween.MoveTo(movingPlayer[3], iTween.Hash("x", 213, "y", -88.2f, "z", 0, "Time" , 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
            break;
				
        case CoreGame.player_config.C4_1_5:
			//set position of line up players to this
			state.text = "4-1-5";
			ownteamLineUp = "Set2PlayerTeamPositions";
			opponentTeamLineUp = "Set2OppnentTeamPositions";
			
			iTween.MoveTo(movingPlayer[0], iTween.Hash("x",286, "y", -117, "z", 0, "Time" , 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
			iTween.MoveTo(movingPlayer[1], iTween.Hash("x", 350, "y", -200, "z", 0, "Time" , 1f, "ignoretimescale", true,  "isLocal", true, "EaseType", "easeOutBounce"));
			iTween.MoveTo(movingPlayer[2], iTween.Hash("x", 252, "y", -22, "z", 0, "Time" , 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
			iTween.MoveTo(movingPlayer[3], iTween.Hash("x", 185, "y", -33, "z", 0, "Time" , 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
			
			break;
			
        case CoreGame.player_config.C4_3_3:
			//set position of line up players to this
			state.text = "4-3-3";
			ownteamLineUp = "Set3PlayerTeamPositions";
			opponentTeamLineUp = "Set3OppnentTeamPositions";
			
			// 4-3-3 reuses earlier targets: markers 0, 2 and 3 go where 3-4-3 puts them, and
			// marker 1 goes where 4-1-5 puts it.
			iTween.MoveTo(movingPlayer[0], iTween.Hash("x",210, "y", -146, "z", 0, "Time" , 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
			iTween.MoveTo(movingPlayer[1], iTween.Hash("x", 350, "y", -200, "z", 0, "Time" , 1f, "ignoretimescale", true,  "isLocal", true, "EaseType", "easeOutBounce"));
			iTween.MoveTo(movingPlayer[2], iTween.Hash("x", 373, "y", -88.2f, "z", 0, "Time" , 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
			iTween.MoveTo(movingPlayer[3], iTween.Hash("x", 213, "y", -88.2f, "z", 0, "Time" , 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
			
			break;
			
		}
		
	}
	
	//spinner buttons has been clicked function
	public void upButton()
	{
		//set state base on which config state you are in as b4
		
		if(CoreGame.configState == CoreGame.player_config.C3_4_3)
		{
			// Up order is 3-4-3, then 4-1-5, then 4-3-3, then back to 3-4-3. If the state matches
			// none of these, nothing changes here but ChangeState still runs.
			CoreGame.configState = CoreGame.player_config.C4_1_5;
		}
		else if(CoreGame.configState == CoreGame.player_config.C4_1_5)
		{
			CoreGame.configState = CoreGame.player_config.C4_3_3;
		}
		else if(CoreGame.configState == CoreGame.player_config.C4_3_3)
		{
			CoreGame.configState = CoreGame.player_config.C3_4_3;
		}
		
		ChangeState();
	}
	
	public void downButton()
	{
		//set state base on which config state you are in as b4 for down button handler
		
		if(CoreGame.configState == CoreGame.player_config.C3_4_3)
		{
			// Down walks the same cycle in reverse (3-4-3, 4-3-3, 4-1-5), so one up press followed
			// by one down press returns to the starting formation.
			CoreGame.configState = CoreGame.player_config.C4_3_3;
		}
		else if(CoreGame.configState == CoreGame.player_config.C4_1_5)
		{
			CoreGame.configState = CoreGame.player_config.C3_4_3;
		}
		else if(CoreGame.configState == CoreGame.player_config.C4_3_3)
		{
			CoreGame.configState = CoreGame.player_config.C4_1_5;
		}
		
		ChangeState();
	}
	
	
	public void startMatchButtonClicked(){
		// The scene load is requested before the menu root is destroyed; the static line-up names
		// are not affected by the destroy.
		ControllerScript.LoadGamePlayScene();
		Destroy(transform.root.gameObject);
	}
	
	public void backButtonClicked(){
		// The previous menu is created from its Resources prefab before this menu's root is
		// removed, so the two never both vanish at once.
		Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
		Destroy(transform.root.gameObject);
	}
}
