/*
 * Builds one of two scenes out of engine objects, with every script field wired by hand, then
 * drives it from typed commands. Main picks the scene from its first argument and passes each
 * input line to Command, which turns it into taps, heard words, waits or a rotation and runs
 * engine frames through Frame. The objects, buttons and sources collections and the grid flag are
 * shared by the builders, Command and State. NewScene empties them, so a scene must be built
 * before any command is run. State reads them back into the one line printed after each command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the game's scripts. It builds a scene as the Unity scene
/// would hold it, with the inspector fields wired, and plays its frames from typed commands.
/// </summary>
public static class Program
{
	public const string Commands = "commands: tap NAME, listen, say WORDS, wait SECONDS, rotate";
	/// <summary>
	/// The scene's objects by name.
	/// </summary>
	public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	/// <summary>
	/// Names of objects given a button image by Texture, each listed once; tap accepts only these
	/// names.
	/// </summary>
	static List<string> buttons = new List<string>();
	/// <summary>
	/// The scene's eight sources in the order BuildGame adds them, so index 7 is music; State
	/// counts mutes over all eight.
	/// </summary>
	static List<AudioSource> sources = new List<AudioSource>();
	/// <summary>
	/// Set by NewScene; makes State print the grid marker instead of the game's objects.
	/// </summary>
	static bool grid;

	static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "grid")
		{
			BuildGrid();
		}
		else
		{
			BuildGame();
		}
		Console.WriteLine("buttons: " + (buttons.Count > 0 ? string.Join(" ", buttons) : "none"));
		string line;
		// Runs until input ends; an unknown line only prints the command list, so it does not stop
		// the loop.
		while ((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>
	/// The game scene of 002_part.
	/// </summary>
	public static void BuildGame()
	{
		NewScene(false);
		Light light = Add("Light", null).AddComponent<Light>();
		light.intensity = 0.73f;
		// Order matters: the indices used below refer to these names, sing being 0 and music 7.
		foreach (string name in new[] { "sing", "cola", "jump", "dance", "money", "hello", "goodbye", "music" })
		{
			sources.Add(Add(name, null).AddComponent<AudioSource>());
		}
		AudioSource music = sources[7];
		// Music starts disabled, so State reports it as off until a script enables it.
		music.enabled = false;

		GameObject load = Add("Load", null);
		GameObject game = Add("Game", null);
		// Game starts inactive, so Player and both button sets under it are inactive in the
		// hierarchy while the loading screen shows.
		game.SetActive(false);
		GameObject player = Add("Player", game);
		SpriteRenderer sprite = player.AddComponent<SpriteRenderer>();
		sprite.enabled = false;
		Animator anim = player.AddComponent<Animator>();
		ChracterControlerScript character = player.AddComponent<ChracterControlerScript>();
		character.soundGame = music;
		character.rate = 4f;

		loadingMode loading = Add("Loader", null).AddComponent<loadingMode>();
		loading.Game = game;
		loading.Load = load;
		loading.anim = anim;
		loading.Player = sprite;
		loading.rateTime = 3f;
		loading.Scene = 1;

		GameObject visible = Add("VisibleButtons", game);
		GameObject invisible = Add("InvisibleButtons", game);
		// InvisibleButtons starts off; State lists either set only while both it and Game are
		// active.
		invisible.SetActive(false);
		GameObject window = Add("Info window", null);
		window.SetActive(false);
		string[] names = { "Dance", "Sing", "Cola", "Jump", "Facebook", "Info" };
		// Each button takes its one flag and its image slot from its index: Cola gets Colaa and
		// slot 2, x 240 to 360.
		for (int i = 0; i < names.Length; i++)
		{
			GameObject button = Add(names[i], visible);
			MicScript mic = button.AddComponent<MicScript>();
			mic.Dancing = i == 0;
			mic.Singing = i == 1;
			mic.Colaa = i == 2;
			mic.up = i == 3;
			mic.facebook = i == 4;
			mic.InfoPoint = i == 5;
			// Two images on one rect; GetComponent finds the first, the enabled one, and tap uses
			// its centre.
			mic.Button1 = Texture(button, i, true);
			mic.Button2 = Texture(button, i, false);
			mic.Info_Window = window;
			mic.lights = light;
			mic.Player = player;
			// All six buttons share sources 0 to 4: sing, cola, jump, dance, money.
			mic.sound1 = sources[0];
			mic.sound2 = sources[1];
			mic.sound3 = sources[2];
			mic.sound4 = sources[3];
			mic.sound5 = sources[4];
			mic.rate1 = mic.rate2 = mic.rate3 = mic.rate4 = mic.rate5 = 2f;
			mic.InvisibleButtons = invisible;
			mic.VisibleButtons = visible;
			mic.anim = anim;
		}

		// Close takes slot 6 and sits under the info window, so it is active only while the window
		// is.
		GameObject close = Add("Close", window);
		ButtonExit exit = close.AddComponent<ButtonExit>();
		exit.But1 = Texture(close, 6, true);
		exit.But2 = Texture(close, 6, false);
		exit.Window = window;
		exit.lights = light;
		exit.Player = player;
		exit.VisibleButtons = visible;
		exit.InvisibleButtons = invisible;

		GameObject mute = Add("Mute", null);
		GameObject unmute = Add("Unmute", null);
		// Mute and Unmute both take slot 7 and cover the same rect; Unmute starts inactive.
		unmute.SetActive(false);
		SoundMute soundMute = mute.AddComponent<SoundMute>();
		soundMute.But1 = Texture(mute, 7, true);
		soundMute.Button1 = mute;
		soundMute.Button2 = unmute;
		// Both scripts get all eight sources, music included, which State shows as muted 8.
		soundMute.sound = sources.ToArray();
		soundMute.number = sources.Count;
		PlayMusic playMusic = unmute.AddComponent<PlayMusic>();
		playMusic.But1 = Texture(unmute, 7, true);
		playMusic.Button1 = unmute;
		playMusic.Button2 = mute;
		playMusic.sound = sources.ToArray();
		playMusic.number = sources.Count;

		GameObject speech = Add("Speech", null);
		// SpeechRecognition is added first: its OnEnable, run at once on this active object, sets
		// the plugin the example registers with, and each frame its Update runs before the
		// example's.
		speech.AddComponent<SpeechRecognition>();
		SpeechRecognitionExample voice = speech.AddComponent<SpeechRecognitionExample>();
		voice.audio1 = sources[0];
		voice.cola = sources[1];
		voice.jump = sources[2];
		voice.dance = sources[3];
		voice.coin = sources[4];
		// audio3 and audio2 take hello and goodbye, sources 5 and 6.
		voice.audio3 = sources[5];
		voice.audio2 = sources[6];
		voice.rate1 = voice.rate2 = voice.rate3 = voice.rate4 = voice.rate5 = voice.rate6 = voice.rate7 = 2f;
		voice.VisibleButtons = visible;
		voice.InvisibleButtons = invisible;

		GameObject ads = Add("Ads", null);
		ads.AddComponent<AdMobPlugin>();
		ads.AddComponent<ShowAd>();
		Timer timer = Add("Timer", null).AddComponent<Timer>();
		timer.VisibleButtons = visible;
		timer.InvisibleButtons = invisible;
		Add("Cola script", null).AddComponent<Cola>();
		Add("random", null).AddComponent<random>();
	}

	/// <summary>
	/// The voice grid scene of 001_part.
	/// </summary>
	public static void BuildGrid()
	{
		NewScene(true);
		// The grid scene holds only the camera and the speech object; State reports the marker
		// position.
		GameObject speech = Add("Speech", null);
		speech.AddComponent<SpeechRecognition>();
		speech.AddComponent<SpeechRecognitionExampleJs>();
	}

	static void NewScene(bool voiceGrid)
	{
		// Engine.NewScene sends OnDisable to the old scene's running behaviours and drops its
		// objects; Time is left alone, so time and frame count carry on from earlier scenes.
		Engine.NewScene();
		objects.Clear();
		buttons.Clear();
		sources.Clear();
		grid = voiceGrid;
		// Reset to portrait 1080 by 1920, because rotate swaps the sides of the previous scene's
		// screen.
		Screen.width = 1080;
		Screen.height = 1920;
		Screen.orientation = ScreenOrientation.Portrait;
		// The camera is made first, so it is the first object of every scene.
		Camera.main = Add("Main Camera", null).AddComponent<Camera>();
	}

	static GameObject Add(string name, GameObject parent)
	{
		// The constructor registers the object with the engine, and that order is the order Frame
		// calls scripts in.
		GameObject gameObject = new GameObject(name, parent);
		// A repeated name replaces the earlier entry here, while the engine keeps both objects.
		objects[name] = gameObject;
		return gameObject;
	}

	/// <summary>
	/// A button image in slot number slot of the strip along the top of the screen, clear of the
	/// listen band in either orientation.
	/// </summary>
	static GUITexture Texture(GameObject button, int slot, bool enabled)
	{
		// An object gets two images, so its name is listed only once.
		if (!buttons.Contains(button.name))
		{
			buttons.Add(button.name);
		}
		GUITexture texture = button.AddComponent<GUITexture>();
		// Slots are 120 wide from x 0 and 200 high from y 0, so slot 7 spans x 840 to 960. The
		// listen point lies below every slot, at y 720 in portrait and 405 after a rotation.
		texture.screenRect = new Rect(slot * 120f, 0f, 120f, 200f);
		texture.enabled = enabled;
		return texture;
	}

	/// <summary>
	/// Carries out one typed command and prints the state line after it.
	/// </summary>
	public static void Command(string line)
	{
		// At most two parts, the verb and the rest, so say keeps all its words.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		string rest = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		// Only a registered name is tapped; anything unmatched falls through to print the command
		// list and no state.
		if (verb == "tap" && buttons.Contains(rest))
		{
			Rect rect = objects[rest].GetComponent<GUITexture>().screenRect;
			// The centre of the first image: Cola is tapped at (300, 100).
			Tap(new Vector2(rect.x + rect.width / 2f, rect.y + rect.height / 2f));
		}
		else if (verb == "listen" && rest == "")
		{
			// Centred across and three eighths down: (540, 720) in portrait, (960, 405) in
			// landscape.
			Tap(new Vector2(Screen.width / 2f, Screen.height * 3f / 8f));
		}
		else if (verb == "say")
		{
			// An empty say hands over an empty string, which the plugin treats as silence. The
			// plugin's Update takes the words and passes on results in the first frame.
			// CommandRecognized is true only in the frame after that, so scripts polling it act in
			// the second.
			PhoneRecogniser.Hear(rest);
			Frame();
			Frame();
		}
		else if (verb == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			// Frames are 0.1 s each, so wait 2.5 runs 25 frames and wait 0.04 runs none, though
			// the state is still printed.
			for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++)
			{
				Frame();
			}
		}
		else if (verb == "rotate" && rest == "")
		{
			int width = Screen.width;
			Screen.width = Screen.height;
			Screen.height = width;
			Screen.orientation = Screen.orientation == ScreenOrientation.Portrait ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
			// One frame so the scripts see the new screen size.
			Frame();
		}
		else
		{
			Console.WriteLine(Commands);
			return;
		}
		Console.WriteLine(State());
	}

	/// <summary>
	/// One frame with these touches.
	/// </summary>
	public static void Frame(params Touch[] touches)
	{
		// Touches hold for this one frame only; the next frame sees none unless it is given some.
		Input.touches = touches;
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	static void Tap(Vector2 position)
	{
		// A tap takes two frames, 0.2 s: the touch begins in one and ends in the next at the same
		// spot.
		Frame(new Touch { phase = TouchPhase.Began, position = position });
		Frame(new Touch { phase = TouchPhase.Ended, position = position });
	}

	static string State()
	{
		string time = "time " + Time.time.ToString("0.0", CultureInfo.InvariantCulture);
		if (grid)
		{
			// The marker is a private static field of the grid script, read by reflection, so a
			// rename there breaks this line.
			Vector2 marker = (Vector2)typeof(SpeechRecognitionExampleJs).GetField("relativePosition", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			return time + " | marker at column " + marker.x + ", row " + marker.y;
		}
		List<string> active = new List<string>();
		// Fixed order; activeInHierarchy means a set under Game is listed only while Game is
		// active too.
		foreach (string name in new[] { "Load", "Game", "VisibleButtons", "InvisibleButtons", "Info window", "Mute", "Unmute" })
		{
			if (objects[name].activeInHierarchy)
			{
				active.Add(name);
			}
		}
		int muted = 0;
		foreach (AudioSource source in sources)
		{
			muted += source.mute ? 1 : 0;
		}
		// Player reads shown only when its sprite is enabled and Game is active.
		return string.Format(CultureInfo.InvariantCulture, "{0} | active: {1} | light {2} | player {3} | music {4} | muted {5}",
			time, string.Join(", ", active), objects["Light"].GetComponent<Light>().intensity,
			objects["Player"].GetComponent<SpriteRenderer>().enabled && objects["Player"].activeInHierarchy ? "shown" : "hidden",
			sources[7].enabled ? "on" : "off", muted);
	}
}
