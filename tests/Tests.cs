/*
 * Runs the game's scripts through the host scene and checks both the console log and the scene
 * printout. The constructor resets the saved preferences, sends console output into a buffer and
 * rebuilds the scene, so each test starts from the same first frame. Parallel runs are turned off
 * because the scene, clock and preferences are all static. Click sends a message and then runs a
 * zero-second frame. Scene clears the buffer before printing, so Log afterwards holds that
 * printout plus anything logged later.
 */
using System;
using System.IO;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Tests
{
	StringWriter output = new StringWriter ();

	public Tests ()
	{
		UserPrefs.isAmazonBuild = false;
		UserPrefs.playerID = 0;
		UserPrefs.playerUnlockArray = new bool[] { true, false, false };
		// Saved before the scene is built so that anything the scripts load matches these values,
		// not what an earlier test left.
		UserPrefs.Save ();
		Console.SetOut (output);
		Program.BuildScene ();
	}

	string Log { get { return output.ToString (); } }

	void Click (string name, string method, object value = null)
	{
		GameObject.Find (name).SendMessage (method, value);
		MonoBehaviour.Step (0);
	}

	string Scene ()
	{
		output.GetStringBuilder ().Clear ();
		Program.PrintScene ();
		return Log;
	}

	[Fact]
	public void RateUsOpensOverTheBackgroundWithTheRadarOff ()
	{
		Assert.NotNull (GameObject.Find ("Background"));
		Assert.False (Camera.main.GetComponent<Radar> ().enabled);
	}

	[Fact]
	public void StarsLightAtOnceAndTheStoreOpensHalfASecondLater ()
	{
		Click ("btn_Star3", "BtnOnClick");
		// At 0.4 seconds the stars are already lit but the store has not opened. The next 0.1
		// seconds reaches the half-second delay.
		MonoBehaviour.Step (0.4f);
		Assert.Contains ("    Image3 on\n    Image4 off\n", Scene ());
		Assert.DoesNotContain ("OpenURL", Log);
		MonoBehaviour.Step (0.1f);
		Assert.Contains ("RateUS:Rate\nOpenURL market://details?id=com.example.citygame\nPlay sound LEVELCOMPLETIONSOUND\nGame state LEVELCOMPLETE\n", Log);
		Assert.Null (GameObject.FindWithTag ("RateUs"));
		// The flag is cleared and then reloaded, which shows that rating saved it as set.
		UserPrefs.isRatesUS = false;
		UserPrefs.Load ();
		Assert.True (UserPrefs.isRatesUS);
	}

	[Fact]
	public void ReviewOpensTheAmazonStoreOnAnAmazonBuildWithNoStarLit ()
	{
		UserPrefs.isAmazonBuild = true;
		Click ("btn_Review", "BtnOnClick");
		// Review lights no star, so the first image stays off.
		Assert.Contains ("    Image1 off\n", Scene ());
		MonoBehaviour.Step (0.5f);
		Assert.Contains ("RateUS:Rate\nOpenURL amzn://apps/android?p=com.example.citygame\n", Log);
	}

	[Theory]
	[InlineData ("Later")]
	[InlineData ("Cancel")]
	[InlineData ("Never")]
	public void LaterCancelAndNeverCloseTheDialogAndCompleteTheLevel (string button)
	{
		Click ("btn_" + button, "BtnOnClick");
		Assert.Contains ("RateUS:" + button + "\nPlay sound LEVELCOMPLETIONSOUND\nGame state LEVELCOMPLETE\n", Log);
		Assert.Null (GameObject.FindWithTag ("RateUs"));
	}

	[Fact]
	public void NeverClosesTheDialogForGood ()
	{
		Click ("btn_Never", "BtnOnClick");
		Assert.True (Variables.neverRateUs && UserPrefs.isRatesUS);
	}

	[Fact]
	public void ChoiceScreenOpensOnTheSavedCharacterUnlocksAndCoins ()
	{
		UserPrefs.playerID = 2;
		UserPrefs.totalCoins = 750;
		UserPrefs.playerUnlockArray = new bool[] { true, true, false };
		UserPrefs.Save ();
		// Zeroing the fields after saving shows that the rebuilt scene uses the saved values
		// rather than the ones in memory.
		UserPrefs.playerID = UserPrefs.totalCoins = 0;
		Program.BuildScene ();
		Canvas canvas = GameObject.Find ("PlayerMenu").GetComponent<Canvas> ();
		Assert.True (canvas.renderMode == RenderMode.ScreenSpaceCamera && canvas.worldCamera == Camera.main);
		string scene = Scene ();
		Assert.Contains ("  Player0 (hidden)\n  Player1 (hidden)\n  Player2\n", scene);
		Assert.Contains ("  btn_Player1\n    Lock (hidden)\n  btn_Player2\n    Lock\n", scene);
		// Character 2 costs 1000 coins, and the 750 saved coins show in TotalCoins.
		Assert.Contains ("1000 Coins?\"\n    Coins\n  TotalCoins \"750\"\n", scene);
		Assert.Contains ("  playerThreeDefault Image off\n  playerThreeSelect\n  playerThreeSelectCoins\n  playerTwoSelectVide Image off\n", scene);
	}

	[Fact]
	public void ChoosingACharacterShowsItWithItsOffer ()
	{
		// onBtnClick takes the character index as its argument.
		Click ("PlayerMenu", "onBtnClick", 1);
		Assert.Contains ("Play sound BUTTONCLICKSOUND", Log);
		string scene = Scene ();
		Assert.Contains ("  Player0 (hidden)\n  Player1\n", scene);
		Assert.Contains ("Video\"\n    Coins Image off\n", scene);
		Assert.Contains ("  playerTwoDefault Image off\n  playerTwoSelect\n  playerThreeDefault\n", scene);
		Click ("PlayerMenu", "onBtnClick", 2);
		Assert.Contains ("  Player1 (hidden)\n  Player2\n", Scene ());
		// Log now holds the printout made by Scene on the line above.
		Assert.Contains ("Coins?\"\n    Coins\n", Log);
		Click ("PlayerMenu", "onBtnClick", 0);
		Assert.Contains ("  BuyPanel (hidden)\n", Scene ());
		Assert.Contains ("  playerOneDefault Image off\n  playerOneSelect\n  playerTwoDefault\n", Log);
	}

	[Fact]
	public void LoginOpensOnePrefilledPopupAndAFailedLoginNone ()
	{
		TwitterManager.login ("");
		Assert.Contains ("Twitter login failed", Log);
		Assert.Null (GameObject.FindWithTag ("TweetPopup"));
		TwitterManager.login ("bob");
		TwitterManager.login ("bob");
		MonoBehaviour.Step (0);
		// Splitting on the popup line with its prefilled field gives two pieces only when it
		// appears exactly once, so two logins open a single popup.
		Assert.Equal (2, Scene ().Split ("TweetPopup\n  TweetField \"Be a").Length);
	}

	[Fact]
	public void PostingSendsTheTypedTextAndClosesThePopup ()
	{
		TwitterManager.login ("bob");
		GameObject.Find ("TweetField").GetComponent<InputField> ().text = "Level done";
		Click ("TweetField", "saveTweetText");
		Click ("TweetField", "postTweet");
		Assert.Contains ("Twitter status posted: Level done", Log);
		Assert.Null (GameObject.FindWithTag ("TweetPopup"));
	}

	[Fact]
	public void ClosingThePopupEndsItsLoginCallbacks ()
	{
		TwitterManager.login ("bob");
		Click ("btn_Tweet", "hideTwitterDialogue");
		Assert.Null (GameObject.FindWithTag ("TweetPopup"));
		TwitterManager.login ("bob");
		// Three pieces means "Successfully" appears exactly twice in the log.
		Assert.Equal (3, Log.Split ("Successfully").Length);
	}
}
