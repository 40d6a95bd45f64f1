/*
 * Menu for picking a continent and then a national team. Start fills the team grid for the
 * player's stored region and, after a short Invoke delay, places the `current` marker on the saved
 * team. SelectContinent refills the same grid for a tapped continent, and SelectCountry saves the
 * tapped team and re-places the marker. The grid is a fixed pool of button objects in `regions`,
 * reused by rewriting each one's sprites and label from a ControllerScript team-name array. The
 * continent choice passes from SelectContinent to SelectCountry through
 * GameConstants.selectedContinent.
 */
using UnityEngine;

public class RegionTeamSelectionMenuListener : MonoBehaviour {
	
	public UnityEngine.GameObject continentParent;
	public UnityEngine.GameObject current;
	public UnityEngine.GameObject currentContinentIndicator;
	public UnityEngine.GameObject countryList;
	/// <summary>
	/// Pool of team buttons. It must be at least as long as the longest continent array, and each
	/// entry needs a UISprite, a UIButton and a child UILabel. Entry names must parse as integers
	/// for SelectCountry.
	/// </summary>
	public UnityEngine.GameObject[] regions;
	private int index;
	/// <summary>
	/// Length of the team array being shown, used only as the fill loop's bound.
	/// </summary>
	private int limit;
	
	private void Start()
	{
		GameConstants.loadMySelectedTeam();
		
		current.SetActive(false);
		currentContinentIndicator.SetActive(false);
		continentParent.SetActive(true);
		
		// Seeds the continent, so a country tapped before any continent is saved under the
		// player's own region.
		GameConstants.selectedContinent = ControllerScript.myRegion;
		
		Debug.Log(ControllerScript.myRegion);
		
		// myRegion must equal one of these five names exactly; any other value leaves the grid as
		// authored. Buttons beyond the chosen array's length are not deactivated here and keep
		// their editor state.
		if(ControllerScript.myRegion.Equals("America"))
		{
			limit = ControllerScript.AmericanTeams.Length;
			for(int i = 0;i<limit;i++)
			{
				regions[i].SetActive(true);
				// The sprite, the disabled sprite and the normal sprite all take the team name, so
				// the button looks the same in every state. The label shows the same name.
				regions[i].GetComponent<UISprite>().spriteName = ControllerScript.AmericanTeams[i];
				regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.AmericanTeams[i];
			}
		}
		else if(ControllerScript.myRegion.Equals("Africa"))
		{
			limit = ControllerScript.AfricanTeams.Length;
			for(int i = 0;i<limit;i++)
			{
				regions[i].SetActive(true);
				regions[i].GetComponent<UISprite>().spriteName = ControllerScript.AfricanTeams[i];
				regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.AfricanTeams[i];
			}
		}
		else if(ControllerScript.myRegion.Equals("Asia"))
		{
			limit = ControllerScript.AsianTeams.Length;
			for(int i = 0;i<limit;i++)
			{
				regions[i].SetActive(true);
				regions[i].GetComponent<UISprite>().spriteName = ControllerScript.AsianTeams[i];
				regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.AsianTeams[i];
			}
		}
		else if(ControllerScript.myRegion.Equals("Oceania"))
		{
			limit = ControllerScript.OceanicTeams.Length;
			for(int i = 0;i<limit;i++)
			{
				regions[i].SetActive(true);
				regions[i].GetComponent<UISprite>().spriteName = ControllerScript.OceanicTeams[i];
				regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.OceanicTeams[i];
			}
		}
		else if(ControllerScript.myRegion.Equals("Europe"))
		{
			limit = ControllerScript.EuropianTeams.Length;
			for(int i = 0;i<limit;i++)
			{
				regions[i].SetActive(true);
				regions[i].GetComponent<UISprite>().spriteName = ControllerScript.EuropianTeams[i];
				regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.EuropianTeams[i];
			}
		}
		
		// Invoke finds the method by its string name, so renaming setCurrentTeamIndicator requires
		// changing this string and the one in SelectCountry.
		Invoke("setCurrentTeamIndicator", 0.01f);
	}
	
	private void Update()
	{
		
	}
	
	/// <summary>
	/// Reloads the saved team, then parents the marker to the button whose index equals team1 and
	/// centres it there. Only indexes 0 to 11 are tested, so a team1 outside that range leaves the
	/// marker active wherever it was last parented.
	/// </summary>
	private void setCurrentTeamIndicator()
	{
		GameConstants.loadMySelectedTeam();
		
		current.SetActive(true);
		// Example: with team1 = 4, the marker is reparented to regions[4] at local position (0, 0,
		// 0). The loop reads regions[0..11], so the pool needs at least twelve entries.
		for(int i = 0;i < 12;i++)
		{
			if(ControllerScript.team1 == i){
				current.transform.parent = regions[i].transform;
				current.transform.localPosition = new Vector3(0, 0, 0);
			}
		}
		
		// Coins are refreshed only when an object tagged Header exists. The tag lookup is repeated
		// for the call.
		if(GameObject.FindGameObjectWithTag("Header"))
		{
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}
	}
	
