using UnityEngine;

/// <summary>
/// The header bar, on the Header-tagged object.
/// </summary>
public class HeaderMenuListener : MonoBehaviour {
	
	public UILabel coinsLabel;
	
	public void updateCoins()
	{
		coinsLabel.text = "" + GameConstants.getCoins();
	}
}
