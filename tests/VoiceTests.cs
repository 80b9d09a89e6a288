/*
 * Plays voice commands the way a player gives them, a listen tap on the band and then a say line,
 * and checks the sounds, animator lines and camera lines printed. The game scene covers six spoken
 * commands and the cases where speech is ignored. The grid scene moves the marker and holds it at
 * its edges.
 */
using System;
using System.Reflection;
using Xunit;

/// <summary>
/// Voice commands in both scenes: touch the listen band, then say a command.
/// </summary>
public class VoiceTests
{
	/// <summary>
	/// The four camera lines, joined and in this order, printed when the plugin reports a heard
	/// utterance.
	/// </summary>
	static readonly string Heard = string.Join(Environment.NewLine, "camera RGB(1, 1, 0)", "camera RGB(1, 0.5, 0)", "camera RGB(0, 1, 0)", "camera RGB(1, 0, 0)");

	[Fact]
	public void VoiceCommandsPlayTheButtonsActionsUntilTimerShowsTheButtons()
	{
		Play.Game("wait 4");
		SpeechRecognitionExample voice = Program.objects["Speech"].GetComponent<SpeechRecognitionExample>();
		foreach (string[] command in new[] { new[] { "hello", "hello", "HelloPinguin" }, new[] { "goodbye", "goodbye", "GoodbayPinguin" }, new[] { "jump", "jump", "JumpPinguin" }, new[] { "cola", "cola", "ColaPinguin" }, new[] { "dancing", "dance", "DancePinguin" }, new[] { "sing", "sing", "CheckSingPinguin" } })
		{
			// A listen tap prints a blue camera line before anything is said.
			Assert.Contains("camera RGB(0, 0, 1)", Play.Run("listen"));
			string said = Play.Run("say " + command[0]);
			Assert.Contains(Heard, said);
			Assert.Contains("active: Game, InvisibleButtons", said);
			// DANCING plays its own action on a positive roll, SING on a negative one.
			bool own = command[0] == "dancing" ? voice.range > 0 : command[0] != "sing" || voice.range < 0;
			// own is worked out after say, from the range the utterance rolled; hello, goodbye,
			// jump and cola always play their own action.
			Assert.Contains(own ? "sound " + command[1] : "sound money", said);
			Assert.Contains("animator " + (own ? command[2] : "MoneyPinguin") + " true", said);
			// The timer brings the buttons back before the next command.
			Assert.Contains("active: Game, VisibleButtons", Play.Run("wait 2.5"));
		}
	}

	[Fact]
	public void AnotherWordOrSpeechWithNoListenDoesNothing()
	{
		Play.Game("wait 4");
		// banana is heard but is no command; hello with no listen is dropped, since the plugin
		// takes and clears what it heard every frame, listening or not.
		foreach (string said in new[] { Play.Run("listen", "say banana"), Play.Run("say hello") })
		{
			Assert.DoesNotContain("sound", said);
			Assert.DoesNotContain("animator", said);
			Assert.Contains("active: Game, VisibleButtons", said);
		}
	}

	[Fact]
	public void SilenceReachesOnErrorAndTheRecogniserWaitsAgain()
	{
		Play.Game("wait 4", "listen");
		// say with no words is silence: the plugin reports the error and returns to its first
		// state, so only the last of the four camera lines appears.
		string silence = Play.Run("say");
		Assert.Contains("camera RGB(1, 0, 0)", silence);
		Assert.DoesNotContain("camera RGB(1, 1, 0)", silence);
		SpeechRecognitionExample voice = Program.objects["Speech"].GetComponent<SpeechRecognitionExample>();
		// lastResults is private, so it is read by reflection.
		Assert.Equal("No speech input", typeof(SpeechRecognitionExample).GetField("lastResults", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(voice));
	}

	[Fact]
	public void OneUtteranceTriggersOneAction()
	{
		// Fifty frames after the utterance still give one action, because CommandRecognized holds
		// for only one frame.
		string said = Play.Game("wait 4", "listen", "say jump", "wait 5");
		Assert.Equal(1, Play.Count(said, "sound jump"));
		Assert.Equal(1, Play.Count(said, "animator JumpPinguin true"));
	}

	[Fact]
	public void TheListenBandFollowsARotationInBothScenes()
	{
		// After rotate the listen tap lands at (960, 405), and both scenes still hear it.
		Assert.Contains("sound hello", Play.Game("wait 4", "rotate", "listen", "say hello"));
		Assert.Contains("camera RGB(0, 0, 1)", Play.Grid("rotate", "listen"));
	}

	[Fact]
	public void VoiceMovesTheGridMarker()
	{
		// Two lefts and two ups bring the marker to column 0, row 0; the state line is the last
		// output, hence EndsWith.
		string said = Play.Grid("listen", "say left", "listen", "say left", "listen", "say up", "listen", "say up");
		Assert.Contains("camera RGB(0, 0, 1)", said);
		Assert.Contains(Heard, said);
		Assert.EndsWith("marker at column 0, row 0" + Environment.NewLine, said);
		// Play.Run keeps the same grid scene, so each move carries on from the last.
		Assert.EndsWith("marker at column 1, row 0" + Environment.NewLine, Play.Run("listen", "say right"));
		Assert.EndsWith("marker at column 1, row 1" + Environment.NewLine, Play.Run("listen", "say down"));
	}

	[Fact]
	public void TheGridMarkerIsHeldAtItsEdges()
	{
		// Two rights and two downs reach column 2, row 2, and further moves past that corner leave
		// it there.
		string said = Play.Grid("listen", "say right", "listen", "say right", "listen", "say down", "listen", "say down");
		Assert.EndsWith("marker at column 2, row 2" + Environment.NewLine, said);
		Assert.EndsWith("marker at column 2, row 2" + Environment.NewLine, Play.Run("listen", "say right", "listen", "say down"));
	}
}
