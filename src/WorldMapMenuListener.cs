/*
 * Drives a two-level world-map menu: a continent view whose locks and pointer show unlocked
 * progress, and a country list where each team slot is filled from a per-continent name array and
 * marked locked or unlocked. Unlock state is read through GameConstants keys, with continents
 * keyed by name and countries by continent name plus "_" plus a 1-based number. Choosing a
 * continent switches views and stores the choice in GameConstants.selectedContinent, which
 * SelectCountry then reads to build its key and open either the versus menu or a dialog. The back
 * button steps from countries to continents, or from continents to the main menu.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Serialization;
using UnityEngine.Analytics;

public class WorldMapMenuListener : MonoBehaviour
{
    public GameObject continentParent;
    public GameObject pointer;
    public GameObject teamPointer;
    public GameObject watchVideoButtonSprite;
    public GameObject countryList;
    /// <summary>
    /// Indexed in the order America, Africa, Oceania, Asia, Europe, matching the checks in Starter;
    /// the parent of each lock carries the UISprite that is disabled while that continent is
    /// locked.
    /// </summary>
    public GameObject[] continentLocks;
    /// <summary>
    /// Team slots filled 0-based from a continent's team array; it needs at least as many entries
    /// as the longest of those arrays, or the fill loops throw an IndexOutOfRangeException.
    /// </summary>
    public GameObject[] regionTeams;
    /// <summary>
    /// Lock overlays for the team slots; entry n-1 belongs to the country key ending in _n, so it
    /// needs at least as many entries as the team arrays.
    /// </summary>
    public GameObject[] teamLocks;

    /// <summary>
    /// Set in Start to the instance that started last, giving other code a static handle to this
    /// menu.
    /// </summary>
    public static WorldMapMenuListener share;

    int index;
    /// <summary>
    /// Length of the team array last shown; it is never reset, so its value carries over between
    /// SelectContinent, SelectContinentAgain and later calls.
    /// </summary>
    int limit;

    // Use this for initialization
    void Start () {
        share = this;
        Starter ();
    }

    /// <summary>
    /// Resets the map to the continent view and reflects unlock state. Each unlocked continent
    /// overwrites the pointer position, so the pointer ends at the last unlocked one in the order
    /// checked: with America and Asia unlocked it rests at (662, 189).
    /// </summary>
    void Starter()
    {
        // The first continent and its first country are unlocked on every start, before the checks
        // below read them.
        GameConstants.unlockItem ("America");
        GameConstants.unlockItem ("America_1");
        continentParent.SetActive (true);
        countryList.SetActive (false);
        if (GameConstants.isItemUnlocked ("America")) {
            continentLocks [0].SetActive (false);
            pointer.transform.localPosition = new Vector3 (-76, 283.0f, 0);
        } else {
            // A locked continent keeps its lock object visible, but the UISprite on the lock's
            // parent is disabled.
            continentLocks [0].transform.parent.GetComponent<UISprite> ().enabled = false;
        }
        if (GameConstants.isItemUnlocked ("Africa")) {
            continentLocks [1].SetActive (false);
            pointer.transform.localPosition = new Vector3 (62, 20.0f, 0);
        } else {
            continentLocks [1].transform.parent.GetComponent<UISprite> ().enabled = false;
        }
        if (GameConstants.isItemUnlocked ("Oceania")) {
            continentLocks [2].SetActive (false);
            pointer.transform.localPosition = new Vector3 (423, -74.0f, 0);
        } else {
            continentLocks [2].transform.parent.GetComponent<UISprite> ().enabled = false;
        }
        if (GameConstants.isItemUnlocked ("Asia")) {
            continentLocks [3].SetActive (false);
            pointer.transform.localPosition = new Vector3 (662, 189.0f, 0);
        } else {
            continentLocks [3].transform.parent.GetComponent<UISprite> ().enabled = false;
        }
        if (GameConstants.isItemUnlocked ("Europe")) {
            continentLocks [4].SetActive (false);
            pointer.transform.localPosition = new Vector3 (380, 335.0f, 0);
        } else {
            continentLocks [4].transform.parent.GetComponent<UISprite> ().enabled = false;
        }
    }

    // Update is called once per frame
    void Update () {
        
    }

    /// <summary>
    /// Takes the clicked continent object; its name is the unlock key and picks the team array, so
    /// the list is only filled when the name is exactly America, Africa, Asia, Oceania or Europe.
    /// </summary>
    public void SelectContinent (GameObject continent){
        // Shown first; the unlock loop below then either moves it onto the slot after the last
        // unlocked country or hides it when the final country is unlocked.
        watchVideoButtonSprite.SetActive (true);
        string continentName = continent.name;

        if (GameConstants.isItemUnlocked (continentName)) {
            continentParent.SetActive (false);
            GameConstants.selectedContinent = continentName;
            countryList.SetActive (true);

            // Each branch fills slots 0 to limit-1, using the team name as the sprite, as both
            // button sprites so the slot looks the same when disabled, and as the label text.
            if (GameConstants.selectedContinent.Equals ("America")) {
                limit = ControllerScript.AmericanTeams.Length;
                for(index = 0; index < limit; index++){
                    regionTeams [index].SetActive (true);
                    regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AmericanTeams [index];
                    regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams[index].GetComponentInChildren<UILabel> ().text = ControllerScript.AmericanTeams [index];
                }
            }else if (GameConstants.selectedContinent.Equals ("Africa")) {
                limit = ControllerScript.AfricanTeams.Length;
                for(index = 0; index < limit; index++){
                    regionTeams [index].SetActive (true);
                    regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AfricanTeams [index];
                    regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams[index].GetComponentInChildren<UILabel> ().text = ControllerScript.AfricanTeams [index];
                }
            }else if (GameConstants.selectedContinent.Equals ("Asia")) {
                limit = ControllerScript.AsianTeams.Length;
                for(index = 0; index < limit; index++){
                    regionTeams [index].SetActive (true);
                    regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AsianTeams [index];
                    regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams[index].GetComponentInChildren<UILabel> ().text = ControllerScript.AsianTeams [index];
                }
            }else if (GameConstants.selectedContinent.Equals ("Oceania")) {
                limit = ControllerScript.OceanicTeams.Length;
                for(index = 0; index < limit; index++){
                    regionTeams [index].SetActive (true);
                    regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.OceanicTeams [index];
                    regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams[index].GetComponentInChildren<UILabel> ().text = ControllerScript.OceanicTeams [index];
                }
            }else if (GameConstants.selectedContinent.Equals ("Europe")) {
                limit = ControllerScript.EuropianTeams.Length;
                for(index = 0; index < limit; index++){
                    regionTeams [index].SetActive (true);
                    regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.EuropianTeams [index];
                    regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams[index].GetComponentInChildren<UILabel> ().text = ControllerScript.EuropianTeams [index];
                }
            }
            // Country keys are 1-based while the slot arrays are 0-based, hence index - 1. Each
            // unlocked country moves the pointer and the video button, so both end at the last
            // unlocked country. With limit 5 and countries 1 to 3 unlocked, lastCountryUnlocked
            // becomes 3, the pointer sits 70 units left of lock 2 and the video button lies on
            // lock 3, the slot of country 4.
            for (index = 1; index <= limit; index++) {
                if (GameConstants.isItemUnlocked (continentName + "_" + index)) {
                    GameConstants.lastCountryUnlocked = index;
                    teamLocks [index - 1].SetActive (false);
                    teamPointer.transform.parent = teamLocks [index - 1].transform.parent.transform;
                    teamPointer.transform.localPosition = new Vector3 (teamLocks [index - 1].transform.localPosition.x - 70, teamLocks [index - 1].transform.localPosition.y, teamLocks [index - 1].transform.localPosition.z);
                    // Here index is the next country's 0-based slot; after the final country there
                    // is no next slot, so the button is hidden instead.
                    if (index < limit) {
                        watchVideoButtonSprite.transform.parent = teamLocks [index].transform.parent.transform;
                        watchVideoButtonSprite.transform.localPosition = new Vector3 (teamLocks [index].transform.localPosition.x, teamLocks [index].transform.localPosition.y, teamLocks [index].transform.localPosition.z);
                    } else {
                        watchVideoButtonSprite.SetActive (false);
                    }
                } else {
                    // Locks are switched on explicitly because the same lock objects are reused
                    // for every continent.
                    teamLocks [index - 1].SetActive (true);
                }
            }
        } else {
            // The dialog's text and close button are set through static fields before its prefab
            // is instantiated.
            AlertDialogManager.descriptionText = "win against all the team of current region to unlock me.";
            AlertDialogManager.enableCloseButton = true;
            Instantiate (Resources.Load ("SubMenus/AlertDialog"));
        }
    }
       
	/// <summary>
	/// Takes a clicked country slot whose object name is its 1-based number; int.Parse throws a
	/// FormatException for any name that is not an integer.
	/// </summary>
	public void SelectCountry (GameObject country){
        int selectedCountry = int.Parse(country.name);

        // Builds the key the same way as the unlock loop in SelectContinent, for example Africa_4,
        // from the continent stored there.
        if (GameConstants.isItemUnlocked (GameConstants.selectedContinent + "_" + (selectedCountry))) {
            string continentEvent = "Continent";
            // Two analytics custom events are sent, one carrying the continent and one carrying
            // the country number.
            var data = new Dictionary<string, object>{ { "Continent_" , GameConstants.selectedContinent } };
            Analytics.CustomEvent(continentEvent, data);

            string levelEvent = "LevelNumber";
            var level = new Dictionary<string, object>{ { "level" , selectedCountry } };
            Analytics.CustomEvent(levelEvent, level);

            // The number is stored as the opponent and as the selected country before the versus
            // menu is created and this whole menu hierarchy is destroyed.
            ControllerScript.team2 = selectedCountry;
            GameConstants.selectedCountry = selectedCountry;

            Instantiate(Resources.Load ("SubMenus/VersusMenu3d"));
            Destroy (transform.root.gameObject);
        } else {
            // A locked country still records the choice, then opens the insufficient-amount dialog
            // with a cost of 50 coins and hides the video button on the map.
            GameConstants.selectedCountry = selectedCountry;
            InsufficientAmountDialogListener.descriptionText = "defeat the current team first to play against me.";
            GameConstants.neededCoins = 50;
            InsufficientAmountDialogListener.enableCloseButton = true;
            Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
            watchVideoButtonSprite.SetActive (false);
        }
	}

	public void backButtonClicked () {
        // activeInHierarchy tells which view is showing: the continent view leads back to the main
        // menu, the country view back to the continents.
        if (continentParent.activeInHierarchy) {
            Instantiate (Resources.Load ("Menus/MainMenu"));
            Destroy (transform.root.gameObject);
        } else {
            // Every slot is hidden, not just limit of them, so a continent with fewer teams shows
            // no leftovers from the one before.
            for (int i = 0; i < regionTeams.Length; i++) {
                    regionTeams [i].SetActive (false);
            }

            countryList.SetActive (false);
            continentParent.SetActive (true);
        }
	}

    /// <summary>
    /// Marks the reward as one for an insufficient amount; only if an object tagged UI exists does
    /// it set the ad state to OnRewarded and call ChangeState on that object's AdManager, otherwise
    /// just the reward state changes.
    /// </summary>
    public void watchVideoButton(){
        GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;
        GameObject ui = GameObject.FindGameObjectWithTag ("UI");

        if (ui != null) {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
        }
    }

    /// <summary>
    /// Runs the same steps as SelectContinent, but takes the continent name as a string instead of
    /// reading it from a clicked object, and shares the index and limit fields with it.
    /// </summary>
    public void SelectContinentAgain (string continentName){
        watchVideoButtonSprite.SetActive (true);

        if (GameConstants.isItemUnlocked (continentName)) {
            continentParent.SetActive (false);
            GameConstants.selectedContinent = continentName;
            countryList.SetActive (true);

            if (GameConstants.selectedContinent.Equals ("America")) {
                limit = ControllerScript.AmericanTeams.Length;
                for(index = 0; index < limit; index++){
                    regionTeams [index].SetActive (true);
                    regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AmericanTeams [index];
                    regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams[index].GetComponentInChildren<UILabel> ().text = ControllerScript.AmericanTeams [index];
                }
            }else if (GameConstants.selectedContinent.Equals ("Africa")) {
                limit = ControllerScript.AfricanTeams.Length;
                for(index = 0; index < limit; index++){
                    regionTeams [index].SetActive (true);
                    regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AfricanTeams [index];
                    regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams[index].GetComponentInChildren<UILabel> ().text = ControllerScript.AfricanTeams [index];
                }
            }else if (GameConstants.selectedContinent.Equals ("Asia")) {
                limit = ControllerScript.AsianTeams.Length;
                for(index = 0; index < limit; index++){
                    regionTeams [index].SetActive (true);
                    regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.AsianTeams [index];
                    regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams[index].GetComponentInChildren<UILabel> ().text = ControllerScript.AsianTeams [index];
                }
            }else if (GameConstants.selectedContinent.Equals ("Oceania")) {
                limit = ControllerScript.OceanicTeams.Length;
                for(index = 0; index < limit; index++){
                    regionTeams [index].SetActive (true);
                    regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.OceanicTeams [index];
                    regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams[index].GetComponentInChildren<UILabel> ().text = ControllerScript.OceanicTeams [index];
                }
            }else if (GameConstants.selectedContinent.Equals ("Europe")) {
                limit = ControllerScript.EuropianTeams.Length;
                for(index = 0; index < limit; index++){
                    regionTeams [index].SetActive (true);
                    regionTeams [index].GetComponent<UISprite> ().spriteName = ControllerScript.EuropianTeams [index];
                    regionTeams [index].GetComponent<UIButton> ().disabledSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams [index].GetComponent<UIButton> ().normalSprite = regionTeams [index].GetComponent<UISprite> ().spriteName;
                    regionTeams[index].GetComponentInChildren<UILabel> ().text = ControllerScript.EuropianTeams [index];
                }
            }
            // Same unlock pass as in SelectContinent: the pointer and the video button end at the
            // last unlocked country, and lastCountryUnlocked holds its number.
            for (index = 1; index <= limit; index++) {
                if (GameConstants.isItemUnlocked (continentName + "_" + index)) {
                    GameConstants.lastCountryUnlocked = index;
                    teamLocks [index - 1].SetActive (false);
                    teamPointer.transform.parent = teamLocks [index - 1].transform.parent.transform;
                    teamPointer.transform.localPosition = new Vector3 (teamLocks [index - 1].transform.localPosition.x - 70, teamLocks [index - 1].transform.localPosition.y, teamLocks [index - 1].transform.localPosition.z);
                    if (index < limit) {
                        watchVideoButtonSprite.transform.parent = teamLocks [index].transform.parent.transform;
                        watchVideoButtonSprite.transform.localPosition = new Vector3 (teamLocks [index].transform.localPosition.x, teamLocks [index].transform.localPosition.y, teamLocks [index].transform.localPosition.z);
                    } else {
                        watchVideoButtonSprite.SetActive (false);
                    }
                } else {
                    teamLocks [index - 1].SetActive (true);
                }
            }
        } else {
            AlertDialogManager.descriptionText = "win against all the team of current region to unlock me.";
            AlertDialogManager.enableCloseButton = true;
            Instantiate (Resources.Load ("SubMenus/AlertDialog"));
        }
    }
}
