/*
 * Handles taps on the buttons of a rate-us prompt, choosing behaviour from the GameObject's name.
 * Never, Later and Cancel log an analytics event, destroy the prompt and move the game to
 * level-complete. Review and star buttons record the rating flag, then open the store half a
 * second later through RateUs.
 */
using UnityEngine;

public class LevelRateUsListener : MonoBehaviour
{
		GameObject starsPanel;
		void Start ()
		{
				starsPanel = GameObject.FindWithTag ("StarsPanel");
				if (gameObject.name.Equals ("btn_Never")) {
						SubMenuManager.Instance.EnableBackground ();
				}
				// Disables the Radar on the main camera while the prompt is shown.
				Camera.main.GetComponent<Radar> ().enabled = false;
		}
		
		public void BtnOnClick ()
		{
				if (name.Equals ("btn_Never")) {
						GAManager.Instance.LogDesignEvent ("RateUS:Never");
						Destroy (GameObject.FindWithTag ("RateUs"));
						GameManager.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
						// Only Never sets these two flags, and it saves them; Later and Cancel
						// persist nothing.
						Variables.neverRateUs = true;
						UserPrefs.isRatesUS = true;
						UserPrefs.Save ();
				} else if (name.Equals ("btn_Later")) {
						GAManager.Instance.LogDesignEvent ("RateUS:Later");
						Destroy (GameObject.FindWithTag ("RateUs"));
						GameManager.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
				} else if (name.Equals ("btn_Cancel")) {
						GAManager.Instance.LogDesignEvent ("RateUS:Cancel");
						Destroy (GameObject.FindWithTag ("RateUs"));
						GameManager.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
				} else if (name.Equals ("btn_Review")) {
						// Invoke looks RateUs up by name, so renaming that method silently breaks
						// this delay.
						Invoke ("RateUs", 0.5f);
						UserPrefs.isRatesUS = true;
						UserPrefs.Save ();
				} else {
						string name = gameObject.name;
						// The last character of the name gives the count, e.g. "btn_Star3" gives 3
						// and lights Image1 to Image3; a non-digit yields -1, so no star is lit.
						int starsCount = (int)char.GetNumericValue (name [name.Length - 1]);
						for (int i = 1; i <= starsCount; i++) {
								string starName = "Image" + i.ToString ();
								starsPanel.transform.FindChild (starName).gameObject.GetComponent<UnityEngine.UI.Toggle> ().isOn = true;
						}
						Invoke ("RateUs", 0.5f);
						UserPrefs.isRatesUS = true;
						UserPrefs.Save ();
				}
		}
		
		void RateUs ()
		{
				GAManager.Instance.LogDesignEvent ("RateUS:Rate");
				// The Amazon build flag chooses which store scheme to open.
				if (UserPrefs.isAmazonBuild) {
						Application.OpenURL ("amzn://apps/android?p=com.example.citygame");
				} else {
						Application.OpenURL ("market://details?id=com.example.citygame");
				}
				UserPrefs.isRatesUS = true;
				GameManager.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
				Destroy (GameObject.FindWithTag ("RateUs"));
		}
		
		void sendRateUsCall ()
		{
				Debug.Log ("sendRateUsCall");
				Application.OpenURL ("market://details?id=com.example.citygame");
				
		}
}
