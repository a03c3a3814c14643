/*
 * Drives the player selection menu. Start loads UserPrefs and takes one child of "MenuPlayers" per
 * unlock flag as the player models. Each click stores the chosen index in UserPrefs.playerID,
 * shows only that model, swaps the buttons' default and select images and asks PlayerBuyController
 * to refresh its buy panel. Unlock entries 1 and 2 are read directly, so at least three flags are
 * expected.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerChoiceHandler : MonoBehaviour {
	GameObject 			playerContainer;
	GameObject[] 		players;
	public PlayerBuyController buyController;
	PlayerTextureHandler textureHandler;
	Text				playerDescription;
	[SerializeField]
	GameObject[] 		playerName;
	public Image playerOneDefault;
	public Image playerOneSelect;
	public Image playerTwoDefault;
	public Image playerTwoSelect;
	public Image playerThreeDefault;
	public Image playerThreeSelect;
	public Image playerThreeSelectCoins;
	public Image playerTwoSelectVide;

	/// <summary>
	/// Sets the canvas to screen-space-camera mode, drawn through the main camera.
	/// </summary>
	void Awake(){
		Canvas canvas = GetComponent<Canvas> ();
		canvas.renderMode = RenderMode.ScreenSpaceCamera;
		canvas.worldCamera = Camera.main;
	}

	void Start () {
		UserPrefs.Load ();
		players = new GameObject[UserPrefs.playerUnlockArray.Length];

		playerContainer 	= GameObject.Find ("MenuPlayers");

		// Child i of MenuPlayers is used as the model for player i, so the children must follow
		// the unlock-array order; all start hidden until setPlayerOnScreen shows one.
		for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++) {
			players[i]				= playerContainer.transform.GetChild(i).gameObject;
			players[i].SetActive(false);
		}

		// Replaces any controller assigned in the inspector with the one on this same GameObject.
		buyController = GetComponent<PlayerBuyController> ();
		setPlayerOnScreen ();
	}

	public void onBtnClick(int playerNum){
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		for (int i = 0; i < players.Length; i++) {
			players[i].SetActive(false);
		}
		UserPrefs.playerID = playerNum;

		setPlayerOnScreen ();
		buyController.setBuyPanel ();
	}

	/// <summary>
	/// Activates only the selected model, so callers hide the others first. The coin marker on
	/// button three and the video marker on button two are disabled once those players are
	/// unlocked. An ID outside 0 to 2 leaves the button images unchanged.
	/// </summary>
	public void setPlayerOnScreen(){
		players[UserPrefs.playerID].SetActive (true);
		if (UserPrefs.playerUnlockArray [2]) {
			playerThreeSelectCoins.enabled = false;
		}
		if (UserPrefs.playerUnlockArray [1]) {
			playerTwoSelectVide.enabled=false;
		}
		switch (UserPrefs.playerID) {
		case 0:
			playerOneSelect.enabled = true;
			playerTwoDefault.enabled = true;
			playerThreeDefault.enabled = true;
			playerOneDefault.enabled = false;
			playerTwoSelect.enabled = false;
			playerThreeSelect.enabled = false;
			if (UserPrefs.playerUnlockArray [2]) {
				playerThreeSelectCoins.enabled = false;
			}
			if (UserPrefs.playerUnlockArray [1]) {
				playerTwoSelectVide.enabled=false;
			}
			break;
		case 1:
			playerTwoSelect.enabled = true;
			playerOneDefault.enabled = true;
			playerThreeDefault.enabled = true;
			playerTwoDefault.enabled = false;
			playerOneSelect.enabled = false;
			playerThreeSelect.enabled = false;
			if (UserPrefs.playerUnlockArray [2]) {
				playerThreeSelectCoins.enabled = false;
			}
			break;
		case 2:
			playerOneDefault.enabled = true;
			playerTwoDefault.enabled = true;
			playerThreeDefault.enabled = false;
			playerOneSelect.enabled = false;
			playerTwoSelect.enabled = false;
			playerThreeSelect.enabled = true;
			if (UserPrefs.playerUnlockArray [1]) {
				playerTwoSelectVide.enabled=false;
			}
			break;
		}
	}
}
