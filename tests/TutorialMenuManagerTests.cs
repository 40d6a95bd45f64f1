/*
 * Checks the tutorial's steps. Each step shows its instruction and waits for its own move, and any
 * other move leaves the instruction unchanged. After the right move and a wait, the next step
 * starts. At the end the close button appears, and a last wait hides the instruction panel. Close
 * and settings lead out to the main menu and the settings menu.
 */
using UnityEngine;
using Xunit;

public class TutorialMenuManagerTests : MenuTest {
	
	[Fact]
	public void walksThroughTheStepsIgnoringMovesOutOfTurn()
	{
		TutorialMenuManager menu = open<TutorialMenuManager>();
		// Nothing shows at first: the jab button is hidden until the first 6-second wait shows the
		// first instruction and the left action button.
		Assert.False(menu.leftJabButton.activeSelf);
		
		click("wait 6");
		Assert.Equal("Tap to perform a jab!", menu.instructionLabel.text);
		Assert.True(menu.leftActionButton.activeSelf);
		click("jabPerformed");
		Assert.Equal("Great!!!", menu.instructionLabel.text);
		click("wait 3");
		Assert.Equal("Tap to perform a cross!", menu.instructionLabel.text);
		// A right uppercut out of turn is ignored. The jab and cross at the later steps are
		// ignored the same way.
		click("upperCutRightPerformed");
		Assert.Equal("Tap to perform a cross!", menu.instructionLabel.text);
		click("crossPerformed", "wait 3");
		Assert.Equal("Swipe to perform a left uppercut!", menu.instructionLabel.text);
		click("jabPerformed");
		Assert.Equal("Swipe to perform a left uppercut!", menu.instructionLabel.text);
		click("upperCutLeftPerformed", "wait 3");
		Assert.Equal("Swipe to perform a right uppercut!", menu.instructionLabel.text);
		click("crossPerformed");
		Assert.Equal("Swipe to perform a right uppercut!", menu.instructionLabel.text);
		click("upperCutRightPerformed", "wait 3");
		Assert.Equal("That's it for now!!!", menu.instructionLabel.text);
		// At the last step a jab followed by a wait is enough to move on to the practise message.
		click("jabPerformed", "wait 3");
		Assert.Equal("Practise to get your hands on it", menu.instructionLabel.text);
		Assert.True(menu.closeButton.activeSelf);
		// Six more seconds hide the panel that holds the instruction label.
		click("wait 6");
		Assert.False(menu.instructionLabel.transform.parent.gameObject.activeSelf);
	}
	
	[Fact]
	public void closeMarksTheTutorialDoneAndLoadsTheMainMenu()
	{
		TutorialMenuManager menu = open<TutorialMenuManager>();
		
		// Close marks the game as no longer played for the first time, loads MainMenu and destroys
		// the menu.
		click("closeButtonCliced");
		
		Assert.False(ControllerScript.isPlayingFirstTime());
		Assert.Equal("MainMenu", Engine.loadedScene);
		Assert.False(menu.gameObject);
	}
	
	[Fact]
	public void theSettingsButtonOpensTheSettingsMenu()
	{
		open<TutorialMenuManager>();
		
		click("settingButtonCliced");
		
		Assert.NotNull(find("SubMenus/SettingsMenu(Clone)"));
	}
}
