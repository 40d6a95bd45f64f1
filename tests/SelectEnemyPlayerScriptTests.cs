/*
 * Checks the versus menu in each game mode. It covers the opponent's name, flag, rank and skills
 * on open, and how the opponent and time buttons wrap at both ends. It also covers buying an
 * opponent with coins, starting a match and where back leads. openIn sets GameConstants.mode
 * before opening, so the menu opens in that mode. Unless a test sets them, MenuTest's starting
 * choices apply: team2 1, no coins and no saved record.
 */
using UnityEngine;
using Xunit;

public class SelectEnemyPlayerScriptTests : MenuTest {
	
	private SelectEnemyPlayerScript openIn(GameConstants.GameMode mode)
	{
		GameConstants.mode = mode;
		return open<SelectEnemyPlayerScript>();
	}
	
	[Theory]
	[InlineData(GameConstants.GameMode.QUICK_MATCH, "MEX", "MEX", "4")]
	[InlineData(GameConstants.GameMode.SUDDEN_DEATH, "MEX", "MEX", "4")]
	[InlineData(GameConstants.GameMode.WORLDCUP, "MEX", null, "4")]
	[InlineData(GameConstants.GameMode.LEAGUE, "MEX", "MEX", "4")]
	public void opensOnTheOpponentOfEachGameMode(GameConstants.GameMode mode, string name, string flag, string rank)
	{
		// With team2 4, every row expects MEX and rank 4, and team2 left unchanged. The world cup
		// row passes a null flag, so its flag is not checked.
		ControllerScript.team2 = 4;
		
		SelectEnemyPlayerScript menu = openIn(mode);
		
		Assert.Equal(name, menu.team2Name.text);
		Assert.Equal(rank, menu.RankLabel.text);
		Assert.Equal(4, ControllerScript.team2);
		if(flag != null)
		{
			Assert.Equal(flag, menu.team2Flag.spriteName);
		}
	}
	
	[Fact]
	public void opensOnAMapLevelWithMyTeamSkillsTimeAndUniforms()
	{
		// Map level 14 with team2 14 opens on URU at rank 9. A record of 3 wins in 4 games shows
		// 75 percent own skills, and time factor 4 shows as "4".
		GameConstants.MapLevelNo = 14;
		ControllerScript.team2 = 14;
		PlayerPrefs.SetInt("MatchesWon", 3);
		PlayerPrefs.SetInt("MatchesPlayed", 4);
		ControllerScript.setGamePlayTimeFactor(4);
		
		SelectEnemyPlayerScript menu = openIn(GameConstants.GameMode.MAP);
		
		Assert.Equal("URU", menu.team2Name.text);
		Assert.Equal("URU", menu.team2Flag.spriteName);
		Assert.Equal("9", menu.RankLabel.text);
		Assert.Equal("ARG", menu.team1Name.text);
		Assert.Equal("75%", menu.ownSkillsLabel.text);
		Assert.Equal("40%", menu.opponentSkillsLabel.text);
		// With this record the pointer stays hidden, while the empty record in the next test shows
		// it.
		Assert.False(menu.pointer.activeSelf);
		Assert.Equal("4", menu.timeLabel.text);
		Assert.Equal("Textures/Leagues/Shirts/Shirt_1", menu.playerShirt.mainTexture.name);
		Assert.Equal("Textures/Leagues/Shirts/Shirt_2", menu.opponentPlayerShirt.mainTexture.name);
	}
	
	[Fact]
	public void aWeakRecordPointsAtTheSubstitutionsUntilTheyAreOpened()
	{
		// With no saved matches, the pointer shows and the next button is hidden.
		SelectEnemyPlayerScript menu = openIn(GameConstants.GameMode.QUICK_MATCH);
		Assert.True(menu.pointer.activeSelf);
		Assert.False(menu.nextButton.activeSelf);
		
		// Opening the substitutions, coming back through enableMenu and then pressing down hides
		// the pointer and shows the next button.
		click("openPlayerSubstitutionMenu", "enableMenu", "buttonDownClicked");
		
		Assert.False(menu.pointer.activeSelf);
		Assert.True(menu.nextButton.activeSelf);
	}
	
	[Fact]
	public void quickMatchOpponentsGoUpAndDownWithTheirPriceAndWrapAtBothEnds()
	{
		// Starting from BRA at team2 1, up wraps to ECU at the far end and down returns to BRA.
		// team2 ends back at 1, and the price label follows each press.
		SelectEnemyPlayerScript menu = openIn(GameConstants.GameMode.QUICK_MATCH);
		
		Assert.Equal("BRA", menu.team2Name.text);
		click("buttonUpClicked");
		Assert.Equal("ECU", menu.team2Name.text);
		Assert.Equal("100", menu.playerPriceLabel.text);
		click("buttonDownClicked");
		Assert.Equal("BRA", menu.team2Name.text);
		Assert.Equal("800", menu.playerPriceLabel.text);
		Assert.Equal(1, ControllerScript.team2);
	}
	
