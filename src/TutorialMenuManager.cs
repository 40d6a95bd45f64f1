/*
 * Runs a timed, scripted boxing tutorial covering jab, cross, left upper cut and right upper cut
 * in that order. Awake hides every widget and schedules the jab prompt after 6 s. Each start
 * method shows one prompt and sets state. The matching performed handler hides the prompt, shows
 * "Great!!!" and uses Invoke to schedule the next step after delayBetweenNextAction seconds. After
 * the last move come two closing messages, then the close button, and finally the panel is hidden.
 * Every text change also copies the text into the label's UILocalize key and reloads the language
 * so it is translated.
 */
using UnityEngine;

public class TutorialMenuManager : MonoBehaviour {
	private enum TutorialState{JAB,CROSS,UPPER_CUT_RIGHT,UPPER_CUT_LEFT,FINISHED};
	public GameObject crossButton;
	public GameObject leftJabButton;
	public GameObject upperCutRightWidget;
	public GameObject upperCutLeftWidget;
	public GameObject closeButton;
	public GameObject leftActionButton;
	public GameObject rightActionButton;
	public UILabel instructionLabel;
	
	private TutorialState state;
	/// <summary>
	/// Seconds between steps; the final panel hide waits twice this, 6 s.
	/// </summary>
	private int delayBetweenNextAction = 3;
	// Use this for initialization
	void Awake () {
		crossButton.SetActive(false);
		leftJabButton.SetActive(false);
		upperCutRightWidget.SetActive(false);
		upperCutLeftWidget.SetActive(false);
		closeButton.SetActive(false);
		leftActionButton.SetActive(false);
		rightActionButton.SetActive(false);
	

		// Invoke looks methods up by name string, so renaming a scheduled method breaks its call
		// with no compile error.
		Invoke("startForJab",6);

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
	}
	

	private void startForJab(){
        state = TutorialState.JAB;
		leftActionButton.SetActive(true);
		leftJabButton.SetActive(true);
		instructionLabel.text="Tap, To Perform Jab!";

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();

	}
	
	private void jabPerformed(){
		// state starts as JAB, the enum's first value, so a jab before startForJab runs is still
		// handled; only FINISHED and UPPER_CUT_LEFT ignore it.
		if(state==TutorialState.FINISHED || state==TutorialState.UPPER_CUT_LEFT)
			return;

		leftJabButton.SetActive(false);
		leftActionButton.SetActive(false);
		instructionLabel.text="Great!!!";

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		animateLabel();
		Invoke("startForCross",delayBetweenNextAction);
	}
	
	private void startForCross(){
		state = TutorialState.CROSS;
		rightActionButton.SetActive(true);
		crossButton.SetActive(true);
		instructionLabel.text="Tap, To Perform Cross!";

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		
	}
	
	private void crossPerformed(){
		// Ignored once finished or during the right upper cut step.
		if(state==TutorialState.FINISHED || state==TutorialState.UPPER_CUT_RIGHT)
			return;
		rightActionButton.SetActive(false);
		crossButton.SetActive(false);
		instructionLabel.text="Great!!!";

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		animateLabel();
		Invoke("startForUpperCutLeft",delayBetweenNextAction);
	}

	
	private void startForUpperCutLeft(){
		state = TutorialState.UPPER_CUT_LEFT;
		
		leftActionButton.SetActive(true);
		upperCutLeftWidget.SetActive(true);
		instructionLabel.text="Swipe, To Perform Upper Cut Left!";

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		
	}
	
	private void upperCutLeftPerformed(){
		// Ignored once finished or during the jab step.
		if(state==TutorialState.FINISHED || state==TutorialState.JAB)
			return;

		leftActionButton.SetActive(false);
		upperCutLeftWidget.SetActive(false);
		instructionLabel.text="Great!!!";

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		animateLabel();
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		Invoke("startForUpperCutRight",delayBetweenNextAction);
		
	}
	
	private void startForUpperCutRight(){
		state = TutorialState.UPPER_CUT_RIGHT;
		
		rightActionButton.SetActive(true);
		upperCutRightWidget.SetActive(true);
		instructionLabel.text="Swipe, To Perform Upper Cut Right!";

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		
	}
	
	private void upperCutRightPerformed(){
		// Ignored once finished or during the cross step.
		if(state==TutorialState.FINISHED || state==TutorialState.CROSS)
			return;

		rightActionButton.SetActive(false);
		upperCutRightWidget.SetActive(false);
		instructionLabel.text="Great!!!";

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		animateLabel();
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		// Setting FINISHED before scheduling the end stops all four handlers from reacting
		// afterwards.
		state=TutorialState.FINISHED;
		Invoke("endOfTutorialMessage",delayBetweenNextAction);
		
	}
	
	private void endOfTutorialMessage(){
		instructionLabel.text="Thats it for NOW !!!";

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		// Both action buttons come back for free practice after the guided steps.
		leftActionButton.SetActive(true);
		rightActionButton.SetActive(true);
		Invoke("displayPracticeMessage",delayBetweenNextAction);
		
	}
	
	private void displayPracticeMessage(){
		instructionLabel.text="Do some practice and get your hands on";

		instructionLabel.GetComponent<UILocalize>().key=instructionLabel.text;
		Localization.LoadAndSelect(Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		closeButton.SetActive(true);
		Invoke("distroyInstructionPanel",delayBetweenNextAction*2);
	}
	
	private void distroyInstructionPanel(){
		// Hides only the label's parent panel; the menu root stays until closeButtonCliced.
		instructionLabel.gameObject.transform.parent.gameObject.SetActive(false);
	}
	
	private void animateLabel(){

	}
	
	public void closeButtonCliced(){
		// Destroy takes effect at the end of the frame, so the unlock and scene load below still
		// run.
		Destroy(transform.root.gameObject);
		GameConstants.unlockItem("Tutorial");
		ControllerScript.LoadMainMenuScene();
	}
	
	public void settingButtonCliced(){
		// Opens settings on top without hiding or pausing the tutorial's scheduled steps.
		Instantiate(Resources.Load ("SubMenus/SettingsMenu"));
	}


}
