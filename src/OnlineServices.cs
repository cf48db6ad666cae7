/*
 * Puts the game's ads, remove-ads purchase, sign-in, cloud saving, achievements, analytics and
 * sharing behind methods. It reports results back to the GUIs object, which is looked up by tag on
 * each call. One object survives scene loads and is reached through Instance. The stored purchase
 * result in PlayerPrefs "adsEnabled" gates the banner and interstitial calls, but not the rewarded
 * video or hiding the banner. Cloud loading and posting run as coroutines: CloudDataMessage polls
 * the dataIsLoaded flag that OpenSavedGame(false) sets and its load callback clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using Services;

/// <summary>
/// The game's link to the online services: ads, the "remove ads" purchase, sign-in, cloud save,
/// achievements, events and sharing
/// </summary>
public class OnlineServices : MonoBehaviour
{
	public static OnlineServices Instance;
	/// <summary>
	/// NonSerialized keeps Unity from storing this field with the object, so its value comes only
	/// from the PlayerPrefs read in Awake.
	/// </summary>
	[NonSerialized]
	public bool adsEnabled = true;
	public string rewardedZoneID = "unlockLevelVideo";
	public string removeAdsProductID = "remove_ads";
	public string cloudFileName = "gameData";
	public string screenshotName = "screenshot.png";
	public string shareMessage = "I have solved another level!";
	[NonSerialized]
	public string consoleMessage;
	[NonSerialized]
	public bool dataIsLoaded;
	[NonSerialized]
	public bool isSaving;
	private bool cloudDataLoaded;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(this.gameObject);
		// Defaults to 1, so ads stay on until RemoveAds stores 0.
		adsEnabled = PlayerPrefs.GetInt("adsEnabled", 1) == 1;
	}
	GUIs FindGUIs()
	{
		// Finds whichever GUIs-tagged object exists at the moment of the call. With none,
		// FindWithTag gives null and the GetComponent call throws.
		return GameObject.FindWithTag("GUIs").GetComponent<GUIs>();
	}

	#region Ads
	public bool IsAdsAvalavible()
	{
		return Ads.rewardedVideoReady;
	}
	public void ShowRewardedAd()
	{
		Ads.ShowRewardedVideo(rewardedZoneID, delegate(bool watched) {
			// The watched flag goes straight to GUIs, false included.
			FindGUIs().UnlockFromAds(watched);
		});
	}
	public void ShowAdmonBanner()
	{
		if(adsEnabled)
		{
			Ads.ShowBanner();
		}
	}
	public void HideAdmobBanner()
	{
		// Not gated by adsEnabled, so RemoveAds can take down a banner that is already showing.
		Ads.HideBanner();
	}
	public void ShowInitInterstitialAD()
	{
		if(adsEnabled)
		{
			Ads.ShowInterstitial("init");
		}
	}
	public void ShowFullScreenADS()
	{
		if(adsEnabled)
		{
			Ads.ShowInterstitial("fullScreen");
		}
	}
	#endregion

	#region Store
	public void MakeTransaction()
	{
		// Purchase and Restore share RemoveAds as their callback, so an owned product ends the
		// same way from either.
		Store.Purchase(removeAdsProductID, RemoveAds);
	}
	public void RestoreTransaction()
	{
		Store.Restore(removeAdsProductID, RemoveAds);
	}
	void RemoveAds(bool owned)
	{
		// A false answer changes nothing: ads stay on and GUIs gets no call.
		if(owned)
		{
			adsEnabled = false;
			PlayerPrefs.SetInt("adsEnabled", 0);
			// Saved at once rather than left for a later PlayerPrefs.Save.
			PlayerPrefs.Save();
			HideAdmobBanner();
			FindGUIs().HideRemoveAds();
		}
	}
	#endregion

	#region SignIn
	public bool isAuthenticated()
	{
		return Social.localUser.authenticated;
	}
	public void Autentyfication()
	{
		Social.localUser.Authenticate(delegate(bool success) {
			// Only a failed sign-in reaches GUIs. A success shows nothing here.
			if(!success)
			{
				FindGUIs().WarningMessages(1, false);
			}
		});
	}
	public string GetUserName()
	{
		return Social.localUser.userName;
	}
	public Texture2D GetUserImage()
	{
		return Social.localUser.image;
	}
	public void SignOutExitGame()
	{
		Social.localUser.SignOut();
	}
	#endregion

	#region Cloud
	/// <summary>
	/// saving true- saves GUIs' WebSaveData, false- loads the cloud data into GUIs' savedData
	/// </summary>
	public void OpenSavedGame(bool saving)
	{
		GUIs gui = FindGUIs();
		if(saving)
		{
			isSaving = true;
			CloudSave.Save(cloudFileName, gui.WebSaveData(), delegate(bool success) {
				// isSaving goes back to false whatever success the save reports.
				isSaving = false;
			});
		}
		else
		{
			// Set true before the load starts and cleared only in its callback, after savedData is
			// stored.
			dataIsLoaded = true;
			CloudSave.Load(cloudFileName, delegate(bool success, byte[] data) {
				// savedData is replaced even when the load fails, with whatever bytes the service
				// passes back.
				cloudDataLoaded = success;
				gui.savedData = data;
				dataIsLoaded = false;
			});
		}
	}
	public void PrepareToSave()
	{
		OpenSavedGame(true);
	}
	public void LoadcloudData()
	{
		GUIs gui = FindGUIs();
		gui.WarningMessages(2, true);
		gui.LoadGoogleData();
		StartCoroutine(CloudDataMessage(gui));
	}
	IEnumerator CloudDataMessage(GUIs gui)
	{
		// The do-while waits at least one frame, then keeps waiting while a load is pending. A
		// load that finished inside LoadGoogleData is read on the next frame.
		do
		{
			yield return null;
		} while(dataIsLoaded);
		// Holds the last finished load's result and stays false until any load has finished.
		if(cloudDataLoaded)
		{
			gui.WarningMessages(0, true);
		}
		else
		{
			gui.WarningMessages(2, false);
		}
	}
	#endregion

	#region AchievementsAndEvents
	/// <summary>
	/// Adds the stars to the room's count and reports it out of the room's 30 stars
	/// </summary>
	public void GoogleIncrementalArchivments(int room, int stars)
	{
		// The stars add to a running total per room. For example, room 0 holding 12 plus 3 new
		// stars stores 15 and reports 15 * 100.0 / 30 = 50 percent under "room1Stars".
		int roomStars = PlayerPrefs.GetInt("roomStars" + room) + stars;
		PlayerPrefs.SetInt("roomStars" + room, roomStars);
		PlayerPrefs.Save();
		Social.ReportProgress("room" + (room + 1) + "Stars", roomStars * 100.0 / 30, delegate(bool success) {
			consoleMessage = "roomStars " + roomStars + " reported " + success;
		});
	}
	public void UnlockArchivment(int room, int level)
	{
		// The ids count from 1: room 1, level 4 reports "room2Level5" at 100 percent.
		Social.ReportProgress("room" + (room + 1) + "Level" + (level + 1), 100.0, delegate(bool success) {
			consoleMessage = "threeStars reported " + success;
		});
	}
	public void LevelCompledEvent(int room, int level, int stars)
	{
		Analytics.CustomEvent("LevelCompleted", new Dictionary<string, object> { {"room", room}, {"level", level}, {"stars", stars} });
	}
	public void EnteringToLevelEvent(int room, int level)
	{
		Analytics.CustomEvent("EnteringToLevel", new Dictionary<string, object> { {"room", room}, {"level", level} });
	}
	#endregion

	#region Share
	public void PostMessage(bool twitter)
	{
		StartCoroutine(Post(twitter));
	}
	IEnumerator Post(bool twitter)
	{
		GUIs gui = FindGUIs();
		// GUIs is switched into its screenshot state before the end-of-frame wait and switched
		// back right after the capture is requested.
		gui.TakeScreenshoot(true);
		yield return new WaitForEndOfFrame();
		Application.CaptureScreenshot(screenshotName);
		gui.TakeScreenshoot(false);
		// The flag picks the network. The image path is persistentDataPath plus the same
		// screenshotName given to CaptureScreenshot.
		bool posted = SocialPost.Post(twitter ? "Twitter" : "Facebook", shareMessage, Application.persistentDataPath + "/" + screenshotName);
		gui.WarningMessages(4, posted);
	}
	#endregion
}
