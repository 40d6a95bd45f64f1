/*
 * Runs the versus screen shown before a match. Awake stores its root in the static versusMenu and
 * picks the opponent index playerNum from the game mode: ControllerScript.team2, the map level, or
 * a random 1–12 for the daily challenge. It then fills in the name, flag and rank labels for both
 * teams. InstantiateEnemy refreshes the opponent labels and both skill bars; Awake, OnEnable and
 * the up/down buttons all call it, and the buttons cycle playerNum through 1–8. Start and every
 * opponent change call SetTeamUniform, which gives the player their saved kit textures and gives
 * the opponent ones that differ.
 */
using UnityEngine;

public class SelectEnemyPlayerScript : MonoBehaviour
{

	public UILabel team1Name;
	public UILabel team2Name;
	public GameObject buyButtonWidget;
	public UILabel playerPriceLabel;
	public UISprite team1Flag;
	public UISprite team2Flag;
	public UILabel RankLabel;
	/// <summary>
	/// Set in Awake to this menu's root; openPlayerSubstitutionMenu hides it, and the static
	/// enableMenu shows it again without needing an instance reference.
	/// </summary>
	public static GameObject versusMenu;
	public Material opponentPlayerShirt;
	public Material opponentPlayerShoe;
	public Material opponentPlayerSkin;
	public Material playerShirt;
	public Material playerSkin;
	public Material playerShoes;
	public GameObject enemyPlayerPool;

	private int randonmAnimationCount;
	private int playerPrice;
	public AudioClip swipeSound;
	public GameObject nextButton;
	/// <summary>
	/// Opponent index used for the name, flag, rank label, price lookup and "Opponent_" unlock key;
	/// the up/down buttons keep it within 1–8, but Awake may set it from other sources.
	/// </summary>
	private int playerNum = 8;

	public GameObject PlayerChangeButtons;

	public GameObject pointer;
	public Material opponentsShortsMaterial;


	public UISlider ownTeamSkills;
	public UISlider opponentTeamSkills;
	public UILabel ownSkillsLabel;
	public UILabel opponentSkillsLabel;
	public UILabel timeLabel;

