/*
 * Settings panel script whose OnClick also serves several individual buttons that carry it. Awake
 * pops the panel in and shows the player's team flag. Start loads the saved language index and the
 * sound state. The language arrows change only the in-memory index and Localization.language; the
 * index is written back by close or by team selection.
 */
using UnityEngine;

public class SettingsMenuListener : MonoBehaviour {
	public UILabel languageLabel;
	public UnityEngine.GameObject settingBody;
	public UnityEngine.GameObject soundButton;
	
	private UnityEngine.GameObject musicTitle;
	
	public UISprite flag;
	
	/// <summary>
	/// Index into GameConstants.lang for the language being shown.
	/// </summary>
	private int languageIndex;
	
	/// <summary>
	/// languageIndex wraps at both ends of GameConstants.lang: with three languages, up from 2 goes
	/// to 0 and down from 0 goes to 2.
	/// </summary>
	public void langUp()
	{
		if(languageIndex < GameConstants.lang.Length - 1)
		{
			languageIndex ++;
			
			Localization.language = GameConstants.lang[languageIndex];
		}
		else
		{
			languageIndex = 0;
			Localization.language = GameConstants.lang[languageIndex];
		}
	}
	
	public void langDown()
	{
		if(languageIndex > 0)
		{
			languageIndex--;
			Localization.language = GameConstants.lang[languageIndex];
		}
		else
		{
			languageIndex = GameConstants.lang.Length - 1;
			Localization.language = GameConstants.lang[languageIndex];
		}
	}
	
	void Awake()
	{
		// Scaling from zero grows the panel in over 0.6 seconds regardless of Time.timeScale.
		iTween.ScaleFrom(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
		GameConstants.loadMySelectedTeam();
		flag.spriteName = ControllerScript.team1Name;
	}
	// Use this for initialization
	void Start () {
		// Loaded in Start, so the first arrow press steps from the saved language.
		languageIndex = GameConstants.loadMyLanguage();
		
		if(ControllerScript.isSoundOn())
		{
			// Both spriteName and normalSprite are set, so the UIButton returns to this look after
			// hover or press.
			soundButton.GetComponent<UISprite>().spriteName = "Btn_ON";
        	soundButton.GetComponent<UIButton>().normalSprite = "Btn_ON";
		}
		else
		{
			soundButton.GetComponent<UISprite>().spriteName = "Btn_OFF";
        	soundButton.GetComponent<UIButton>().normalSprite = "Btn_OFF";
		}
		
		musicTitle = GameObject.FindGameObjectWithTag("music");
		
		// The same script on the RemoveAds button destroys that button when ads are no longer to
		// be shown.
		if(gameObject.name.Equals("RemoveAds") && !GameConstants.shouldDisplayAds())
		{
			Destroy(gameObject);
		}
	}
	
	public void gameSoundOnOff()
	{
		// The current sprite name is the toggle state: "Btn_ON" switches off, and any other name
		// switches on.
		if(soundButton.GetComponent<UISprite>().spriteName == "Btn_ON")
		{
			soundButton.GetComponent<UISprite>().spriteName = "Btn_OFF";
        	soundButton.GetComponent<UIButton>().normalSprite = "Btn_OFF";
			ControllerScript.toggleSoundOnOff(false);
		}
		else
		{
			soundButton.GetComponent<UISprite>().spriteName = "Btn_ON";
        	soundButton.GetComponent<UIButton>().normalSprite = "Btn_ON";
			ControllerScript.toggleSoundOnOff(true);
		}
	}

	void Update()
	{
		
	}
	
	public void closeButtonClicked()
	{
		// The language index is saved on either way out: close or team selection.
		GameConstants.saveMyLanguage(languageIndex);
		Destroy(transform.root.gameObject);
	}
	
	public void teamSelectionButtonClicked()
	{
		GameConstants.saveMyLanguage(languageIndex);
		Instantiate(Resources.Load("Menus/RegionTeamSelectionMenu"));
		Destroy(transform.root.gameObject);
	}
	
	void OnClick()
	{
		// The object's name selects the action, so a renamed button no longer matches any branch
		// and its click does nothing.
		if(gameObject.name.Equals("FacebookButton"))
		{
			Application.OpenURL(GameConstants.shareFacebook);
		}
		else if(gameObject.name.Equals("RateUsButton"))
		{
			Application.OpenURL(GameConstants.ratepopubUrl);
		}
		else if(gameObject.name.Equals("MusicButton"))
		{
			if(gameObject.GetComponent<UISprite>().spriteName == "Btn_ON")
			{
				gameObject.GetComponent<UISprite>().spriteName = "Btn_OFF";
				gameObject.GetComponent<UIButton>().normalSprite = "Btn_OFF";
				ControllerScript.toggleSoundOnOff(false);
			}
			else
			{
				gameObject.GetComponent<UISprite>().spriteName = "Btn_ON";
				gameObject.GetComponent<UIButton>().normalSprite = "Btn_ON";
				ControllerScript.toggleSoundOnOff(true);
			}
		}
		else if(gameObject.name.Equals("FacebookShareButton"))
		{
			// FacebookShareButton only swaps its sprite; no setting is stored.
			if(gameObject.GetComponent<UISprite>().spriteName == "Btn_ON")
			{
				gameObject.GetComponent<UISprite>().spriteName = "Btn_OFF";
			}
			else
			{
				gameObject.GetComponent<UISprite>().spriteName = "Btn_ON";
			}
		}
		else if(gameObject.name.Equals("RemoveAds"))
		{
		}
		else if(gameObject.name.Equals("RestorePurchases"))
		{
		}
		else if(gameObject.name.Equals("LeaderboardButton"))
		{
		}
		else if(gameObject.name.Equals("MoreGamesButton"))
		{
		}
	}
	
	public void showTutorialButton()
	{
		// Subscribes to the static event before the dialog exists. The handler removes itself only
		// when confirm fires.
		AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		AlertDialogManager.descriptionText = "need more training? tap ok to continue !!!";
		AlertDialogManager.enableCloseButton = true;
		AlertDialogManager.shouldShowCoinWidget = false;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
	}
	
	public void moreGamesButtonClicked()
	{
		// The ad state changes only when an object tagged UI exists.
		GameObject uiMan = GameObject.FindGameObjectWithTag("UI");
        if (uiMan != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
	}
	
	//event handler for alert dialog
	private void AlertDialogConfirmButtonClicked()
	{
		ControllerScript.displayTutorial();
		// Removing through a new delegate instance works because delegates compare equal by target
		// and method.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	}
}
