/*
 * End-of-period summary screen. Start fills both teams' names, flags and stat counters from
 * ControllerScript and GameStatsScript, hides the HUD and switches sounds. It then picks one of
 * three modes from the match clock and CoreGame.gameOver: half time, game over by injuries, or the
 * full-time summary. Each mode sets its own title, localization key and ad state.
 * continueButtonClicked repeats the same test: at half time it resumes the match through the
 * MainCamera's CoreGame and restores the HUD; otherwise it hands control to the line-up flow and
 * may show a rating prompt.
 */
using UnityEngine;

public class RoundUpMenuListener : MonoBehaviour {

    public UILabel totalPass;
    public UILabel totalAttacks;
    public UILabel totalGoals;
    public UILabel totalDeaths;

    public UILabel oTotalPass;
    public UILabel oTotalAttacks;
    public UILabel oTotalGoals;
    public UILabel oTotalDeaths;

    public UILabel ownTeamLabel;
    public UILabel otherTeamLabel;

    public UILabel status;
	public UISprite team1Flag;
	public UISprite team2Flag;
    public UILabel currentRoundLabel;

    /// <summary>
    /// Stored before the HUD is hidden, because FindGameObjectWithTag only finds active objects and
    /// continue must re-enable it later.
    /// </summary>
    private GameObject hud;
    /// <summary>
    /// Set once in Start from the match clock and read again by continueButtonClicked.
    /// </summary>
    private bool isHalfTime = false;
    private GameObject crowd;


    void Start()
    {
		
		GameConstants.loadMySelectedTeam();
		
        currentRoundLabel.text = "" + GameConstants.currentRound;
		
		team1Flag.spriteName = ControllerScript.team1Name;
		team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		
        ownTeamLabel.text = ControllerScript.team1Name;
        otherTeamLabel.text = ControllerScript.getTeamNameInt(ControllerScript.team2);

        // The label text doubles as its localization key; reloading the current language then
        // applies the translation.
        otherTeamLabel.GetComponent<UILocalize>().key = otherTeamLabel.text;
        Localization.LoadAndSelect(Localization.language);

        totalPass.text = "" + GameStatsScript.ownTeamPasses;
        totalAttacks.text = "" + GameStatsScript.ownTeamAttacks;
        totalGoals.text =  "" + GameStatsScript.ownTeamGoals;
        totalDeaths.text = "" + GameStatsScript.totalOwnPlayerDeaths;

        oTotalPass.text = "" + GameStatsScript.otherTeamPasses;
        oTotalAttacks.text = "" + GameStatsScript.otherTeamAttacks;
        oTotalGoals.text =  "" + GameStatsScript.otherTeamGoals;
        oTotalDeaths.text = "" + GameStatsScript.totalOpponentDeaths;

        SoundEffectManager.instance.stopMatchBackgroundSound();
        SoundEffectManager.instance.playWhislteSound();
        SoundEffectManager.instance.playRoundUpSound();

        hud = GameObject.FindGameObjectWithTag("HUD");
        if (hud != null)
        {
            hud.SetActive(false);
        }

        // A clock under 70 counts as half time. For example, gameTime 45 gives half time and
        // gameTime 90 gives the summary, unless gameOver is set.
        isHalfTime = (CoreGame.gameTime < 70);

        // gameOver takes priority, so a match ending under 70 still falls through to the game-over
        // branch.
        if (isHalfTime && !GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().gameOver)
        {
            Time.timeScale = 1.0f;
            currentRoundLabel.text = "half time";

            currentRoundLabel.GetComponent<UILocalize>().key = currentRoundLabel.text;
            Localization.LoadAndSelect(Localization.language);

            GameObject uiMan = GameObject.FindGameObjectWithTag("UI");
            if (uiMan != null)
            {
                AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
            }
        }
        else if (GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().gameOver)
        {
            Time.timeScale = 1.0f;
            currentRoundLabel.text = "Game Over";

            // ScaleFrom with a pingpong loop keeps both death counters pulsing between 0.8 scale
            // and their normal size, independent of timeScale.
            iTween.ScaleFrom(oTotalDeaths.gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "Time", 0.5f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce", "looptype", "pingpong"));
            iTween.ScaleFrom(totalDeaths.gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "Time", 0.5f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce", "looptype", "pingpong"));
			
			currentRoundLabel.GetComponent<UILocalize>().key = currentRoundLabel.text;
        	Localization.LoadAndSelect(Localization.language);

            // Equal death counts fall to the else branch and show the win text.
            if (GameStatsScript.totalOwnPlayerDeaths > GameStatsScript.totalOpponentDeaths)
            {
                // This text also becomes the localization key below, so it must match a key
                // exactly, including its non-breaking spaces.
                status.text = "You\u00A0loosed.\u00A0All\u00A0of\u00A0your\u00A0players\u00A0got\u00A0injured,\u00A0you\u00A0are\u00A0unable\u00A0to\u00A0continue\u00A0match";
            }
            else
            {
                status.text = "You\u00A0Win.\u00A0Opposition\u00A0team\u00A0players\u00A0are\u00A0all\u00A0injured\u00A0and\u00A0unable\u00A0to\u00A0continue\u00A0match";
            }
			
			status.GetComponent<UILocalize>().key = status.text;
			Localization.LoadAndSelect(Localization.language);
			GameObject uiMan = GameObject.FindGameObjectWithTag("UI");
            if (uiMan != null)
            {
                // The game-over branch sets the same ad state as half time; only the summary
                // branch uses OnGameOver.
                AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
            }
		}
        else
        {
            currentRoundLabel.text = "summary";
            // Unlike the other two branches, this one does not reset Time.timeScale;
            // continueButtonClicked sets it to 1 later.
            currentRoundLabel.GetComponent<UILocalize>().key = currentRoundLabel.text;

            iTween.ScaleFrom(oTotalGoals.gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "Time", 0.5f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce", "looptype", "pingpong"));
            iTween.ScaleFrom(totalGoals.gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "Time", 0.5f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce", "looptype", "pingpong"));
            status.text = "";
			status.GetComponent<UILocalize>().key = status.text;
			Localization.LoadAndSelect(Localization.language);
						
			GameObject uiMan = GameObject.FindGameObjectWithTag("UI");
            if (uiMan != null)
            {
                AdConstants.currentState = AdConstants.States.OnGameOver;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
            }
        }
    }

    public void continueButtonClicked()
    {
        Time.timeScale = 1.0f;

        // Same test as Start: the stored clock result plus a fresh read of gameOver.
        if (isHalfTime && !GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().gameOver)
        {
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().isHalfTime = true;
            // isHalfTime is set on CoreGame before SetupGameAfterHalf runs.
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().SetupGameAfterHalf();
            // Unity defers Destroy to the end of the frame, so the HUD and sound lines below still
            // run.
            Destroy(gameObject.transform.root.gameObject);

            if (hud != null)
            {
                hud.SetActive(true);
            }

            SoundEffectManager.instance.stopMenuBackgroundSound();
            SoundEffectManager.instance.playMatchBackgroundSound();
            SoundEffectManager.instance.playWhislteSound();
        }
        else
        {
            ControllerScript.lineUpMenuCalled();

            // The rating dialog appears only after at least three wins, and only while the user
            // has not rated the app.
            if (ControllerScript.totalNumberOfMatchesWon() >= 3 && !ControllerScript.hasUserRatedApp())
            {
                Instantiate(Resources.Load("SubMenus/RateUsDialog"));
            }

            Destroy(gameObject.transform.root.gameObject);
        }
    }
}
