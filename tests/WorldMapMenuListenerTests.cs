/*
 * Checks the world map. It covers the continent locks and pointer on open, and how an unlocked
 * continent lists its twelve teams with their locks, team pointer and watch-video button. It also
 * covers the alert for a locked continent, picking an unlocked or a locked country, back, and the
 * rewarded video request. Unlocks are saved as PlayerPrefs items before the map opens, and it
 * shows them on open.
 */
using UnityEngine;
using Xunit;

public class WorldMapMenuListenerTests : MenuTest {
	
	[Fact]
	public void opensWithAmericaUnlockedAndTheOtherContinentsLocked()
	{
		WorldMapMenuListener menu = open<WorldMapMenuListener>();
		
		// With nothing saved, opening the map unlocks America_1. America's lock is hidden and its
		// sprite enabled, while the other continents stay locked with their sprites disabled.
		Assert.True(GameConstants.isItemUnlocked("America_1"));
		Assert.False(menu.continentLocks[0].activeSelf);
		Assert.True(menu.continentLocks[0].transform.parent.GetComponent<UISprite>().enabled);
		Assert.True(menu.continentLocks[1].activeSelf);
		Assert.False(menu.continentLocks[4].transform.parent.GetComponent<UISprite>().enabled);
		Assert.Equal("(-76, 283, 0)", menu.pointer.transform.localPosition.ToString());
		Assert.False(menu.countryList.activeSelf);
	}
	
	[Fact]
	public void thePointerStopsAtTheLastUnlockedContinent()
	{
		// Unlocking Europe hides lock 4 and moves the pointer from America's spot to the last
		// unlocked continent.
		GameConstants.unlockItem("Europe");
		
		WorldMapMenuListener menu = open<WorldMapMenuListener>();
		
		Assert.False(menu.continentLocks[4].activeSelf);
		Assert.Equal("(380, 335, 0)", menu.pointer.transform.localPosition.ToString());
	}
	
	[Theory]
	[InlineData("SelectContinent")]
	[InlineData("SelectContinentAgain")]
	public void anUnlockedContinentShowsItsTeamsWithTheirLocks(string select)
	{
		GameConstants.unlockItem("Africa");
		GameConstants.unlockItem("Africa_1");
		GameConstants.unlockItem("Africa_2");
		WorldMapMenuListener menu = open<WorldMapMenuListener>();
		// The slots are placed by hand so the test can check where the pointer and the video
		// button land. The pointer's expected (-60, 5, 0) keeps the lock's y of 5, and the video
		// button sits at the origin of its slot.
		menu.teamLocks[1].transform.parent.localPosition = new Vector3(200, -100, 0);
		menu.teamLocks[1].transform.localPosition = new Vector3(10, 5, 0);
		menu.teamLocks[2].transform.parent.localPosition = new Vector3(300, -100, 0);
		
		// SelectContinent and SelectContinentAgain must give the same result.
		click(select + " Africa");
		
		Assert.False(menu.continentParent.activeSelf);
		Assert.True(menu.countryList.activeSelf);
		Assert.Equal("NGA", sprite(menu.regionTeams[0]));
		Assert.Equal("BFA", text(menu.regionTeams[11]));
		Assert.False(menu.teamLocks[1].activeSelf);
		Assert.True(menu.teamLocks[2].activeSelf);
		// With Africa_1 and Africa_2 unlocked, lastCountryUnlocked is 2: teamLocks[1] is hidden
		// and teamLocks[2] shown, so lock i belongs to country i + 1. The pointer goes to the last
		// unlocked slot and the video button to the next locked one.
		Assert.Equal(2, GameConstants.lastCountryUnlocked);
		Assert.Equal(menu.teamLocks[1].transform.parent, menu.teamPointer.transform.parent);
		Assert.Equal(menu.teamLocks[2].transform.parent, menu.watchVideoButtonSprite.transform.parent);
		Assert.Equal(new Vector3(-60, 5, 0), menu.teamPointer.transform.localPosition);
		Assert.Equal(new Vector3(0, 0, 0), menu.watchVideoButtonSprite.transform.localPosition);
		Assert.True(menu.watchVideoButtonSprite.activeSelf);
	}
	
