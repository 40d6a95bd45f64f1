/*
 * Checks the round-up menu shown at half time and after the match. It fills its labels from the
 * static game stats, hides the HUD and switches the sounds. It picks its title and ad state from
 * the game time and the game-over flag, and its continue button leads either to the second half or
 * to the lineup. openAfter sets the time and the flag before opening, so the menu sees them when
 * it opens.
 */
using UnityEngine;
using Xunit;

public class RoundUpMenuListenerTests : MenuTest {
	
	/// <summary>
	/// The sentences the status label shows on game over, one for a loss and one for a win.
	/// </summary>
	private const string loss = "You lost. All of your players got injured, you are unable to continue the match";
	private const string win = "You win. The opposing players are all injured and unable to continue the match";
	
	private RoundUpMenuListener openAfter(float gameTime, bool gameOver)
	{
		CoreGame.gameTime = gameTime;
		// gameOver lives on the CoreGame component of the scene's MainCamera, which is found by
		// name.
		find("MainCamera").GetComponent<CoreGame>().gameOver = gameOver;
		return open<RoundUpMenuListener>();
	}
	
	[Fact]
	public void opensWithBothTeamsStatsNamesAndFlagsTheHudHiddenAndTheSounds()
	{
		GameStatsScript.ownTeamGoals = 2;
		GameStatsScript.otherTeamPasses = 7;
		ControllerScript.team2 = 3;
		// The background sound is started first, so the test can see the menu stop it.
		SoundEffectManager.instance.playMatchBackgroundSound();
		
		RoundUpMenuListener menu = openAfter(40, false);
		
		Assert.Equal("2", menu.totalGoals.text);
		Assert.Equal("7", menu.oTotalPass.text);
		// ARG is the player's own team here, from MenuTest's starting choices with no team saved.
		// team2 3 gives COL.
		Assert.Equal("ARG", menu.ownTeamLabel.text);
		Assert.Equal("COL", menu.otherTeamLabel.text);
		Assert.Equal("COL", menu.team2Flag.spriteName);
		Assert.False(find("HUD").activeSelf);
		Assert.False(SoundEffectManager.instance.matchBackgroundSound.isPlaying);
		Assert.True(SoundEffectManager.instance.whistleSound.isPlaying);
		Assert.True(SoundEffectManager.instance.roundUpSound.isPlaying);
	}
	
	[Fact]
	public void withTheSoundOffTheRoundUpIsSilent()
	{
		ControllerScript.toggleSoundOnOff(false);
		
		openAfter(40, false);
		
		Assert.False(SoundEffectManager.instance.whistleSound.isPlaying);
		Assert.False(SoundEffectManager.instance.roundUpSound.isPlaying);
	}
	
	/// <summary>
	/// Without game over, 69 gives half time and 70 gives the summary. Game over wins even at 40.
	/// Half time and game over share OnHalfSummaryMenu; only the summary sets OnGameOver.
	/// </summary>
	[Theory]
	[InlineData(69, false, "Half Time", AdConstants.States.OnHalfSummaryMenu)]
	[InlineData(40, true, "Game Over", AdConstants.States.OnHalfSummaryMenu)]
	[InlineData(70, false, "Summary", AdConstants.States.OnGameOver)]
	public void choosesHalfTimeGameOverOrSummaryWithItsAdState(float gameTime, bool gameOver, string title, AdConstants.States adState)
	{
		RoundUpMenuListener menu = openAfter(gameTime, gameOver);
		
		Assert.Equal(title, menu.currentRoundLabel.text);
		Assert.Equal(adState, AdConstants.currentState);
	}
	
	[Theory]
	[InlineData(3, 2, loss)]
	[InlineData(2, 2, win)]
	public void gameOverSaysLostOnlyWithMoreOwnInjuries(int ownDeaths, int opponentDeaths, string sentence)
	{
		GameStatsScript.totalOwnPlayerDeaths = ownDeaths;
		GameStatsScript.totalOpponentDeaths = opponentDeaths;
		
		RoundUpMenuListener menu = openAfter(90, true);
		
		Assert.Equal(sentence, menu.status.text);
	}
	
	[Fact]
	public void continueAtHalfTimeStartsTheSecondHalf()
	{
		RoundUpMenuListener menu = openAfter(40, false);
		
		click("continueButtonClicked");
		
		// From a game time of 40, continuing at half time sets isHalfTime, moves the clock to 45,
		// shows the HUD again and restarts the background sound.
		Assert.True(find("MainCamera").GetComponent<CoreGame>().isHalfTime);
		Assert.Equal(45, CoreGame.gameTime);
		Assert.True(find("HUD").activeSelf);
		Assert.True(SoundEffectManager.instance.matchBackgroundSound.isPlaying);
		Assert.False(menu.gameObject);
	}
	
	[Theory]
	[InlineData(2, false)]
	[InlineData(3, true)]
	public void continueAfterTheMatchOpensTheLineupAndAfterThreeWinsTheRating(int won, bool rating)
	{
		// With 3 saved wins, the rating dialog opens beside the lineup; with 2 it does not. The
		// HUD stays hidden after the match.
		PlayerPrefs.SetInt("MatchesWon", won);
		RoundUpMenuListener menu = openAfter(90, false);
		
		click("continueButtonClicked");
		
		Assert.NotNull(find("Menus/PlayerLineUpMenu(Clone)"));
		Assert.Equal(rating, find("SubMenus/RateUsDialog(Clone)") != null);
		Assert.False(find("HUD").activeSelf);
		Assert.False(menu.gameObject);
	}
}
