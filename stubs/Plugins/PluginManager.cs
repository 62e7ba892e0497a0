// Stand-in for the publisher SDK's PluginManager facade (achievements, analytics, native popups,
// rate-this-app and in-app purchase callbacks). No such service can be reached here: achievement
// progress is kept in PlayerPrefs, logged events go nowhere, popups are not shown, and the callbacks
// are raised only by the host (as the native side would), never by this stand-in.
using System;
using UnityEngine;

public static class PluginManager
{
	/// <summary>Raised when the player has rated the app.</summary>
	public static Action RateThisAppSuccessEvent;

	/// <summary>Raised when the rate-this-app request did not end in a rating.</summary>
	public static Action RateThisAppFailEvent;

	/// <summary>Raised with the product id of a completed in-app purchase.</summary>
	public static Action<string> PurchaseInappSucesfullEvent;

	/// <summary>Raised with the label of the native popup button that was pressed.</summary>
	public static Action<string> PopupButtonClickEvent;

	const string AchievementKey = "Achievement_";

	/// <summary>Always ready: there is no native layer to wait for.</summary>
	public static bool IsPluginManagerReady
	{
		get { return true; }
	}

	/// <summary>Reached once its progress is 100.</summary>
	public static bool IsAchievementReached(string achievement)
	{
		return PlayerPrefs.GetInt(AchievementKey + achievement, 0) >= 100;
	}

	/// <summary>Progress in percent; it never goes down.</summary>
	public static void ReportAchievement(string achievement, int progress)
	{
		if (progress > PlayerPrefs.GetInt(AchievementKey + achievement, 0))
			PlayerPrefs.SetInt(AchievementKey + achievement, progress);
	}

	/// <summary>Steps add up to the progress.</summary>
	public static void ReportAchievementStep(string achievement, int steps)
	{
		PlayerPrefs.SetInt(AchievementKey + achievement, PlayerPrefs.GetInt(AchievementKey + achievement, 0) + steps);
	}

	public static void LogEvent(string eventName)
	{
	}

	/// <summary>A native popup cannot be shown here; it is only logged. Its answer comes through
	/// PopupButtonClickEvent.</summary>
	public static void ShowPopup(string title, string text, string[] buttons)
	{
		Debug.Log("Popup: " + title + " - " + text + " [" + string.Join(", ", buttons) + "]");
	}
}
