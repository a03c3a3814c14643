using System;
using System.IO;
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
		UserPrefs.Save ();
		Console.SetOut (output);
		Program.BuildScene ();
	}

	void Click (string name, string method, object value = null)
	{
		GameObject.Find (name).SendMessage (method, value);
		MonoBehaviour.Step (0);
	}

	string Scene ()
	{
		output.GetStringBuilder ().Clear ();
		Program.PrintScene ();
		return output.ToString ();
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
		MonoBehaviour.Step (0.4f);
		Assert.Contains ("    Image3 on\n    Image4 off\n", Scene ());
		Assert.DoesNotContain ("OpenURL", output.ToString ());
		MonoBehaviour.Step (0.1f);
		Assert.Contains ("RateUS:Rate\nOpenURL market://details?id=com.example.citygame\nPlay sound LEVELCOMPLETIONSOUND\nGame state LEVELCOMPLETE\n", output.ToString ());
		Assert.Null (GameObject.FindWithTag ("RateUs"));
		UserPrefs.Load ();
		Assert.True (UserPrefs.isRatesUS);
	}

	[Fact]
	public void ReviewOpensTheAmazonStoreOnAnAmazonBuildWithNoStarLit ()
	{
		UserPrefs.isAmazonBuild = true;
		Click ("btn_Review", "BtnOnClick");
		Assert.Contains ("    Image1 off\n", Scene ());
		MonoBehaviour.Step (0.5f);
		Assert.Contains ("RateUS:Rate\nOpenURL amzn://apps/android?p=com.example.citygame\n", output.ToString ());
	}

	[Theory]
	[InlineData ("Later")]
	[InlineData ("Cancel")]
	public void LaterAndCancelCloseTheDialogAndCompleteTheLevel (string button)
	{
		Click ("btn_" + button, "BtnOnClick");
		Assert.Contains ("RateUS:" + button + "\nPlay sound LEVELCOMPLETIONSOUND\nGame state LEVELCOMPLETE\n", output.ToString ());
		Assert.Null (GameObject.FindWithTag ("RateUs"));
	}

	[Fact]
	public void NeverClosesTheDialogForGood ()
	{
		Click ("btn_Never", "BtnOnClick");
		Assert.Contains ("RateUS:Never", output.ToString ());
		Assert.DoesNotContain ("Game state", output.ToString ());
		Assert.Null (GameObject.FindWithTag ("RateUs"));
		Assert.True (Variables.neverRateUs && UserPrefs.isRatesUS);
	}
}