	[Fact]
	public void theWatchVideoButtonGoesOnceAllTeamsAreUnlocked()
	{
		// Together with America_1, which opening unlocks, this unlocks all twelve teams. No locked
		// slot is left, so the video button is hidden.
		for(int i = 2; i <= 12; i++)
		{
			GameConstants.unlockItem("America_" + i);
		}
		WorldMapMenuListener menu = open<WorldMapMenuListener>();
		
		click("SelectContinent America");
		
		Assert.False(menu.watchVideoButtonSprite.activeSelf);
		Assert.Equal(12, GameConstants.lastCountryUnlocked);
	}
	
	[Fact]
	public void aLockedContinentOpensTheAlertDialog()
	{
		WorldMapMenuListener menu = open<WorldMapMenuListener>();
		
		// A locked continent opens the alert and leaves the continent view in place.
		click("SelectContinent Asia");
		
		Assert.True(menu.continentParent.activeSelf);
		AlertDialogManager dialog = find("SubMenus/AlertDialog(Clone)").GetComponent<AlertDialogManager>();
		Assert.Equal("win against all the team of current region to unlock me.", dialog.descriptionLabel.text);
	}
	
	[Fact]
	public void anUnlockedCountrySetsTheOpponentAndOpensTheVersusMenu()
	{
		WorldMapMenuListener menu = open<WorldMapMenuListener>();
		
		// Country 1 is unlocked: picking it writes two analytics lines to the captured output,
		// sets team2 to 1, opens the versus menu and destroys the map.
		click("SelectContinent America", "SelectCountry 1");
		
		Assert.Contains("Analytics Continent [Continent_, America]", output.ToString());
		Assert.Contains("Analytics LevelNumber [level, 1]", output.ToString());
		Assert.Equal(1, ControllerScript.team2);
		Assert.NotNull(find("SubMenus/VersusMenu3d(Clone)"));
		Assert.False(menu.gameObject);
	}
	
	[Fact]
	public void aLockedCountryOpensTheInsufficientCoinsDialog()
	{
		WorldMapMenuListener menu = open<WorldMapMenuListener>();
		
		// Country 2 is still locked: the insufficient-coins dialog shows 50 coins needed, the
		// video button is hidden and no versus menu opens.
		click("SelectContinent America", "SelectCountry 2");
		
		InsufficientAmountDialogListener dialog = find("SubMenus/InsufficientAmoutDialog(Clone)").GetComponent<InsufficientAmountDialogListener>();
		Assert.Equal("defeat the current team first to play against me.", dialog.descriptionLabel.text);
		Assert.Equal("50", dialog.neededCoinsLabel.text);
		Assert.False(menu.watchVideoButtonSprite.activeSelf);
		Assert.Null(find("SubMenus/VersusMenu3d(Clone)"));
	}
	
	[Fact]
	public void backGoesFromTeamsToContinentsThenToTheMainMenu()
	{
		WorldMapMenuListener menu = open<WorldMapMenuListener>();
		
		// The first back returns from the team list to the continents and hides the team slots; a
		// second back opens the main menu.
		click("SelectContinent America", "backButtonClicked");
		Assert.True(menu.continentParent.activeSelf);
		Assert.False(menu.countryList.activeSelf);
		Assert.False(menu.regionTeams[0].activeSelf);
		
		click("backButtonClicked");
		Assert.NotNull(find("Menus/MainMenu(Clone)"));
		Assert.False(menu.gameObject);
	}
	
	[Fact]
	public void watchVideoAsksTheAdServiceForARewardedVideo()
	{
		open<WorldMapMenuListener>();
		
		// The video request sets the ad state to OnRewarded and the reward state to Insufficient.
		click("watchVideoButton");
		
		Assert.Equal(AdConstants.States.OnRewarded, AdConstants.currentState);
		Assert.Equal(GameConstants.AdRewardStates.Insufficient, GameConstants.rewardCurrentState);
	}
}