	[Fact]
	public void matchTimeGoesUpAndDownWrappingAtBothEndsAndIsSaved()
	{
		// From 5, up gives 6, up again wraps to 1, and down wraps back to 6. So the range runs
		// from 1 to 6, and the saved factor follows the last press.
		ControllerScript.setGamePlayTimeFactor(5);
		SelectEnemyPlayerScript menu = openIn(GameConstants.GameMode.QUICK_MATCH);
		
		click("increaseTime");
		Assert.Equal("6", menu.timeLabel.text);
		click("increaseTime");
		Assert.Equal("1", menu.timeLabel.text);
		click("decreaseTime");
		Assert.Equal("6", menu.timeLabel.text);
		Assert.Equal(6, ControllerScript.getGamePlayTimeFactor());
	}
	
	[Fact]
	public void buyingAnOpponentPaysItsPriceAndUnlocksIt()
	{
		// One press down reaches opponent 2, and 700 coins cover it exactly. The stored coins and
		// the header both drop to 0, the item is unlocked, and no insufficient-coins dialog opens.
		GameConstants.updateCoins(700);
		openIn(GameConstants.GameMode.QUICK_MATCH);
		
		click("buttonDownClicked", "buyButtonClicked");
		
		Assert.Equal(0, GameConstants.getCoins());
		Assert.Equal("0", text(find("Header")));
		Assert.True(GameConstants.isItemUnlocked("Opponent_2"));
		Assert.Null(find("SubMenus/InsufficientAmoutDialog(Clone)"));
	}
	
	[Fact]
	public void tooFewCoinsOpenTheInsufficientCoinsDialog()
	{
		// One coin short: the dialog shows 1 coin needed, and the coins and the lock stay as they
		// were.
		GameConstants.updateCoins(699);
		openIn(GameConstants.GameMode.QUICK_MATCH);
		
		click("buttonDownClicked", "buyButtonClicked");
		
		InsufficientAmountDialogListener dialog = find("SubMenus/InsufficientAmoutDialog(Clone)").GetComponent<InsufficientAmountDialogListener>();
		Assert.Equal("1", dialog.neededCoinsLabel.text);
		Assert.True(dialog.closeButton.activeSelf);
		Assert.Equal(699, GameConstants.getCoins());
		Assert.False(GameConstants.isItemUnlocked("Opponent_2"));
	}
	
	[Fact]
	public void startMatchPlaysTheChosenOpponent()
	{
		SelectEnemyPlayerScript menu = openIn(GameConstants.GameMode.QUICK_MATCH);
		
		// Two presses down from team2 1 reach 3. Start then sets the OnPlaying ad state, loads
		// GamePlay and destroys the menu.
		click("buttonDownClicked", "buttonDownClicked", "startMatchButtonClicked");
		
		Assert.Equal(3, ControllerScript.team2);
		Assert.Equal(AdConstants.States.OnPlaying, AdConstants.currentState);
		Assert.Equal("GamePlay", Engine.loadedScene);
		Assert.False(menu.gameObject);
	}
	
	[Theory]
	[InlineData(GameConstants.GameMode.DAILY_CHALLENGE, "Menus/WorldMapMenu")]
	[InlineData(GameConstants.GameMode.SUDDEN_DEATH, "Menus/SuddenDeathTournament")]
	[InlineData(GameConstants.GameMode.LEAGUE, "Menus/LeaguaeLevelsMenu")]
	[InlineData(GameConstants.GameMode.WORLDCUP, "Menus/wcGroupStage")]
	[InlineData(GameConstants.GameMode.MAP, "Menus/WorldMapMenu")]
	public void backReturnsToTheGameModesMenu(GameConstants.GameMode mode, string previous)
	{
		// The menu it returns to is found by its prefab path plus "(Clone)", the name an
		// instantiated copy carries. Daily challenge and map both return to the world map.
		SelectEnemyPlayerScript menu = openIn(mode);
		
		click("backButtonClicked");
		
		Assert.NotNull(find(previous + "(Clone)"));
		Assert.False(menu.gameObject);
	}
	
	[Fact]
	public void theSubstitutionMenuHidesTheVersusMenuUntilEnableMenu()
	{
		SelectEnemyPlayerScript menu = openIn(GameConstants.GameMode.QUICK_MATCH);
		
		// The substitution menu opens while the versus menu is only deactivated, not destroyed, so
		// enableMenu can show it again.
		click("openPlayerSubstitutionMenu");
		Assert.NotNull(find("Menus/PlayerLineUpMenu(Clone)"));
		Assert.False(menu.gameObject.activeSelf);
		
		click("enableMenu");
		Assert.True(menu.gameObject.activeSelf);
	}
}
