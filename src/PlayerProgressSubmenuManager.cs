/*
 * Shows the player's overall win rate as a whole percentage and a zero-to-three star rating,
 * computed once in Awake from ControllerScript's match totals.
 */
using UnityEngine;

public class PlayerProgressSubmenuManager : MonoBehaviour {

    public UILabel winPercentageLabel;
    public UISprite starsSprite;

    // Use this for initialization
    void Awake() {
        float wins = ControllerScript.totalNumberOfMatchesWon();
        float totalMatches = ControllerScript.totalNumberOfMatchesPlayed();
        float result = 0;

        // With no matches played this skips the division by zero and shows 0% with no stars.
        if (totalMatches > 0)
        {
            result = (wins / totalMatches) * 100;
            // The cast truncates: 2 wins out of 3 gives 66.67, shown as 66% with two stars.
            winPercentageLabel.text = "" + (int)result + "%";

            // Bands are below 30 for none, 30 to under 50 for one, 50 to under 90 for two, and 90
            // to 100 for three.
            if (result < 30)
            {
                starsSprite.spriteName = "0_star";
            }
            else if (result < 50)
            {
                starsSprite.spriteName = "1_star";
            }
            else if (result < 90)
            {
                starsSprite.spriteName = "2_star";
            }
            else if (result <= 100)
            {
                starsSprite.spriteName = "3_star";
            }
        }
        else
        {
            winPercentageLabel.text = "0%";
            starsSprite.spriteName = "0_star";
        }
    }

    public void PlayerchievementsButtonClicked()
    {
    }
}
