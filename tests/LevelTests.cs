/*
 * Drives the game through a Session by text commands (taps, waits, stars, the goal, bounces) and
 * checks the screen text from Do and Screen, the saved progress in Saved and a few engine values.
 * Saved is indexed by room and then by level within the room. The asserted scene names follow from
 * that: room r, level i is Level(5 + 10r + i). So Saved[0] index 9 is Level14, Saved[1] index 0 is
 * Level15 and Saved[3] index 9 is Level44.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void AnUnlockedLevelLoadsWithPauseAndHelp()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2", "tap mainMenuButtonPlay.png", "wait 1");
			// Only the first level button of the first room is enabled, so tapping index 1 finds
			// none. Tapping index 0 shows the loading screen before the level.
			Assert.StartsWith("no shown, enabled button", game.Do("tap levelSelectUnlocked.png 1"));
			Assert.Contains("gui loading", game.Do("tap levelSelectUnlocked.png 0"));
			Assert.Contains("text \"Loading...\"", game.Screen);
			Assert.Contains("gui inGame", game.Do("wait 4"));
			string screen = game.Screen;
			Assert.Contains("scene Level5", screen);
			Assert.Contains("button pause.png", screen);
			Assert.Contains("button help.png", screen);
		}
	}

	[Fact]
	public void ALevelOfTheNextRoomPlaysWhenItsVideoUnlocksIt()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2", "tap mainMenuButtonPlay.png", "wait 1", "tap nextRoom.png", "wait 1", "tap unlockLevel.png 0", "wait 1");
			// Unlocking in the second room opens Saved[1] level 0 without opening the first room's
			// second level, and that level loads as Level15.
			Assert.False(game.Saved[1].isLocked[0]);
			Assert.True(game.Saved[0].isLocked[1]);
			game.Do("tap levelSelectUnlocked.png 0", "wait 4");
			Assert.Contains("scene Level15 | gui inGame", game.Screen);
		}
	}

	[Fact]
	public void TrampolineImpulseFollowsTheFallingSpeedBetweenHalfAndFull()
	{
		using(Session game = new Session())
		{
			game.Play();
			// With useVelocityForBounciness on, the up speed falls with the falling speed: -3
			// gives 7, -0.7 gives 6.3 and -0.2 gives 4.8.
			Assert.Equal("ball bounced: velocity (0, 7, 0)", game.Do("bounce -3"));
			Assert.Equal("ball bounced: velocity (0, 6.3, 0)", game.Do("bounce -0.7"));
			Assert.Equal("ball bounced: velocity (0, 4.8, 0)", game.Do("bounce -0.2"));
			// With the flag off, the slow fall of -0.2 gives 9.8 instead of 4.8, while -3 still
			// gives 7.
			Scenes.ball.useVelocityForBounciness = false;
			Assert.Equal("ball bounced: velocity (0, 9.8, 0)", game.Do("bounce -0.2"));
			Assert.Equal("ball bounced: velocity (0, 7, 0)", game.Do("bounce -3"));
		}
	}

	[Fact]
	public void FinishingSavesTheStarsAndUnlocksTheNextLevelForTheNextStart()
	{
		using(Session game = new Session())
		{
			game.Play();
			// With two of three stars, the success screen shows two filled stars and one empty
			// one. It saves 2 for this level and opens only the next level.
			Assert.Contains("gui levelSuccess", game.Do("star 0", "star 1", "goal", "wait 3"));
			string screen = game.Screen;
			Assert.Contains("sprite levelCompletteStar1.png x2", screen);
			Assert.Contains("sprite levelCompletteStar0.png", screen);
			Assert.Equal(2, game.Saved[0].collectedStars[0]);
			Assert.False(game.Saved[0].isLocked[1]);
			Assert.True(game.Saved[0].isLocked[2]);
			game.Restart();
			// The second session shows the rate window by itself, so its button 1 closes it before
			// Play is tapped. Level select then shows two open levels and 2 stars.
			game.Do("wait 2", "tap buttonTextBckg.png 1", "tap mainMenuButtonPlay.png", "wait 1");
			screen = game.Screen;
			Assert.Contains("button levelSelectUnlocked.png x2", screen);
			Assert.Contains("sprite levelSelectRatingStar_2.png", screen);
			Assert.Contains("text \"2\"", screen);
		}
	}

	[Fact]
	public void AStarCountsOnceAndTheGoalEndsTheLevelOnce()
	{
		using(Session game = new Session())
		{
			game.Play();
			// Repeated star and goal commands still save one star, and the GUI audio is at half
			// volume on the success screen.
			game.Do("star 0", "star 0", "goal", "goal", "wait 3");
			Assert.Equal(1, game.Saved[0].collectedStars[0]);
			Assert.Equal(0.5f, game.Gui.GetComponent<AudioSource>().volume);
		}
	}

	[Fact]
	public void CompletionMenuGoesToTheNextLevelOrTheMainMenu()
	{
		using(Session game = new Session())
		{
			game.Play();
			game.Do("star 0", "goal", "wait 3", "tap levelComplettedNextLevel.png", "wait 4");
			Assert.Contains("scene Level6 | gui inGame", game.Screen);
			// Next level loads Level6 with the GUI audio back at full volume.
			Assert.Equal(1f, game.Gui.GetComponent<AudioSource>().volume);
			game.Do("goal", "wait 3", "tap levelComplettedMainMenu.png", "wait 2");
			Assert.Contains("scene MainMenu", game.Screen);
			Assert.Contains("button mainMenuButtonPlay.png", game.Screen);
		}
	}

	[Fact]
	public void RestartReplaysTheSameLevelAndKeepsOnlyMoreStars()
	{
		using(Session game = new Session())
		{
			game.Play();
			game.Do("star 0", "goal", "wait 3", "tap levelComplettedRestart.png", "wait 3");
			Assert.Contains("scene Level5 | gui inGame", game.Screen);
			game.Do("star 0", "star 1", "star 2", "goal", "wait 3");
			// The replay's three stars replace the earlier one. Restarting doesn't open the level
			// after the next, and a later one-star replay keeps 3.
			Assert.Equal(3, game.Saved[0].collectedStars[0]);
			Assert.Equal(0, game.Saved[0].collectedStars[1]);
			Assert.True(game.Saved[0].isLocked[2]);
			game.Do("tap levelComplettedRestart.png", "wait 3", "star 0", "goal", "wait 3");
			Assert.Equal(3, game.Saved[0].collectedStars[0]);
		}
	}

	[Fact]
	public void TheLastLevelOfARoomUnlocksTheNextRoomsFirst()
	{
		using(Session game = new Session(Session.SaveWith(10)))
		{
			// Index 9 of the first room is Level14, its last level. Finishing it opens only the
			// second room's first level, which Next level loads as Level15.
			game.Play(9);
			Assert.Contains("scene Level14", game.Screen);
			game.Do("star 0", "goal", "wait 3");
			Assert.False(game.Saved[1].isLocked[0]);
			Assert.True(game.Saved[1].isLocked[1]);
			game.Do("tap levelComplettedNextLevel.png", "wait 4");
			Assert.Contains("scene Level15", game.Screen);
		}
	}

	[Fact]
	public void ARestartedLastLevelOfARoomKeepsItsOwnStarsAndOnlyTheNextRoomOpens()
	{
		using(Session game = new Session(Session.SaveWith(10)))
		{
			game.Play(9);
			game.Do("star 0", "goal", "wait 3", "tap levelComplettedRestart.png", "wait 3");
			game.Do("star 0", "star 1", "star 2", "goal", "wait 3");
			// The stars stay at Saved[0] index 9. Only the next room's first level opens, not the
			// room after it.
			Assert.Equal(3, game.Saved[0].collectedStars[9]);
			Assert.Equal(0, game.Saved[1].collectedStars[9]);
			Assert.False(game.Saved[1].isLocked[0]);
			Assert.True(game.Saved[2].isLocked[0]);
		}
	}

	[Fact]
	public void TheLastLevelOffersNoNextLevelAlsoAfterASharing()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2", "tap mainMenuButtonPlay.png", "wait 1", "tap nextRoom.png", "wait 1", "tap nextRoom.png", "wait 1", "tap nextRoom.png", "wait 1");
			// After three nextRoom taps this is the fourth room. Unlock button 9 opens its last
			// level, the only enabled level button, which loads as Level44.
			game.Do("tap unlockLevel.png 9", "wait 1", "tap levelSelectUnlocked.png 0", "wait 4", "star 0", "goal", "wait 3");
			Assert.Contains("scene Level44 | gui levelSuccess", game.Screen);
			// The last level offers no Next level button, before or after sharing.
			Assert.DoesNotContain("levelComplettedNextLevel.png", game.Screen);
			game.Do("tap shareTwitter.png", "wait 1");
			string screen = game.Screen;
			Assert.DoesNotContain("levelComplettedNextLevel.png", screen);
			Assert.Contains("button levelComplettedMainMenu.png", screen);
			Assert.Contains("button levelComplettedRestart.png", screen);
		}
	}

	[Fact]
	public void PauseMenuResumesRestartsTurnsSoundOffAndLeaves()
	{
		using(Session game = new Session())
		{
			game.Play();
			game.Do("star 0", "tap pause.png", "wait 1");
			string screen = game.Screen;
			Assert.Contains("button resume.png", screen);
			Assert.DoesNotContain("button pause.png", screen);
			Assert.Equal(0f, Time.timeScale);
			game.Do("tap sound_on.png", "tap resume.png", "wait 1");
			// Tapping sound_on stores 1 under sound, the off setting; the settings tests store 0
			// when sound goes back on. The time scale is 0 while paused and 1 after resuming.
			Assert.Equal(1, PlayerPrefs.GetInt("sound"));
			Assert.Equal(1f, Time.timeScale);
			Assert.Contains("button pause.png", game.Screen);
			Assert.Contains("button help.png", game.Screen);
			game.Do("tap pause.png", "wait 1", "tap restart.png", "wait 2");
			Assert.Contains("scene Level5 | gui inGame", game.Screen);
			game.Do("star 0", "goal", "wait 3");
			Assert.Equal(1, game.Saved[0].collectedStars[0]);
			game.Do("tap levelComplettedRestart.png", "wait 3", "tap pause.png", "wait 1", "tap goToMainMenu.png", "wait 2");
			Assert.Contains("scene MainMenu", game.Screen);
		}
	}

	[Fact]
	public void HelpButtonShowsTheMarkersAndHidesItself()
	{
		using(Session game = new Session())
		{
			game.Play();
			Assert.Contains("help markers hidden", game.Screen);
			game.Do("tap help.png", "wait 1");
			Assert.Contains("help markers shown", game.Screen);
			Assert.DoesNotContain("help.png", game.Screen);
		}
	}
}
