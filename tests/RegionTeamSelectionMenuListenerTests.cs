/*
 * Checks the region and team picker: the continent and team it opens on, how picking a continent
 * refills the twelve team slots, how picking a country saves it as the player's team, and where
 * back leads.
 */
using UnityEngine;
using Xunit;

public class RegionTeamSelectionMenuListenerTests : MenuTest {
	
	[Fact]
	public void opensOnMyRegionWithMyTeamMarkedAndTheCoinsRefreshed()
	{
		// Saves Europe with team index 4, so the menu opens on Europe with the marker on slot 4.
		GameConstants.saveMySelectedTeam("Europe", 4);
		GameConstants.updateCoins(120);
		
		RegionTeamSelectionMenuListener menu = open<RegionTeamSelectionMenuListener>();
		
		Assert.Equal("Europe", GameConstants.selectedContinent);
		Assert.Equal("GER", sprite(menu.regions[0]));
		// The flag must be on the sprite and on the button's normal sprite alike.
		Assert.Equal("GER", menu.regions[0].GetComponent<UIButton>().normalSprite);
		Assert.Equal("SWE", text(menu.regions[11]));
		Assert.True(menu.current.activeSelf);
		Assert.Equal(menu.regions[4].transform, menu.current.transform.parent);
		Assert.Equal("120", text(find("Header")));
	}
	
	[Fact]
	public void selectingAContinentRefillsTheSlots()
	{
		RegionTeamSelectionMenuListener menu = open<RegionTeamSelectionMenuListener>();
		
		click("SelectContinent Asia");
		
		Assert.Equal("JPN", sprite(menu.regions[0]));
		Assert.Equal("SYR", text(menu.regions[11]));
		Assert.False(menu.current.activeSelf);
		Assert.Equal("Asia", menu.currentContinentIndicator.transform.parent.gameObject.name);
	}
	
	[Fact]
	public void selectingACountrySavesItAsMyTeamAndMovesTheMarker()
	{
		RegionTeamSelectionMenuListener menu = open<RegionTeamSelectionMenuListener>();
		
		// "SelectCountry 3" saves team 2 and puts the marker on regions[2], so the command counts
		// from one while the saved index and the slot count from zero.
		click("SelectContinent Africa", "SelectCountry 3", "wait 0.1");
		
		Assert.Equal("Africa", PlayerPrefs.GetString("MyRegion"));
		Assert.Equal(2, PlayerPrefs.GetInt("MyTeam"));
		Assert.Equal("CMR", ControllerScript.team1Name);
		Assert.Equal(menu.regions[2].transform, menu.current.transform.parent);
	}
	
	[Theory]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void backOpensTheLineupOnlyOnceTheTutorialIsDone(bool tutorialDone, bool lineup)
	{
		// Unlocking the "Tutorial" item marks the tutorial as done. Without it, back opens no
		// lineup but still closes the menu.
		if(tutorialDone)
		{
			GameConstants.unlockItem("Tutorial");
		}
		RegionTeamSelectionMenuListener menu = open<RegionTeamSelectionMenuListener>();
		
		click("backButtonClicked");
		
		// find returns null when no object of that name exists, so this comparison tells whether
		// the lineup menu was opened.
		Assert.Equal(lineup, find("Menus/PlayerLineUpMenu(Clone)") != null);
		Assert.False(menu.gameObject);
	}
}
