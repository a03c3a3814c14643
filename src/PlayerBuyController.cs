/*
 * Shows the unlock state of a player selection menu. Start marks each button as locked or unlocked
 * from UserPrefs.playerUnlockArray, fills the buy panel for the current UserPrefs.playerID and
 * shows the coin total; setBuyPanel is public so a selection handler can refresh it after playerID
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player buy controller.
/// </summary>
public class PlayerBuyController : MonoBehaviour {
	public GameObject[] playerButtons;
	public GameObject buyPanel;
	public Text playerPrice;
	public Text totalCoins;
	public Text playerUnlockText;
	public Image coinsSprite;
	string coinsUnlockText;
	string inAppUnlockText = "Do you want to\npurchase\nall textures\nfor 0.99$?";
	// Use this for initialization
	void Start () {
		coinsUnlockText = "Unlock Texture\nfor\n\t    " + Constants.PLAYER_PRICES[UserPrefs.playerID] + " Coins?";
		setButtonsStatus ();
		setBuyPanel ();
		setTotalCoins ();
	}

	/// <summary>
	/// Child 0 of each button is active only while its unlock entry is false, so playerButtons
	/// needs at least as many entries as playerUnlockArray.
	/// </summary>
	public void setButtonsStatus(){
		for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++) {
			if(UserPrefs.playerUnlockArray[i]){
				playerButtons[i].transform.GetChild(0).gameObject.SetActive(false);
			}else{
				playerButtons[i].transform.GetChild(0).gameObject.SetActive(true);
			}
		}
	}

	public void setBuyPanel(){
		// Each locked branch overwrites coinsUnlockText. Player 1 is unlocked by video, so its
		// coin image is disabled, while player 2 shows its price with the coin image.
		if(UserPrefs.playerUnlockArray[UserPrefs.playerID]){
			buyPanel.SetActive(false);
		}else if(UserPrefs.playerID == 1){
			coinsUnlockText = "Unlock \nVelociraptor\nby\nWatching Video";
			buyPanel.SetActive(true);
			playerUnlockText.text = coinsUnlockText;
			coinsSprite.enabled = false;
		}else if(UserPrefs.playerID == 2){
			coinsUnlockText = "Unlock \nSpinosaurus\nfor\n\t    " + Constants.PLAYER_PRICES[UserPrefs.playerID] + " Coins?";
			buyPanel.SetActive(true);
			playerUnlockText.text = coinsUnlockText;
			coinsSprite.enabled = true;
		}else{
			coinsUnlockText = "Unlock Player\nfor\n\t    " + Constants.PLAYER_PRICES[UserPrefs.playerID] + " Coins?";
			buyPanel.SetActive(true);
			playerUnlockText.text = coinsUnlockText;
			coinsSprite.enabled = false;
		}
	}

	public void setTotalCoins(){
		totalCoins.text = UserPrefs.totalCoins.ToString();
	}
}
