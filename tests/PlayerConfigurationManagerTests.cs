/*
 * Checks the formation menu: which formation and lineups it opens on, how the up and down buttons
 * step through the formations, and where the start and back buttons lead. Each test opens the menu
 * through MenuTest, so it starts from cleared PlayerPrefs and a fresh scene.
 */
using UnityEngine;
using Xunit;

public class PlayerConfigurationManagerTests : MenuTest {
	
	[Fact]
	public void opensOn343WithItsLineupsAndMarkers()
	{
		// Set before the menu is opened, so the menu opens on this formation.
		CoreGame.configState = CoreGame.player_config.C4_3_3;
		PlayerConfigurationManager menu = open<PlayerConfigurationManager>();
		
		Assert.Equal("3-4-3", menu.state.text);
		Assert.Equal("Set1PlayerTeamPositions", PlayerConfigurationManager.ownteamLineUp);
		Assert.Equal("Set1OppnentTeamPositions", PlayerConfigurationManager.opponentTeamLineUp);
		Assert.Equal("(210, -146, 0)", menu.movingPlayer[0].transform.localPosition.ToString());
		Assert.Equal("(213, -88.2, 0)", menu.movingPlayer[3].transform.localPosition.ToString());
	}
	
	[Theory]
	[InlineData("upButton", "4-1-5 Set2", "4-3-3 Set3", "3-4-3 Set1")]
	[InlineData("downButton", "4-3-3 Set3", "4-1-5 Set2", "3-4-3 Set1")]
	public void upAndDownWalkTheRingOfFormationsInOppositeWays(string button, string first, string second, string third)
	{
		PlayerConfigurationManager menu = open<PlayerConfigurationManager>();
		
		// From the default 3-4-3 Set1, three presses in either direction land back on it, so the
		// three formations form a ring; up reaches 4-1-5 first and down reaches 4-3-3 first.
		foreach(string formation in new[] {first, second, third})
		{
			click(button);
			// Substring(0, 4) keeps only the set prefix of the lineup name, such as "Set1" from
			// "Set1PlayerTeamPositions".
			Assert.Equal(formation, menu.state.text + " " + PlayerConfigurationManager.ownteamLineUp.Substring(0, 4));
		}
	}
	
	[Fact]
	public void startMatchLoadsGamePlayAndCloses()
	{
		PlayerConfigurationManager menu = open<PlayerConfigurationManager>();
		
		click("startMatchButtonClicked");
		
		Assert.Equal("GamePlay", Engine.loadedScene);
		// Assert.False on a GameObject uses its bool conversion, which is false once the object
		// has been destroyed.
		Assert.False(menu.gameObject);
	}
	
	[Fact]
	public void backOpensTheVersusMenuAndCloses()
	{
		PlayerConfigurationManager menu = open<PlayerConfigurationManager>();
		
		click("backButtonClicked");
		
		Assert.True(find("SubMenus/VersusMenu3d(Clone)").activeSelf);
		Assert.False(menu.gameObject);
	}
}
