// The start: does the host's part for the game's scripts through the stand-in engine. It registers the
// scenes, loads scene 0, and plays a player's taps, presses and waiting, read as one command a line.
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Shown at the end of every screen and in the reply to an unknown command.
	/// </summary>
	const string Commands = "commands: tap X Y | press NAME [N] | wait S";
	/// <summary>
	/// Each tap or press runs one frame of this length, and wait S runs S divided by it, rounded,
	/// frames: wait 0.1 gives 3 frames, wait 10.4 gives 312.
	/// </summary>
	const float FrameSeconds = 1f / 30;
	/// <summary>
	/// How many log lines and ad placements earlier screens have printed, so that Show prints only
	/// the ones added since.
	/// </summary>
	static int logShown, adsShown;

	public static void Main(string[] args)
	{
		// The gui_script argument gives the levels gui_script's HUD instead of GUIManager with
		// TimeManager.
		Boot(args.Contains("gui_script"));
		Console.Write(Show());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			Console.Write(Do(line));
	}

	// Scene 0 is the main menu "manue"; scenes 1 to 10 are the levels, with GUIManager's HUD or gui_script's.
	public static void Boot(bool guiScript)
	{
		// Engine.Boot empties both lists, so the counts go back to 0 with them; otherwise Show
		// would skip the new run's first entries.
		logShown = adsShown = 0;
		var scenes = new List<(string, Action)> { ("manue", Menu) };
		for (int n = 1; n <= 10; n++)
		{
			// A copy per pass: the lambda would otherwise capture the one loop variable and every
			// builder would see 11.
			int level = n;
			scenes.Add(("level" + n, () => Level(level, guiScript)));
		}
		Engine.Boot(scenes.ToArray());
	}

	// Runs one command and returns the screen after it.
	public static string Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int number = 0;
		// A tap runs one frame with the point, and the first IMGUI button drawn over it in that
		// frame's OnGUI returns true.
		if (words.Length == 3 && words[0] == "tap" && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var y))
			Engine.Frame(FrameSeconds, (x, y));
		else if (words.Length is 2 or 3 && words[0] == "press" && (words.Length == 2 || int.TryParse(words[2], out number)))
		{
			// Takes the first script, in object order, whose own class declares a public instance
			// method of that name with as many parameters as numbers given; inherited methods
			// don't count, and scripts on inactive objects are searched too.
			var method = Engine.Scripts<MonoBehaviour>()
				.Select(s => (script: s, method: s.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
				.FirstOrDefault(m => m.method != null && m.method.GetParameters().Length == words.Length - 2);
			if (method.method == null)
				return "no script in this scene has a public " + words[1] + " taking " + (words.Length - 2) + " number(s)\n";
			// Engine.Invoke logs what the method throws instead of ending the run; the frame after
			// it runs Update and OnGUI and loads any level the method asked for.
			Engine.Invoke(method.script, method.method, words.Length == 3 ? new object[] { number } : null);
			Engine.Frame(FrameSeconds);
		}
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out var seconds))
			for (int i = 0; i < Math.Round(seconds / FrameSeconds); i++)
				Engine.Frame(FrameSeconds);
		else
			return "unknown command: " + line + "; " + Commands + "\n";
		return Show();
	}

	public static string Show()
	{
		var screen = new StringBuilder();
		screen.AppendLine($"scene {Application.loadedLevel} \"{Application.loadedLevelName}\", {Time.timeSinceLevelLoad:0.0} s, timeScale {Time.timeScale}, volume {AudioListener.volume}");
		// Repeated names fold into a count, so level 1's five targets read "target x5".
		screen.AppendLine("active: " + string.Join(", ", Engine.Objects.Where(o => o.activeSelf).GroupBy(o => o.name)
			.Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
		foreach (var text in Engine.Scripts<Text>())
			screen.AppendLine($"text {text.name}: {text.text}");
		foreach (var drawn in GUI.Drawn)
			screen.AppendLine($"drawn {drawn.what} {drawn.name} at {drawn.rect}");
		foreach (var gun in Engine.Scripts<GunHanddle>())
			screen.AppendLine($"gun: ammo {gun.Ammo}/{gun.ClipSize}, zoomed {gun.Zoomed}, zoom {gun.ZoomLevel}, sway {gun.Sway}");
		foreach (var line in Debug.Lines.Skip(logShown))
			screen.AppendLine("log: " + line);
		foreach (var ad in Advertisement.Shown.Skip(adsShown))
			screen.AppendLine("ad asked for: " + ad);
		logShown = Debug.Lines.Count;
		adsShown = Advertisement.Shown.Count;
		return screen.AppendLine("> " + Commands).ToString();
	}

	static GameObject Hidden(string name)
	{
		var hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	static T Script<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

	static Text Label(string name) => new GameObject(name).AddComponent<Text>();

	// The textures that the Inspector gives a HUD's fields, named after them.
	static void Art(Component hud)
	{
		// GetFields without flags returns only public fields; each texture's name then lets a
		// DrawTexture entry on the screen name its field.
		foreach (var field in hud.GetType().GetFields().Where(f => f.FieldType == typeof(Texture2D)))
			field.SetValue(hud, new Texture2D { name = field.Name });
	}

	static void Menu()
	{
		var menu = Script<MainMenu>();
		menu.MainPanel = new GameObject("MainPanel");
		menu.LevelPanel = Hidden("LevelPanel");
		menu.Exitpanel = Hidden("Exitpanel");
		menu.SettingPanel = Hidden("SettingPanel");
		menu.Soundoff = new GameObject("Soundoff");
		menu.Soundon = Hidden("Soundon");
		menu.lockimg = Enumerable.Range(1, 10).Select(n => new GameObject("lockimg" + n)).ToArray();
		Script<AdsManager>();
	}

	static void Level(int level, bool guiScript)
	{
		Script<LevelManager>();
		Script<ScoreManager>();
		var game = Script<GameManager>();
		game.TimeTaken = Label("TimeTaken");
		game.Totalkilled = Label("Totalkilled");
		game.Target = Label("Target");
		if (guiScript)
			Art(Script<gui_script>());
		else
		{
			var time = Script<TimeManager>();
			time.Mints = Label("Mints");
			time.Secs = Label("Secs");
			Art(Script<GUIManager>());
		}
		Script<GunHanddle>().gameObject.tag = "gun";
		new GameObject("joystick").tag = "joyestack";
		Script<AdsManager>();
		// Five active targets per level number: 5 in level 1 and 10 in level 2, each tagged for
		// FindGameObjectsWithTag.
		for (int i = 0; i < 5 * level; i++)
			new GameObject("target").tag = "dianasor";
	}
}
