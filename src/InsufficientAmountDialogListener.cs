/*
 * On Start, copies the static description, the close-button flag and GameConstants.neededCoins
 * into the dialog, so callers set them before it starts. Either button destroys the dialog's root
 * object, and confirm first raises the static event if anything subscribed.
 */
using UnityEngine;

/// <summary>
/// The SubMenus/InsufficientAmoutDialog menu: it also shows how many coins are missing.
/// </summary>
public class InsufficientAmountDialogListener : MonoBehaviour {
	
	public static event AlertDialogManager.OnClickEvent AlertDialogConfirmButtonClicked;
	
	public static string descriptionText;
	public static bool enableCloseButton;
	
	public UILabel descriptionLabel;
	public UILabel neededCoinsLabel;
	public GameObject closeButton;
	
	void Start()
	{
		descriptionLabel.text = descriptionText;
		neededCoinsLabel.text = "" + GameConstants.neededCoins;
		closeButton.SetActive(enableCloseButton);
	}
	
	public void confirmButtonClicked()
	{
		if(AlertDialogConfirmButtonClicked != null)
		{
			AlertDialogConfirmButtonClicked();
		}
		Destroy(transform.root.gameObject);
	}
	
	public void closeButtonClicked()
	{
		Destroy(transform.root.gameObject);
	}
}
