/*
 * Checks the settings menu: the flag and sound button on open, the remove-ads button, stepping
 * through the languages, the saved language index, the sound toggle, and the buttons that open
 * other menus, outside pages, the tutorial and more games. Some tests open one button object by
 * name, whose own SettingsMenuListener handles its OnClick.
 */
using UnityEngine;
using Xunit;

public class SettingsMenuListenerTests : MenuTest {
	
	[Fact]
	public void opensWithMyFlagAndTheSavedSoundSetting()
	{
		// Asia team 1 gives the KOR flag. Turning the sound off before opening makes the button
		// show Btn_OFF.
		GameConstants.saveMySelectedTeam("Asia", 1);
		ControllerScript.toggleSoundOnOff(false);
		
		SettingsMenuListener menu = open<SettingsMenuListener>();
		
		Assert.Equal("KOR", menu.flag.spriteName);
		Assert.Equal("Btn_OFF", sprite(menu.soundButton));
		Assert.Equal("Btn_OFF", menu.soundButton.GetComponent<UIButton>().normalSprite);
	}
	
	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void theRemoveAdsButtonGoesOnceAdsAreRemoved(bool paid, bool stays)
	{
		if(paid)
		{
			// the store is not here: the test records the purchase itself
			PlayerPrefs.SetInt("AdsRemoved", 1);
		}
		// With AdsRemoved at 1, the RemoveAds object is destroyed on open. The bool cast of the
		// GameObject tells whether it still exists.
		SettingsMenuListener menu = open<SettingsMenuListener>("RemoveAds");
		
		Assert.Equal(stays, (bool)menu.gameObject);
	}
	
	[Fact]
	public void languageGoesUpAndDownOverThreeLanguagesTranslatingTheLabels()
	{
		// The tutorial is opened first and given its 6-second wait, so its instruction label shows
		// the jab step. Each language change then retranslates that label.
		TutorialMenuManager tutorial = open<TutorialMenuManager>();
		click("wait 6");
		open<SettingsMenuListener>();
		
		// From English, up gives French, two more ups wrap back to English, and down gives
		// Spanish, so the three languages form a ring.
		click("langUp");
		Assert.Equal("Touchez pour faire un jab !", tutorial.instructionLabel.text);
		click("langUp", "langUp");
		Assert.Equal("English", Localization.language);
		click("langDown");
		Assert.Equal("¡Toca para hacer un jab!", tutorial.instructionLabel.text);
	}
	
	[Fact]
	public void theLanguageIndexIsSavedOnCloseAndRestoredOnOpen()
	{
		SettingsMenuListener menu = open<SettingsMenuListener>();
		
		// Down from English saves index 2 when the menu closes. Reopening reads it back, and up
		// from it wraps to English. English, French and Spanish therefore sit at 0, 1 and 2.
		click("langDown", "closeButtonClicked");
		Assert.Equal(2, GameConstants.loadMyLanguage());
		Assert.False(menu.gameObject);
		
		open<SettingsMenuListener>();
		click("langUp");
		Assert.Equal("English", Localization.language);
	}
	
	[Fact]
	public void soundGoesOffAndOnAndIsSaved()
	{
		SettingsMenuListener menu = open<SettingsMenuListener>();
		
		click("gameSoundOnOff");
		Assert.Equal("Btn_OFF", sprite(menu.soundButton));
		Assert.False(ControllerScript.isSoundOn());
		click("gameSoundOnOff");
		Assert.Equal("Btn_ON", menu.soundButton.GetComponent<UIButton>().normalSprite);
		Assert.True(ControllerScript.isSoundOn());
	}
	
	[Fact]
	public void theMusicButtonsClickTogglesItselfAndTheSound()
	{
		SettingsMenuListener button = open<SettingsMenuListener>("MusicButton");
		
		// After two clicks, the button's sprite, its normal sprite and the sound are all off.
		click("OnClick", "OnClick");
		
		Assert.Equal("Btn_OFF", sprite(button.gameObject));
		Assert.Equal("Btn_OFF", button.GetComponent<UIButton>().normalSprite);
		Assert.False(ControllerScript.isSoundOn());
	}
	
	[Fact]
	public void teamSelectionOpensThatMenuAndCloses()
	{
		SettingsMenuListener menu = open<SettingsMenuListener>();
		
		click("teamSelectionButtonClicked");
		
		Assert.NotNull(find("Menus/RegionTeamSelectionMenu(Clone)"));
		Assert.False(menu.gameObject);
	}
	
	[Theory]
	[InlineData("FacebookButton", "OpenURL https://www.facebook.com/")]
	[InlineData("RateUsButton", "OpenURL https://play.google.com/")]
	public void facebookAndRateOpenTheirAddresses(string button, string opened)
	{
		// MenuTest sends Console output to a StringWriter. Opening a page writes an OpenURL line
		// there, which the row checks by its address prefix.
		open<SettingsMenuListener>(button);
		
		click("OnClick");
		
		Assert.Contains(opened, output.ToString());
	}
	
	[Fact]
	public void facebookShareToggles()
	{
		SettingsMenuListener button = open<SettingsMenuListener>("FacebookShareButton");
		
		// The share button starts off: the first click shows Btn_ON and the second shows Btn_OFF
		// again.
		click("OnClick");
		Assert.Equal("Btn_ON", sprite(button.gameObject));
		click("OnClick");
		Assert.Equal("Btn_OFF", sprite(button.gameObject));
	}
	
	[Fact]
	public void showTutorialAsksFirstThenConfirmLoadsTheTutorial()
	{
		open<SettingsMenuListener>();
		
		// The first press only opens the alert, and no scene is loaded yet. Confirming then loads
		// the Tutorial scene and destroys the dialog.
		click("showTutorialButton");
		AlertDialogManager dialog = find("SubMenus/AlertDialog(Clone)").GetComponent<AlertDialogManager>();
		Assert.Equal("need more training? tap ok to continue !!!", dialog.descriptionLabel.text);
		Assert.Null(Engine.loadedScene);
		
		click("confirmButtonClicked");
		Assert.Equal("Tutorial", Engine.loadedScene);
		Assert.False(dialog.gameObject);
	}
	
	[Fact]
	public void moreGamesAsksTheAdServiceForMoreGames()
	{
		open<SettingsMenuListener>();
		
		// The only effect checked is the ad state moving to OnMoreGames.
		click("moreGamesButtonClicked");
		
		Assert.Equal(AdConstants.States.OnMoreGames, AdConstants.currentState);
	}
}