	/// <summary>
	/// Unity runs OnEnable right after Awake and again whenever enableMenu reactivates the root, so
	/// the skill bars and pointer are refreshed after returning from the line-up menu.
	/// </summary>
	void OnEnable ()
	{
		InstantiateEnemy ();
	}
	// Use this for initialization
	void Awake ()
	{
		versusMenu = transform.root.gameObject;
		GameConstants.loadMySelectedTeam ();
		buyButtonWidget.SetActive (false);

		Debug.Log ("Mode:" + GameConstants.mode);

		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;



		// Only quick match shows the change buttons, so only there can the user cycle opponents.
		if (GameConstants.mode == GameConstants.GameMode.QUICK_MATCH) {
			PlayerChangeButtons.SetActive (true);
			playerNum = ControllerScript.team2;


			Debug.Log (playerNum);
			team2Name.text = ControllerScript.getTeamNameInt (playerNum);

			RankLabel.text = "" + playerNum;

			team2Flag.spriteName = ControllerScript.getTeamNameInt (playerNum);
			InstantiateEnemy ();
		} else if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH) {
			PlayerChangeButtons.SetActive (false);
			team2Name.text = ControllerScript.getTeamNameInt (ControllerScript.team2);
			playerNum = ControllerScript.team2;
			team2Name.text = ControllerScript.getTeamNameInt (playerNum);
			team2Flag.spriteName = ControllerScript.getTeamNameInt (playerNum);
			InstantiateEnemy ();


		} else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP) {
			PlayerChangeButtons.SetActive (false);
			team2Name.text = ControllerScript.getTeamNameInt (ControllerScript.team2);
			playerNum = ControllerScript.team2;
			team2Name.text = ControllerScript.getTeamNameInt (playerNum);
			InstantiateEnemy ();


		} else if (GameConstants.mode == GameConstants.GameMode.LEAGUE) {
			PlayerChangeButtons.SetActive (false);
			Debug.Log (" controller scipt team 2 is.  " + ControllerScript.team2);
			team2Name.text = ControllerScript.getTeamNameInt (ControllerScript.team2);
			playerNum = ControllerScript.team2;
			team2Name.text = ControllerScript.getTeamNameInt (playerNum);
			InstantiateEnemy ();
		} else if (GameConstants.mode == GameConstants.GameMode.MAP) {
			PlayerChangeButtons.SetActive (false);
			// Map mode uses the level as the index: the flag and rank use the full level, the name
			// uses level % 12, e.g. level 14 gives the flag for 14 and the name for 2.
			playerNum = GameConstants.MapLevelNo;

			team2Flag.spriteName = ControllerScript.getTeamNameInt (playerNum);

			team2Name.text = ControllerScript.getTeamNameInt (playerNum % 12);
			RankLabel.text = "" + (playerNum);

			InstantiateEnemy ();

		} else if (GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE) {
			PlayerChangeButtons.SetActive(false);
			// Random.Range with ints excludes the upper bound, giving 1–12.
			playerNum = Random.Range(1,13);
			
			team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
			
			team2Name.text = ControllerScript.getTeamNameInt(playerNum);
			RankLabel.text = "" + playerNum;
			
			InstantiateEnemy();
		} 

		GameConstants.loadMySelectedTeam ();
		team1Name.text = ControllerScript.team1Name;
		// The flag sprite name is the team name string itself, the same convention used for team
		// 2.
		team1Flag.spriteName = ControllerScript.team1Name;



		// The label holds the time factor as plain integer text, because increaseTime and
		// decreaseTime parse it back with int.Parse.
		timeLabel.text = ControllerScript.getGamePlayTimeFactor().ToString();
	}


	/// <summary>
	/// Refreshes opponent labels and skill bars for the current playerNum; in quick match and daily
	/// challenge it also writes playerNum into ControllerScript.team2 so the match uses the shown
	/// opponent.
	/// </summary>
	void InstantiateEnemy ()
	{
		if (GameConstants.mode == GameConstants.GameMode.LEAGUE) {

			team2Name.text = ControllerScript.getTeamNameInt (playerNum);
			team2Flag.spriteName = ControllerScript.getTeamNameInt (playerNum);
		}
		
		if (GameConstants.mode == GameConstants.GameMode.QUICK_MATCH || GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE) {
			ControllerScript.team2 = playerNum;
			team2Name.text = ControllerScript.getTeamNameInt (playerNum);
		}
		
		// The rank is decided by the displayed name text: "URU" always shows 9, any other name
		// shows playerNum.
		if (team2Name.text == "URU") {
			RankLabel.text = "9";
		} else {
			RankLabel.text = "" + playerNum;
		}

		// Fills the static performance and enemy values read below, so it must run before they are
		// used.
		GameConstants.getPerformance ();

		ownTeamSkills.value = GameConstants.PLAYER_PERFORMANCE_VALUE;
		ownSkillsLabel.text = ((ownTeamSkills.value) * 100).ToString ("f0") + "%";

		// When own skill is 60% or less and the line-up has not been opened yet, the pointer
		// replaces the next button; openPlayerSubstitutionMenu calls
		// ControllerScript.clickedFirstTime.
		if (ownTeamSkills.value <= 0.6f && !ControllerScript.isClickedFirstTime ()) {
			pointer.SetActive (true);
			nextButton.SetActive (false);
		} else {
			pointer.SetActive (false);
			nextButton.SetActive (true);
		}

		ControllerScript.getTeamNameInt (playerNum);
		// Averages three 0–100 stats into the slider's 0–1 range, e.g. 60+75+90 = 225, /100 =
		// 2.25, /3 = 0.75, shown as "75%".
		opponentTeamSkills.value = (GameConstants.ENEMY_DEFENCE_VALUE + GameConstants.ENEMY_SPEED_VALUE + GameConstants.ENEMY_ATTACK_VALUE) / 100f / 3f;


		opponentSkillsLabel.text = ((opponentTeamSkills.value) * 100).ToString ("f0") + "%";


	}
	

	void Start ()
	{
	
		SetTeamUniform ();
	}




	// Update is called once per frame
	void Update ()
	{



	}

	/// <summary>
	/// Moves to the previous opponent and wraps 1 to 8; updateEnemyPrice indexes the price array
	/// with playerNum, so it needs entries up to 8.
	/// </summary>
	public void buttonUpClicked ()
	{
		if (playerNum > 1) {
			playerNum--;
			InstantiateEnemy ();
			updateEnemyPrice ();
			updateLanguage ();

		} else {
			playerNum = 8;
			updateEnemyPrice ();
			InstantiateEnemy ();
			updateLanguage ();

		}
		
		if (playerNum != 8) {

			if (GameConstants.isItemUnlocked ("Opponent_" + playerNum)) {
				buyButtonWidget.SetActive (false);
				
			} else {
				buyButtonWidget.SetActive (true);
				
			}
			
		} else {
			buyButtonWidget.SetActive (false);
		}

		buyButtonWidget.SetActive (false);
		SetTeamUniform ();
	}

	/// <summary>
	/// Moves to the next opponent and wraps 8 to 1, then refreshes price, labels and kit like
	/// buttonUpClicked.
	/// </summary>
	public void buttonDownClicked ()
	{
		if (playerNum < 8) {
			playerNum++;
			InstantiateEnemy ();

			updateEnemyPrice ();
			updateLanguage ();
		} else {
			playerNum = 1;
			updateEnemyPrice ();
			InstantiateEnemy ();
			updateLanguage ();
		}


		if (playerNum != 8) {
			
			if (GameConstants.isItemUnlocked ("Opponent_" + playerNum)) {
				buyButtonWidget.SetActive (false);
				
			} else {
				buyButtonWidget.SetActive (true);
				
			}
			
		} else {
			buyButtonWidget.SetActive (false);
		}

		buyButtonWidget.SetActive (false);
		SetTeamUniform ();
	}
	
	/// <summary>
	/// Commits playerNum as the match opponent and redraws the name and flag.
	/// </summary>
	public void updateTeam ()
	{
		ControllerScript.team2 = playerNum;
		team2Name.text = ControllerScript.getTeamNameInt (playerNum);
		team2Flag.spriteName = ControllerScript.getTeamNameInt (playerNum);
	}
	
	/// <summary>
	/// Commits the opponent, switches the ad manager to OnPlaying only if a "UI"-tagged object
	/// exists, loads the gameplay scene and destroys this menu.
	/// </summary>
	public void startMatchButtonClicked ()
	{
		ControllerScript.team2 = playerNum;
		
		GameObject obj = GameObject.FindGameObjectWithTag ("UI");
		if (obj != null) {
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
		}
		
		ControllerScript.LoadGamePlayScene ();
		
		Destroy (transform.root.gameObject);
	}
	
	/// <summary>
	/// Reopens the menu for the current mode; the root is destroyed in every case, so a mode with
	/// no branch leaves no menu.
	/// </summary>
	public void backButtonClicked ()
	{
		if (GameConstants.mode == GameConstants.GameMode.QUICK_MATCH || GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE) {
			Instantiate (Resources.Load ("Menus/WorldMapMenu"));
		} else if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH) {
			Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
		} else if (GameConstants.mode == GameConstants.GameMode.LEAGUE) {
			Instantiate (Resources.Load ("Menus/LeaguaeLevelsMenu"));
		} else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP) {
			Instantiate (Resources.Load ("Menus/wcGroupStage"));
		} else if (GameConstants.mode == GameConstants.GameMode.MAP) {
			Instantiate (Resources.Load ("Menus/WorldMapMenu"));
		}
		
		Destroy (transform.root.gameObject);

	
		
	}

	public void buyButtonClicked ()
	{
		// Buys only if coins cover the whole price; otherwise it stores the shortfall, e.g. price
		// 500 with 320 coins gives neededCoins 180, and opens the dialog.
		if (GameConstants.getCoins () >= playerPrice) {
			GameConstants.updateCoins (GameConstants.getCoins () - playerPrice);
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			GameConstants.unlockItem ("Opponent_" + playerNum);
			buyButtonWidget.SetActive (false);
		} else {
			GameConstants.neededCoins = playerPrice - GameConstants.getCoins ();
			// One subscription is added per failed purchase and removed by the handler when the
			// dialog confirms.
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
			InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
			InsufficientAmountDialogListener.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));

		}
	}
	
	/// <summary>
	/// Unsubscribes itself so each subscription fires once.
	/// </summary>
	private void AlertDialogConfirmButtonClicked(){
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
}

	private void updateEnemyPrice ()
	{
		// playerNum is used directly as the array index, with no offset.
		playerPrice = itemsPriceMenu.unlockEnemyPrice [playerNum];
		playerPriceLabel.text = "" + playerPrice;
	}

	private void updateLanguage ()
	{
		// Uses the displayed name as the localization key, then reloads the current language so
		// the label is retranslated.
		team2Name.GetComponent<UILocalize> ().key = team2Name.text;
		Localization.LoadAndSelect (Localization.language);
	}


	/// <summary>
	/// Cycles the time factor 1→6 and wraps 6 to 1, storing it in ControllerScript and the label.
	/// </summary>
	public void increaseTime(){
	
		int time = int.Parse(timeLabel.text);
		if (time < 6) {
			time ++;
		} else {
			time = 1;
		}
		
		ControllerScript.setGamePlayTimeFactor(time);
		
		timeLabel.text = ""+time;
	}

	/// <summary>
	/// Cycles the time factor down and wraps 1 to 6.
	/// </summary>
	public void decreaseTime(){

		int time = int.Parse (timeLabel.text);
		if (time > 1) {
			time--;
		} else {
			time = 6;
		}

		ControllerScript.setGamePlayTimeFactor(time);

		timeLabel.text = ""+time;
	}

	/// <summary>
	/// Loads the player's saved shirt, skin and shoe textures, then picks opponent ones: shirts
	/// 1–12, skins and shoes 1–6 (Random.Range(1, 7)), rerolled until they differ from the
	/// player's.
	/// </summary>
	private void SetTeamUniform ()
	{
		this.playerShirt.mainTexture = Resources.Load ("Textures/Leagues/Shirts/Shirt_" + GameConstants.loadPlayerShirt ()) as Texture2D;
		this.playerSkin.mainTexture = Resources.Load ("Textures/Skins/Skin_" + GameConstants.loadPlayerSkin ()) as Texture2D;
		this.playerShoes.mainTexture = Resources.Load ("Textures/Shoes/Shoe_" + GameConstants.loadPlayerShoes ()) as Texture2D;
		
		
		int temp = Random.Range (1, 13);
		
		if (GameConstants.mode == GameConstants.GameMode.MAP) {
			// Maps level % 12 into 1–12 with 0 becoming 12, e.g. level 24 gives 12 and 13 gives 1.
			temp = GameConstants.MapLevelNo % 12;
			if (temp == 0) {
				temp = 12;
			}


			// An opponent index of 10 or below that differs from the player's shirt wins;
			// otherwise the chosen shirt is kept unless it equals the player's, in which case it
			// is rerolled.
			if (ControllerScript.team2 <= 10 && ControllerScript.team2 != GameConstants.loadPlayerShirt ()) {
				temp = ControllerScript.team2;
			}  else {
				while (temp == GameConstants.loadPlayerShirt ()) {
					temp = Random.Range (1, 13);
				}
			}

		} else if (GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE) {
			temp=playerNum;
			if (ControllerScript.team2 <= 10 && ControllerScript.team2 != GameConstants.loadPlayerShirt ()) {
				temp = ControllerScript.team2;
			}  else {
				while (temp == GameConstants.loadPlayerShirt ()) {
					temp = Random.Range (1, 13);
				}
			}


		}else {
			temp = Random.Range (1, 13);

			// Unlike the other modes, this branch also excludes team2 = 0 before using it as the
			// shirt.
			if (ControllerScript.team2 <= 10 && ControllerScript.team2 != GameConstants.loadPlayerShirt () && ControllerScript.team2 != 0) {
				temp = ControllerScript.team2;
			}  else {
				while (temp == GameConstants.loadPlayerShirt ()) {
					temp = Random.Range (1, 13);
					Debug.Log (temp);
				}
			}
		}
		
		
		
		
		opponentPlayerShirt.mainTexture = Resources.Load ("Textures/Leagues/Shirts/Shirt_" + temp) as Texture2D;
		
		temp = Random.Range (1, 7);
		while (temp == GameConstants.loadPlayerSkin ()) {
			temp = Random.Range (1, 7);
		}
		opponentPlayerSkin.mainTexture = Resources.Load ("Textures/Skins/Skin_" + temp) as Texture2D;
		
		temp = Random.Range (1, 7);
		while (temp == GameConstants.loadPlayerShoes ()) {
			temp = Random.Range (1, 7);
		}
		opponentPlayerShoe.mainTexture = Resources.Load ("Textures/Shoes/Shoe_" + temp) as Texture2D;
	}
	
	/// <summary>
	/// Places the opponent pool at x = 58 and tweens it to its local origin over 2 s after a 0.2 s
	/// delay, ignoring time scale so it also runs while the game is paused.
	/// </summary>
	private void tranformEnemyPool ()
	{
		enemyPlayerPool.transform.position = new Vector3 (58f, 0f, 0f);
		iTween.MoveTo (enemyPlayerPool, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 2f, "delay", 0.2f, "isLocal", true, "ignoretimescale", true));
	}
	
	/// <summary>
	/// Hides this menu rather than destroying it, so enableMenu can bring it back after the line-up
	/// menu.
	/// </summary>
	public void openPlayerSubstitutionMenu(){
		ControllerScript.clickedFirstTime ();
		GameConstants.managerAdvice="Make a line-up of best capable player for playing XI";
		Instantiate (Resources.Load ("Menus/PlayerLineUpMenu"));
		versusMenu.SetActive (false);
	}

	public static void enableMenu ()
	{
		// Unity's implicit bool check is false when versusMenu was never set or its object was
		// destroyed, e.g. after startMatchButtonClicked.
		if (versusMenu) {
			versusMenu.SetActive (true);
		}
	}
}
