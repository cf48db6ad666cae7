/*
 * Checks the main menu and its windows by running Session commands and reading the screen text,
 * PlayerPrefs and engine flags. Several tests call Restart to start the game again with its saved
 * data. This checks what carries over between sessions: the session count, the sound and shadow
 * settings and the rating status.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsTheMainMenuAndCountsTheSession()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2");
			string screen = game.Screen;
			Assert.Contains("gui mainMenu", screen);
			foreach(string button in new[] { "mainMenuButtonPlay.png", "settings.png", "giveFive.png", "removeADS.png", "gPlus.png" })
			{
				// Adding a newline to both sides makes each name match only a whole line, so a
				// suffixed entry such as a disabled or repeated button doesn't count. Stripping
				// carriage returns lets this work with Windows line ends.
				Assert.Contains("button " + button + "\n", screen.Replace("\r", "") + "\n");
			}
			// The first start counts as session 1 with rating status 0. After Restart the count is
			// 2.
			Assert.Equal(1, PlayerPrefs.GetInt("sessionNumber"));
			Assert.Equal(0, PlayerPrefs.GetInt("giveFiveStatus"));
			game.Restart();
			Assert.Equal(2, PlayerPrefs.GetInt("sessionNumber"));
		}
	}

	[Fact]
	public void LevelSelectShowsRoomOneAndGoesBetweenRoomsAndBack()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2", "tap mainMenuButtonPlay.png", "wait 1");
			string screen = game.Screen;
			Assert.Contains("gui levelSelect", screen);
			Assert.Contains("text \"Room 1\"", screen);
			Assert.Contains("text \"0\"", screen);
			// One enabled and nine disabled level buttons, plus nine unlock buttons: only the
			// first room's first level is open at first.
			Assert.Contains("button levelSelectUnlocked.png\n", screen.Replace("\r", ""));
			Assert.Contains("button levelSelectUnlocked.png (disabled) x9", screen);
			Assert.Contains("button unlockLevel.png x9", screen);
			Assert.DoesNotContain("Room 2", screen);
			game.Do("tap nextRoom.png", "wait 1");
			screen = game.Screen.Replace("\r", "");
			// There are four room counters with one roomsCounter1 sprite, whose place moves with
			// the room shown.
			Assert.Contains("sprite roomsCounter0.png x3\nsprite roomsCounter1.png", screen);
			Assert.Contains("text \"Room 2\"", screen);
			Assert.DoesNotContain("Room 1", screen);
			Assert.Contains("button levelSelectUnlocked.png (disabled) x10", screen);
			game.Do("tap previousRoom.png", "wait 1");
			Assert.Contains("sprite roomsCounter1.png\nsprite roomsCounter0.png x3", game.Screen.Replace("\r", ""));
			Assert.Contains("gui mainMenu", game.Do("key escape", "wait 1"));
			Assert.Contains("gui mainMenu", game.Do("tap mainMenuButtonPlay.png", "wait 1", "tap goToMainMenu.png", "wait 1"));
		}
	}

	[Fact]
	public void SettingsKeepSoundAndShadowsAcrossAStart()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2", "tap settings.png", "tap unmuteSettings.png", "tap shadowDisabled.png");
			// Tapping unmuteSettings pauses the listener, turning sound off. After Restart the
			// pause and the shown buttons prove both settings were kept. Tapping muteSettings
			// turns sound back on and stores 0 under sound.
			Assert.True(AudioListener.pause);
			game.Restart();
			game.Do("wait 2", "tap settings.png");
			Assert.True(AudioListener.pause);
			Assert.Contains("button muteSettings.png", game.Screen);
			Assert.Contains("button shadowEnabled.png", game.Screen);
			game.Do("tap muteSettings.png");
			Assert.False(AudioListener.pause);
			Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		}
	}

	[Theory]
	[InlineData("pl.png", "Pokój 1", "Oceń nas")]
	[InlineData("fr.png", "Salle 1", "Notez-nous")]
	public void LanguageButtonRestartsTheMenuInThatLanguage(string button, string room, string rate)
	{
		using(Session game = new Session())
		{
			game.Do("wait 2", "tap settings.png", "tap " + button, "wait 2");
			// Choosing a language reloads the splashScreen scene. The rate text, and later the
			// room title, appear in that language.
			Assert.Equal("splashScreen", Application.loadedLevelName);
			Assert.Contains("text \"" + rate + "\"", game.Screen);
			game.Do("tap closeWindow.png", "wait 1", "tap mainMenuButtonPlay.png", "wait 1");
			Assert.Contains("text \"" + room + "\"", game.Screen);
		}
	}

	[Fact]
	public void RateWindowOpensAndClosesEachWay()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2");
			Assert.Contains("gui giveFive", game.Do("tap giveFive.png"));
			// Button 1, closeWindow and escape each close the rate window without calling OpenURL.
			// Only button 0 calls it and sets giveFiveStatus to 1.
			Assert.Contains("gui mainMenu", game.Do("tap buttonTextBckg.png 1"));
			Assert.DoesNotContain("closeWindow.png", game.Screen);
			game.Do("tap giveFive.png");
			Assert.Contains("gui mainMenu", game.Do("tap closeWindow.png"));
			game.Do("tap giveFive.png");
			Assert.Contains("gui mainMenu", game.Do("key escape"));
			Assert.DoesNotContain("OpenURL", game.output.ToString());
			game.Do("tap giveFive.png", "tap buttonTextBckg.png 0");
			Assert.Contains("OpenURL market://details?id=com.example.game", game.output.ToString());
			Assert.Equal(1, PlayerPrefs.GetInt("giveFiveStatus"));
		}
	}

	[Fact]
	public void RateWindowShowsByItselfOnlyInTheSecondSessionUntilRated()
	{
		using(Session game = new Session())
		{
			Assert.Contains("gui mainMenu", game.Do("wait 2"));
			game.Restart();
			// In the second session the tap right after the start finds no enabled button, and
			// after the wait the rate window shows by itself. In the third session it doesn't
			// show.
			Assert.StartsWith("no shown, enabled button", game.Do("tap mainMenuButtonPlay.png"));
			Assert.Contains("gui giveFive", game.Do("wait 2"));
			game.Restart();
			Assert.Contains("gui mainMenu", game.Do("wait 2"));
		}
		using(Session game = new Session())
		{
			// Rating in the first session keeps the window from showing by itself in the second.
			game.Do("wait 2", "tap giveFive.png", "tap buttonTextBckg.png 0");
			game.Restart();
			Assert.Contains("gui mainMenu", game.Do("wait 2"));
		}
	}

	[Fact]
	public void EscapeOnTheMainMenuAsksBeforeExit()
	{
		using(Session game = new Session())
		{
			game.Do("wait 2");
			Assert.Contains("gui exitConfirm", game.Do("key escape"));
			Assert.Contains("text \"Do you want to quit?\"", game.Screen);
			Assert.Contains("gui mainMenu", game.Do("tap no.png"));
			// A second escape closes the exit dialog just as no.png does, and the game doesn't
			// quit.
			game.Do("key escape");
			Assert.Contains("gui mainMenu", game.Do("key escape"));
			Assert.False(Engine.quit);
		}
	}
}
