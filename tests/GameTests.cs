/*
 * Each test builds a fresh game scene with Play.Game, plays further commands on that same scene
 * with Play.Run, and checks the printed lines, mostly the state line that ends each command. Most
 * begin with wait 4 so that the loading screen has given way to the game before any button is
 * tapped.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The game scene's buttons, loading screen, ads and random, played through the start's commands.
/// </summary>
public class GameTests
{
	[Fact]
	public void LoadingScreenGivesWayToTheGameAndAsksForTheLevelWhenBlue()
	{
		// Two seconds in, the loading screen still shows; after two more, the game is up.
		Assert.Contains("active: Load, Mute | light 0.73 | player hidden", Play.Game("wait 2"));
		string loaded = Play.Run("wait 2");
		Assert.Contains("active: Game, VisibleButtons, Mute | light 0.73 | player shown", loaded);
		Assert.DoesNotContain("level", loaded);

		// A fresh scene with Blue set before its first frame; LoadLevel prints once per level for
		// the whole run, so the count stays 1 however often the level is asked for.
		Program.BuildGame();
		Program.objects["Loader"].GetComponent<loadingMode>().Blue = true;
		Assert.Equal(1, Play.Count(Play.Run("wait 4"), "level 1 asked for"));
	}

	[Fact]
	public void MusicComesOnAfterItsDelayAndATriggeredBoolIsClearedTheNextFrame()
	{
		// Music stays off through seven seconds and comes on within the next half second.
		Assert.Contains("music off", Play.Game("wait 7"));
		Assert.Contains("music on", Play.Run("wait 0.5"));
		string tap = Play.Run("tap Cola");
		Assert.Contains("Player animator ColaPinguin true", tap);
		// The bool the tap sets is still true when the tap's two frames end and is cleared one
		// frame later.
		Assert.DoesNotContain("ColaPinguin false", tap);
		Assert.Contains("Player animator ColaPinguin false", Play.Run("wait 0.1"));
	}

	[Fact]
	public void DanceAndSingRollBetweenTheirOwnActionAndMoney()
	{
		Play.Game("wait 4");
		foreach (string[] button in new[] { new[] { "Dance", "dance", "DancePinguin" }, new[] { "Sing", "sing", "CheckSingPinguin" } })
		{
			bool own = false;
			bool money = false;
			// The roll is random, so each button is tapped up to 40 times until both outcomes have
			// been seen.
			for (int i = 0; i < 40 && !(own && money); i++)
			{
				string tap = Play.Run("tap " + button[0]);
				Assert.Contains("active: Game, InvisibleButtons", tap);
				if (tap.Contains("sound " + button[1]))
				{
					Assert.Contains("animator " + button[2] + " true", tap);
					own = true;
				}
				else
				{
					Assert.Contains("sound money", tap);
					Assert.Contains("animator MoneyPinguin true", tap);
					money = true;
				}
				// The wait lets the timer bring the buttons back, since a tap on the hidden set
				// does nothing.
				Assert.Contains("active: Game, VisibleButtons", Play.Run("wait 2.5"));
			}
			Assert.True(own && money);
		}
	}

	[Fact]
	public void ColaAndJumpPlayTheirAnimationAndSoundUntilTheirTimeIsUp()
	{
		Play.Game("wait 4");
		foreach (string[] button in new[] { new[] { "Cola", "cola", "ColaPinguin" }, new[] { "Jump", "jump", "JumpPinguin" } })
		{
			string tap = Play.Run("tap " + button[0]);
			Assert.Contains("animator " + button[2] + " true", tap);
			Assert.Contains("sound " + button[1], tap);
			Assert.Contains("active: Game, InvisibleButtons", tap);
			Assert.Contains("active: Game, VisibleButtons", Play.Run("wait 2.5"));
		}
	}

	[Fact]
	public void AButtonShowsItsPressedImageWhileHeld()
	{
		Play.Game("wait 4", "tap Info");
		ButtonExit close = Program.objects["Close"].GetComponent<ButtonExit>();
		// Close can be reached only once Info has opened its window.
		Press(close.But1, close.But2);
		MicScript jump = Program.objects["Jump"].GetComponent<MicScript>();
		Press(jump.Button1, jump.Button2);
	}

	static void Press(GUITexture normal, GUITexture pressed)
	{
		// One unit in from the rect's corner; both images share the rect, and HitTest ignores
		// enabled.
		Vector2 centre = new Vector2(normal.screenRect.x + 1f, normal.screenRect.y + 1f);
		Program.Frame(new Touch { phase = TouchPhase.Began, position = centre });
		// While the touch is held the pressed image replaces the normal one, and on release they
		// swap back.
		Assert.False(normal.enabled);
		Assert.True(pressed.enabled);
		Program.Frame(new Touch { phase = TouchPhase.Ended, position = centre });
		Assert.True(normal.enabled);
		Assert.False(pressed.enabled);
	}

	[Fact]
	public void ShareButtonOpensTheGamePage()
	{
		Assert.Contains("page opened https://social.example/game-page", Play.Game("wait 4", "tap Facebook"));
	}

	[Fact]
	public void InfoWindowDimsAndHidesAndCloseUndoesEachStep()
	{
		// Info dims the light from 0.73 to 0.35, hides the player and swaps the button sets; Close
		// undoes all three.
		Assert.Contains("active: Game, InvisibleButtons, Info window, Mute | light 0.35 | player hidden", Play.Game("wait 4", "tap Info"));
		Assert.Contains("active: Game, VisibleButtons, Mute | light 0.73 | player shown", Play.Run("tap Close"));
	}

	[Fact]
	public void MuteMutesEverySourceAndUnmuteUndoesIt()
	{
		string mute = Play.Game("wait 4", "tap Mute");
		// Mute hides itself for Unmute in the same slot and mutes all eight sources.
		Assert.Contains("active: Game, VisibleButtons, Unmute", mute);
		Assert.Contains("muted 8", mute);
		// A muted source still plays, marked as muted.
		Assert.Contains("sound cola (muted)", Play.Run("tap Cola"));
		string unmute = Play.Run("wait 2.5", "tap Unmute");
		Assert.Contains("active: Game, VisibleButtons, Mute", unmute);
		Assert.Contains("muted 0", unmute);
	}

	[Fact]
	public void BannerAndInterstitialAreShownOnceLoaded()
	{
		// One frame is enough: Start runs in it and both ad requests load at once.
		string start = Play.Game("wait 0.1");
		Assert.Equal(1, Play.Count(start, "banner ad shown: BANNER at the top"));
		Assert.Equal(1, Play.Count(start, "interstitial ad shown: YOUR_INTERSTITIAL_AD_UNIT_ID"));
	}

	[Fact]
	public void RandomPicksANumberBetweenMinusOneAndOneAtStart()
	{
		Play.Game("wait 0.1");
		// The number is picked in Start, which the first frame runs.
		float number = Program.objects["random"].GetComponent<random>().number;
		Assert.InRange(number, -1f, 1f);
		Assert.NotEqual(0f, number);
	}

	[Fact]
	public void TimerBringsTheButtonsBackOnlyOnceTheTimeIsUp()
	{
		Play.Game("wait 4", "tap Jump");
		// Still hidden 1.8 s after the tap, shown again by 2.1 s.
		Assert.Contains("active: Game, InvisibleButtons", Play.Run("wait 1.8"));
		Assert.Contains("active: Game, VisibleButtons", Play.Run("wait 0.3"));
	}

	[Fact]
	public void AHiddenButtonSetCannotBePressed()
	{
		Play.Game("wait 4", "tap Jump");
		// Cola is in the hidden set while Jump's time runs, so the tap plays nothing.
		Assert.DoesNotContain("sound cola", Play.Run("tap Cola"));
	}
}
