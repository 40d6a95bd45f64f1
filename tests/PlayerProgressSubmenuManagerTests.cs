/*
 * Checks that the progress submenu turns the saved won and played counts into a win percentage
 * label and a star sprite.
 */
using UnityEngine;
using Xunit;

public class PlayerProgressSubmenuManagerTests : MenuTest {
	
	[Theory]
	[InlineData(0, 0, "0%", "0_star")]
	[InlineData(2, 7, "28%", "0_star")]
	[InlineData(30, 100, "30%", "1_star")]
	[InlineData(1, 2, "50%", "2_star")]
	[InlineData(9, 10, "90%", "3_star")]
	public void showsTheWinPercentageAndItsStarsFromTheSavedRecord(int won, int played, string percentage, string stars)
	{
		// The counts are saved before the menu opens. The row 2 of 7 is 28.57 percent but expects
		// "28%", so the figure is cut down, not rounded. The row 0 of 0 expects "0%".
		PlayerPrefs.SetInt("MatchesWon", won);
		PlayerPrefs.SetInt("MatchesPlayed", played);
		
		PlayerProgressSubmenuManager menu = open<PlayerProgressSubmenuManager>();
		
		Assert.Equal(percentage, menu.winPercentageLabel.text);
		Assert.Equal(stars, menu.starsSprite.spriteName);
	}
}
