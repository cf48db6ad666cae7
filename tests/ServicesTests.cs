/*
 * These tests cover the game's online services: rewarded-video unlocks, banner visibility, the
 * remove-ads purchase and its restore, sign-in with cloud progress, sharing, exit and progress
 * reporting. Each test drives its own Session with typed commands, then checks the screen listing,
 * the save file or static state on the service classes. Some tests set static switches such as
 * Ads.watchToEnd or Social.localUser.refuseSignIn before playing, and Session's assembly attribute
 * makes the tests run one at a time.
 */
using System.IO;
using System.Linq;
using Services;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	[Fact]
	public void VideoButtonUnlocksAndSavesTheLockedLevel()
	{
		using(Session game = new Session())
		{
			// Tapping the first unlock button plays a video to its end. The save then shows level
			// index 1 of room 0 unlocked while index 2 stays locked.
			game.Do("wait 2", "tap mainMenuButtonPlay.png", "wait 1", "tap unlockLevel.png 0", "wait 1");
			Assert.Contains("button levelSelectUnlocked.png x2", game.Screen);
			Assert.False(game.Saved[0].isLocked[1]);
			Assert.True(game.Saved[0].isLocked[2]);
		}
	}

	[Fact]
	public void AVideoClosedBeforeItsEndUnlocksNothing()
	{
		using(Session game = new Session())
		{
			Ads.watchToEnd = false;
			game.Do("wait 2", "tap mainMenuButtonPlay.png", "wait 1", "tap unlockLevel.png 0", "wait 1");
			// Carriage returns are stripped so that the newline check holds under either line
			// ending. A newline straight after the name means no count suffix follows it.
			Assert.Contains("button levelSelectUnlocked.png\n", game.Screen.Replace("\r", ""));
			// This Session was built without a save, so the file exists only if the game wrote
			// one.
			Assert.False(File.Exists(game.dataPath + "/gameData.omg"));
		}
	}

	[Fact]
	public void BannerShowsInMenusOverTheGameAndHidesInPlay()
	{
		using(Session game = new Session())
		{
			// Do returns what the last command printed, so joining it with Screen catches the
			// banner state whether it was printed during the wait or shows in the listing.
			Assert.Contains("banner hidden", game.Do("wait 2") + game.Screen);
			game.Do("tap mainMenuButtonPlay.png", "wait 1.5");
			Assert.Contains("banner shown", game.Screen);
			game.Do("tap levelSelectUnlocked.png 0", "wait 4");
			Assert.Contains("banner hidden", game.Screen);
			game.Do("tap pause.png", "wait 1");
			Assert.Contains("banner shown", game.Screen);
			game.Do("tap resume.png", "wait 1");
			Assert.Contains("banner hidden", game.Screen);
			game.Do("goal", "wait 3");
			Assert.Contains("banner shown", game.Screen);
		}
	}

	[Fact]
	public void RemoveAdsIsUnpaidUnlessTheStoreOwnsIt()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2", "tap removeADS.png");
			Assert.Contains("Store: remove_ads not paid", game.output.ToString());
			Assert.True(OnlineServices.Instance.adsEnabled);
			Assert.Contains("button removeADS.png", game.Screen);
			// This marks the product as owned, so the same tap that failed above now succeeds.
			Store.OwnForTest("remove_ads");
			game.Do("tap removeADS.png");
			Assert.False(OnlineServices.Instance.adsEnabled);
			Assert.DoesNotContain("removeADS.png", game.Screen);
			// Restart saves PlayerPrefs and starts again on the same folder, so the checks that
			// follow show the purchase outlasting the run.
			game.Restart();
			game.Do("wait 2");
			Assert.DoesNotContain("removeADS.png", game.Screen);
			game.Play();
			game.Do("tap pause.png", "wait 1");
			Assert.Contains("banner hidden", game.Screen);
			game.Do("tap resume.png", "wait 1", "goal", "wait 3");
			Assert.Contains("banner hidden", game.Screen);
			// The loop finishes a level twenty more times, and no interstitial may be counted.
			for(int i = 0; i < 20; i++) game.Do("tap levelComplettedRestart.png", "wait 3", "goal", "wait 3");
			Assert.Equal(0, Ads.interstitialsShown);
		}
	}

	[Fact]
	public void RestorePurchaseRestoresOnlyWhatTheStoreOwns()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2", "tap settings.png", "tap restorePurchase.png");
			Assert.Contains("Store: nothing to restore", game.output.ToString());
			Assert.True(OnlineServices.Instance.adsEnabled);
			Store.OwnForTest("remove_ads");
			game.Do("tap restorePurchase.png");
			Assert.False(OnlineServices.Instance.adsEnabled);
			Assert.DoesNotContain("removeADS.png", game.Screen);
		}
	}

	[Fact]
	public void SignInHidesTheButtonAndTheCloudGivesBackTheProgress()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2", "tap gPlus.png");
			Assert.Contains("text \"Signing in...\"", game.Screen);
			game.Do("wait 2");
			Assert.True(Social.localUser.authenticated);
			Assert.DoesNotContain("gPlus.png", game.Screen);
			Assert.DoesNotContain("text \"", game.Screen);
			game.Do("tap mainMenuButtonPlay.png", "wait 1", "tap levelSelectUnlocked.png 0", "wait 4", "star 0", "star 1", "goal", "wait 3");
			// With the local save deleted, progress seen after the next sign-in can only come back
			// from the cloud.
			File.Delete(game.dataPath + "/gameData.omg");
			game.Restart();
			Assert.False(Social.localUser.authenticated);
			game.Do("wait 2", "tap buttonTextBckg.png 1", "tap gPlus.png", "wait 2", "tap mainMenuButtonPlay.png", "wait 1");
			Assert.Contains("button levelSelectUnlocked.png x2", game.Screen);
			// Star sprite 2 matches the two stars collected before the goal.
			Assert.Contains("sprite levelSelectRatingStar_2.png", game.Screen);
		}
	}

	[Fact]
	public void ARefusedSignInShowsTheLoginError()
	{
		using(Session game = new Session())
		{
			Social.localUser.refuseSignIn = true;
			game.Do("wait 2", "tap gPlus.png", "wait 1");
			Assert.Contains("text \"Sign-in failed\"", game.Screen);
			Assert.False(Social.localUser.authenticated);
		}
	}

	[Theory]
	[InlineData("shareTwitter.png", "Twitter")]
	[InlineData("shareFacebook.png", "Facebook")]
	public void SharingPostsAScreenshotAndSaysSo(string button, string network)
	{
		using(Session game = new Session())
		{
			game.Play();
			game.Do("goal", "wait 3");
			// Touch is called directly rather than through Do, so the screen is read before any
			// time passes, while the share buttons and the next-level button are hidden.
			Assert.True(UIToolkit.Touch(button, 0));
			Assert.DoesNotContain("levelComplettedNextLevel.png", game.Screen);
			Assert.DoesNotContain(button, game.Screen);
			game.Do("wait 0.02");
			// Single also asserts that exactly one post was made.
			Assert.StartsWith(network + ": ", SocialPost.posts.Single());
			Assert.True(File.Exists(game.dataPath + "/screenshot.png"));
			Assert.Contains("button " + button, game.Screen);
			Assert.Contains("text \"Posted!\"", game.Screen);
		}
	}

	[Fact]
	public void ExitYesSignsOutAndQuits()
	{
		using(Session game = new Session())
		{
			// Escape opens the exit prompt, and yes quits after signing out.
			game.Do("wait 2", "tap gPlus.png", "wait 2", "key escape", "tap yes.png");
			Assert.True(Engine.quit);
			Assert.False(Social.localUser.authenticated);
		}
	}

	[Fact]
	public void FinishedLevelsReportTheRoomsStarsOutOfThirtyAndEvents()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2", "tap gPlus.png", "wait 2", "tap mainMenuButtonPlay.png", "wait 1", "tap levelSelectUnlocked.png 0", "wait 4");
			game.Do("star 0", "star 1", "goal", "wait 3");
			// Two stars out of thirty give 6.667 percent, compared to six decimals. The level
			// entry is missing until all three stars are collected.
			Assert.Equal(2 * 100.0 / 30, Social.progress["room1Stars"], 6);
			Assert.False(Social.progress.ContainsKey("room1Level1"));
			game.Do("tap levelComplettedRestart.png", "wait 3", "star 0", "star 1", "star 2", "goal", "wait 3");
			Assert.Equal(3 * 100.0 / 30, Social.progress["room1Stars"], 6);
			Assert.Equal(100.0, Social.progress["room1Level1"]);
			game.Do("tap levelComplettedNextLevel.png", "wait 4");
			// Each analytics event is flattened to its name plus its values joined by commas; the
			// last number tracks the stars, first 2 and then 3.
			string[] events = UnityEngine.Analytics.Analytics.events.Select(e => e.Key + " " + string.Join(",", e.Value.Values)).ToArray();
			Assert.Equal(new[] { "LevelCompleted 0,0,2", "LevelCompleted 0,0,3", "EnteringToLevel 0,1" }, events);
		}
	}
}
