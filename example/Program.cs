// The host, doing the engine's part: builds the scene, then runs a frame for each command typed.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		BuildScene ();
		PrintScene ();
		string line;
		// Commands are read until input ends. Each command is applied, then one frame runs and the
		// whole scene is printed, so the printout shows what that frame did.
		while ((line = Console.ReadLine ()) != null) {
			// The line is split into at most three words so the text after "type NAME" keeps its
			// spaces. For example, "type TweetField Level done" gives type, TweetField and "Level
			// done".
			string[] words = line.Split (' ', 3);
			float seconds = 0;
			if (words [0] == "type") {
				GameObject.Find (words [1]).GetComponent<InputField> ().text = words [2];
			} else if (words [0] == "login") {
				TwitterManager.login (words.Length > 1 ? words [1] : "");
			} else if (words [0] == "wait") {
				// Only "wait" moves the clock. Other commands run their frame with zero seconds,
				// so anything scheduled with Invoke and a delay fires only after enough waiting.
				seconds = float.Parse (words [1], CultureInfo.InvariantCulture);
			} else {
				// Any other line reads "object method [number]". The first active object with that
				// name gets the message, with the number as its argument, or null when none is
				// given.
				GameObject.Find (words [0]).SendMessage (words [1], words.Length > 2 ? int.Parse (words [2]) : null);
			}
			MonoBehaviour.Step (seconds);
			PrintScene ();
		}
	}

	// Destroys any earlier scene, builds the new one and runs its first frame.
	public static void BuildScene ()
	{
		// Roots are copied to a list first, because Destroy removes entries from the scene list
		// being read. Children are destroyed with their roots.
		foreach (GameObject old in GameObject.scene.Where (found => found.transform.parent == null).ToList ())
			GameObject.Destroy (old);
		GameObject camera = Make ("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<Radar> ();
		SubMenuManager subMenu = Make ("SubMenuManager").AddComponent<SubMenuManager> ();
		subMenu.background = Make ("Background", subMenu.gameObject);
		subMenu.background.SetActive (false);
		Make ("SocialManager", null, "SocialManager").AddComponent<SocialManager> ();
		Make ("btn_Tweet").AddComponent<SocialManagerLocalize> ();
		GameObject popup = Make ("TweetPopup", null, "TweetPopup");
		GameObject field = Make ("TweetField", popup);
		field.AddComponent<InputField> ();
		field.AddComponent<SocialManagerLocalize> ();
		// The popup is kept as a prefab under this path. Resources.Add also destroys it, so the
		// popup itself is no longer in the scene.
		Resources.Add ("uGUIMenus/TweetPopup", popup);
		GameObject rateUs = Make ("RateUs", null, "RateUs");
		GameObject stars = Make ("StarsPanel", rateUs, "StarsPanel");
		// There are five stars. Each Image under StarsPanel holds a Toggle, and each btn_Star with
		// the same number is a listener on the RateUs root.
		for (int i = 1; i <= 5; i++) {
			Make ("Image" + i, stars).AddComponent<Toggle> ();
			Make ("btn_Star" + i, rateUs).AddComponent<LevelRateUsListener> ();
		}
		foreach (string button in new string[] { "btn_Never", "btn_Later", "btn_Cancel", "btn_Review" })
			Make (button, rateUs).AddComponent<LevelRateUsListener> ();
		GameObject models = Make ("MenuPlayers");
		GameObject menu = Make ("PlayerMenu");
		menu.AddComponent<Canvas> ();
		PlayerChoiceHandler choice = menu.AddComponent<PlayerChoiceHandler> ();
		PlayerBuyController buy = menu.AddComponent<PlayerBuyController> ();
		// There are three characters, matching the three prices in Constants.PLAYER_PRICES and the
		// three unlock flags in UserPrefs. Each button gets a Lock child.
		buy.playerButtons = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			Make ("Player" + i, models);
			buy.playerButtons [i] = Make ("btn_Player" + i, menu);
			Make ("Lock", buy.playerButtons [i]);
		}
		buy.buyPanel = Make ("BuyPanel", menu);
		buy.playerUnlockText = Make ("UnlockText", buy.buyPanel).AddComponent<Text> ();
		buy.coinsSprite = Make ("Coins", buy.buyPanel).AddComponent<Image> ();
		buy.totalCoins = Make ("TotalCoins", menu).AddComponent<Text> ();
		// Every public Image field of PlayerChoiceHandler gets its own child of PlayerMenu named
		// after the field, so the printout shows each image by its field name.
		foreach (FieldInfo image in typeof (PlayerChoiceHandler).GetFields ().Where (found => found.FieldType == typeof (Image)))
			image.SetValue (choice, Make (image.Name, menu).AddComponent<Image> ());
		// Runs the first frame so every component added above gets Start before any command is
		// read.
		MonoBehaviour.Step (0);
	}

	static GameObject Make (string name, GameObject parent = null, string tag = null)
	{
		GameObject made = new GameObject (name);
		// A null tag means the object has no tag, so FindWithTag never returns it for a named tag.
		made.tag = tag;
		if (parent != null)
			made.transform.SetParent (parent.transform);
		return made;
	}

	public static void PrintScene ()
	{
		foreach (GameObject root in GameObject.scene.Where (found => found.transform.parent == null))
			Print (root, "");
	}

	static void Print (GameObject shown, string indent)
	{
		// Each object prints on one line: its indented name, " (hidden)" if it is itself inactive,
		// then its texts, input texts and toggle states, and each disabled Behaviour by type name.
		// For example, "    Image3 on".
		string line = indent + shown.name + (shown.activeSelf ? "" : " (hidden)");
		foreach (Component part in shown.components) {
			if (part is Text text)
				line += " \"" + text.text + "\"";
			if (part is InputField field)
				line += " \"" + field.text + "\"";
			if (part is Toggle toggle)
				line += toggle.isOn ? " on" : " off";
			if (part is Behaviour behaviour && !behaviour.enabled)
				line += " " + part.GetType ().Name + " off";
		}
		// Newlines inside texts are escaped so each object stays on one printed line, which the
		// tests' substring checks depend on.
		Console.WriteLine (line.Replace ("\n", "\\n"));
		foreach (Transform child in shown.transform.children)
			Print (child.gameObject, indent + "  ");
	}
}
