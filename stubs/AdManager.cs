// Stand-in for the ad service, which can't be had here: there is no ad network, so no ad shows and a
// rewarded video gives no reward.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public void ChangeState()
	{
		Debug.Log("AdManager " + AdConstants.currentState + ": no ad network here, no ad shown");
	}
}