	public void SelectContinent(UnityEngine.GameObject continent)
	{
		
		// Hides every pool button first, so a continent with fewer teams than the previous one
		// leaves no stale buttons visible.
		for(int i = 0;i<regions.Length;i++)
		{
			regions[i].SetActive(false);
		}
		
		current.SetActive(false);
		currentContinentIndicator.SetActive(true);
		
		// The continent object's name is the key and must equal one of the five names below, or
		// the grid stays empty.
		GameConstants.selectedContinent = continent.name;
		
		countryList.SetActive(true);
		// Centres the continent marker on the tapped continent. America then overrides this with
		// an offset of (-1.69, 32.6).
		currentContinentIndicator.transform.parent = continent.transform;
		currentContinentIndicator.transform.localPosition = new Vector3(0, 0, 0);
		
		if(GameConstants.selectedContinent.Equals("America"))
		{
			limit = ControllerScript.AmericanTeams.Length;
			currentContinentIndicator.transform.parent = continent.transform;
			currentContinentIndicator.transform.localPosition = new Vector3(-1.69f, 32.6f, 0);
			for(int i = 0;i<limit;i++)
			{
				regions[i].SetActive(true);
				regions[i].GetComponent<UISprite>().spriteName = ControllerScript.AmericanTeams[i];
				regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.AmericanTeams[i];
			}
		}
		else if(GameConstants.selectedContinent.Equals("Africa"))
		{
			limit = ControllerScript.AfricanTeams.Length;
			for(int i = 0;i<limit;i++)
			{
				regions[i].SetActive(true);
				regions[i].GetComponent<UISprite>().spriteName = ControllerScript.AfricanTeams[i];
				regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.AfricanTeams[i];
			}
		}
		else if(GameConstants.selectedContinent.Equals("Asia"))
		{
			limit = ControllerScript.AsianTeams.Length;
			for(int i = 0;i<limit;i++)
			{
				regions[i].SetActive(true);
				regions[i].GetComponent<UISprite>().spriteName = ControllerScript.AsianTeams[i];
				regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.AsianTeams[i];
			}
		}
		else if(GameConstants.selectedContinent.Equals("Oceania"))
		{
			limit = ControllerScript.OceanicTeams.Length;
			for(int i = 0;i<limit;i++)
			{
				regions[i].SetActive(true);
				regions[i].GetComponent<UISprite>().spriteName = ControllerScript.OceanicTeams[i];
				regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.OceanicTeams[i];
			}
		}
		else if(GameConstants.selectedContinent.Equals("Europe"))
		{
			limit = ControllerScript.EuropianTeams.Length;
			for(int i = 0;i<limit;i++)
			{
				regions[i].SetActive(true);
				regions[i].GetComponent<UISprite>().spriteName = ControllerScript.EuropianTeams[i];
				regions[i].GetComponent<UIButton>().disabledSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponent<UIButton>().normalSprite = regions[i].GetComponent<UISprite>().spriteName;
				regions[i].GetComponentInChildren<UILabel>().text = ControllerScript.EuropianTeams[i];
			}
		}
	}
	
	public void SelectCountry(UnityEngine.GameObject country)
	{
		// The button's name is its 1-based number. A button named "5" sets team2 and
		// selectedCountry to 5 and saves index 4 under the current continent. A non-numeric name
		// makes int.Parse throw before anything is saved.
		int ind = int.Parse(country.name);
		ControllerScript.team2 = ind;
		
		GameConstants.selectedCountry = ind;
		
		GameConstants.saveMySelectedTeam(GameConstants.selectedContinent, GameConstants.selectedCountry - 1);
		
		GameConstants.loadMySelectedTeam();
		
		// The marker moves only after the newly saved team has been reloaded, through the delayed
		// call.
		Invoke("setCurrentTeamIndicator", 0.1f);
	}
	
	public void backButtonClicked()
	{
		// Returning players go on to the line-up menu with a manager advice line. First-time
		// players only close this menu.
		if(ControllerScript.isPlayingFirstTime() == false)
		{
			GameConstants.managerAdvice = "lets make a lineup";
			Instantiate(Resources.Load("Menus/PlayerLineUpMenu"));
			Destroy(transform.root.gameObject);
		}
		else
		{
			Destroy(transform.root.gameObject);
		}
	}
}
