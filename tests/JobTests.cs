// One test a job of the game's scripts, through the scenes that the start builds, played as a player
// plays them: taps on IMGUI buttons, presses of uGUI buttons, and time passing. Each test boots afresh.
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each one boots afresh into the menu with
	/// GUIManager's HUD; the engine's state is static, so tests run one at a time.
	/// </summary>
	public JobTests() => Program.Boot(false);

	static string Do(string line) => Program.Do(line);

	/// <summary>
	/// The press loads the level at the end of its own frame, and the 3 frames of wait 0.1 let the
	/// new scene draw its HUD; the tests raise PlayerPrefs Level to at least n - 1 first.
	/// </summary>
	static void Level(int level)
	{
		Do("press level " + level);
		Do("wait 0.1");
	}

	// Taps the middle of a button that the last OnGUI pass drew, then lets one more frame pass.
	static void Tap(string button)
	{
		// Last, because Drawn keeps only the latest pass; the tapped frame runs Update before
		// OnGUI, so one more frame (0.03 s is 0.9 frames, rounded to 1) draws what follows the
		// button.
		var rect = GUI.Drawn.Last(d => d.what == "button" && d.name == button).rect;
		Do($"tap {rect.x + rect.width / 2} {rect.y + rect.height / 2}");
		Do("wait 0.03");
	}

	/// <summary>
	/// A button's name is its GUIStyle field name, a box's its text, a texture's the field Art
	/// named it after.
	/// </summary>
	static bool Drawn(string name) => GUI.Drawn.Any(d => d.name == name);
	static bool[] Active(params string[] names) => names.Select(n => Engine.Objects.First(o => o.name == n).activeSelf).ToArray();
	static string Text(string name) => Engine.Scripts<Text>().First(t => t.name == name).text;
	static int Targets => GameObject.FindGameObjectsWithTag("dianasor").Length;
	static GunHanddle Gun => GunHanddle.Instance;
	static gui_script Hud => Engine.Scripts<gui_script>().First();

	[Fact]
	public void Menu_hides_the_lock_images_of_the_levels_reached()
	{
		// With Level 2, levels 1 and 2 count as reached; Home rebuilds the menu, whose lock images
		// start shown, so the menu's own code must hide them.
		PlayerPrefs.SetInt("Level", 2);
		Level(2);
		Do("press Home");
		Assert.Equal(new[] { false, false, true }, Active("lockimg1", "lockimg2", "lockimg3"));
	}

	[Fact]
	public void Play_shows_the_level_panel_and_asks_for_an_interstitial()
	{
		Do("press Play");
		Assert.Equal(new[] { true, false }, Active("LevelPanel", "MainPanel"));
		Assert.Equal(new[] { "interstitial" }, Advertisement.Shown);
	}

	[Fact]
	public void Level_loads_its_scene_only_once_it_is_reached()
	{
		PlayerPrefs.SetInt("Level", 3);
		// Level 5 is beyond what Level 3 allows, so the menu stays as scene 0.
		Do("press level 5");
		Assert.Equal(0, Application.loadedLevel);
		Do("press level 2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Setting_SettingBack_and_Back_swap_the_panels()
	{
		Do("press Setting");
		Assert.Equal(new[] { true, false }, Active("SettingPanel", "MainPanel"));
		Do("press SettingBack");
		Assert.Equal(new[] { false, true }, Active("SettingPanel", "MainPanel"));
		Do("press Play");
		Do("press Back");
		Assert.Equal(new[] { false, true }, Active("LevelPanel", "MainPanel"));
		Do("press Play");
		Do("press Setting");
		Assert.Equal(new[] { true, false, false }, Active("SettingPanel", "LevelPanel", "MainPanel"));
		Assert.Equal(4, Advertisement.Shown.Count(ad => ad == "interstitial"));
	}

	[Fact]
	public void Sound_mutes_and_unmutes_and_swaps_the_icons()
	{
		Do("press Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(new[] { true, false }, Active("Soundon", "Soundoff"));
		Do("press Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(new[] { false, true }, Active("Soundon", "Soundoff"));
	}

	[Fact]
	public void Exit_asks_then_No_goes_back_and_yes_quits()
	{
		Do("press exit");
		Assert.Equal(new[] { true, false }, Active("Exitpanel", "MainPanel"));
		Do("press No");
		Assert.Equal(new[] { false, true }, Active("Exitpanel", "MainPanel"));
		Assert.Equal(new[] { "unity", "interstitial" }, Advertisement.Shown);
		Do("press exit");
		Do("press yes");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void A_level_starts_with_its_target_and_its_clock_counting_down()
	{
		Level(1);
		// 312 frames of 1/30 s take 10.4 s off the level's clock.
		Do("wait 10.4");
		Assert.Equal(new[] { "02", "29", "0", "5" }, new[] { Text("Mints"), Text("Secs"), Text("Totalkilled"), Text("Target") });
		Assert.Equal(GUIManager.Game.Play, GUIManager.CurrentState);
		PlayerPrefs.SetInt("Level", 8);
		Do("press Home");
		Level(9);
		Assert.Equal((GUIManager.Game.Play, "03", "19"), (GUIManager.CurrentState, Text("Mints"), Text("Secs")));
	}

	[Fact]
	public void Fire_shoots_and_the_hit_counts()
	{
		Level(1);
		// One round leaves 4 of the clip of 5 and switches off one of level 1's five targets.
		Tap("fir");
		Assert.Equal((1, "1", 4, 4), (ScoreManager.Instance.TargerCount, Text("Totalkilled"), Targets, Gun.Ammo));
	}

	[Fact]
	public void Zoom_toggles_the_scope_and_its_buttons_step_the_zoom()
	{
		Level(1);
		Tap("zoom");
		Assert.True(GameManager.Instance.zoomflag && Gun.Zoomed);
		// ZoomLevel starts at 1 and each step is clamped to 1 through MaxZoom, 4: two ZoomIn give
		// 3, one ZoomOut gives 2.
		Tap("ZoomIn");
		Tap("ZoomIn");
		Assert.Equal(3, Gun.ZoomLevel);
		Tap("ZoomOut");
		Assert.Equal(2, Gun.ZoomLevel);
		Tap("zoom");
		Assert.False(Drawn("ZoomIn") || Gun.Zoomed);
	}

	[Fact]
	public void Reload_fills_the_clip_and_Holdbreath_steadies_the_gun()
	{
		PlayerPrefs.SetInt("Level", 1);
		Level(2);
		// Level 2 has 10 targets, so targets are left, but the clip holds 5: the sixth press finds
		// it empty and the count stays 5.
		for (int shot = 0; shot < 6; shot++)
			Do("press Fire");
		Assert.Equal(5, ScoreManager.Instance.TargerCount);
		Do("press Reload");
		Do("press Fire");
		Assert.Equal(6, ScoreManager.Instance.TargerCount);
		Do("press Holdbreath");
		Assert.Equal(0, Gun.Sway);
	}

	[Fact]
	public void Pause_stops_time_with_one_ad_a_pause_and_its_buttons_resume_replay_or_go_home()
	{
		Level(1);
		Tap("fir");
		Tap("Pausebtn");
		// timeScale 0 makes every frame's deltaTime 0, so this second of waiting passes no game
		// time.
		Do("wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drawn("Pause"));
		Assert.Equal(new[] { "heyzap" }, Advertisement.Shown);
		Tap("Resume");
		Assert.Equal((1f, GUIManager.Game.Play), (Time.timeScale, GUIManager.CurrentState));
		Tap("Pausebtn");
		Assert.Equal(2, Advertisement.Shown.Count);
		Tap("Replay");
		// Replay rebuilds scene 1, so the five targets come back and a new ScoreManager, made
		// Instance by its Awake, starts at 0.
		Assert.Equal((1, 5, 0), (Application.loadedLevel, Targets, ScoreManager.Instance.TargerCount));
		Tap("Pausebtn");
		Tap("Home");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Time_running_out_short_of_the_target_shows_GameOver_with_Replay_and_Home()
	{
		Level(1);
		Tap("fir");
		// 4800 frames of 160 s run the clock out with 1 of 5 targets hit, so the loss draws no
		// Next button.
		Do("wait 160");
		Assert.Equal(GUIManager.Game.GameOver, GUIManager.CurrentState);
		Assert.True(Drawn("GameOver") && Drawn("Replay") && Drawn("Home") && !Drawn("Next"));
		Tap("Replay");
		Assert.Equal((GUIManager.Game.Play, 5), (GUIManager.CurrentState, Targets));
		Do("wait 160");
		Tap("Home");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Target_reached_in_time_shows_GameWin_with_its_ads_once_and_Next_goes_on()
	{
		Level(1);
		for (int shot = 0; shot < 5; shot++)
			Tap("fir");
		// Five hits reach the target; across the 30 frames of wait 1, unity and admob are asked
		// for just once.
		Do("wait 1");
		Assert.True(Drawn("GameWin") && Drawn("Replay") && Drawn("Home"));
		Assert.Equal(new[] { "unity", "admob" }, Advertisement.Shown);
		Tap("Next");
		Assert.Equal((2, 1), (Application.loadedLevel, PlayerPrefs.GetInt("Level")));
		Do("press Home");
		Level(1);
		for (int shot = 0; shot < 5; shot++)
			Tap("fir");
		Do("wait 1");
		Tap("Next");
		Assert.Equal((2, 1), (Application.loadedLevel, PlayerPrefs.GetInt("Level")));
	}

	[Fact]
	public void GameManager_handlers_fill_the_results_and_load_the_scenes()
	{
		Level(1);
		// Handlers pressed directly, without playing to the end: one hit, then the results that
		// GameOver fills in.
		Do("press Fire");
		Do("press GameOver");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { TimeManager.Instance.Timer.ToString(), "1", "5" }, new[] { Text("TimeTaken"), Text("Totalkilled"), Text("Target") });
		Do("press GameWin");
		Assert.Equal(new[] { "Game Over ad", "Game win ad" }, Debug.Lines.Where(l => l.StartsWith("Game")));
		Do("press Next");
		Assert.Equal((2, 1, 1f), (Application.loadedLevel, PlayerPrefs.GetInt("Level"), Time.timeScale));
		Do("press Fire");
		Do("press Restart");
		// Restart rebuilds level 2, so the target hit just before is back among its 10.
		Assert.Equal((2, 10), (Application.loadedLevel, Targets));
		Do("press Home");
		Assert.Equal(0, Application.loadedLevel);
		Level(1);
		Do("press Next");
		Assert.Equal((2, 1), (Application.loadedLevel, PlayerPrefs.GetInt("Level")));
	}

	[Fact]
	public void Bounus_counts_five_for_each_minute_and_second_left_and_one_more_of_each()
	{
		Level(1);
		// Just after level 1 loads, this is (2 + 1 + 39 + 1) × 5 = 215.
		Assert.Equal((2 + 1 + 39 + 1) * 5, TimeManager.Instance.Bounus());
	}

	[Fact]
	public void Gui_script_HUD_shows_pause_fire_zoom_the_target_and_the_zoom_slider()
	{
		Program.Boot(true);
		Level(1);
		Do("press Fire");
		// Names here are GUIStyle fields and, for the box, its text: one hit of 5 reads Target :
		// 1/5.
		Assert.True(Drawn("PausedButtonStyle") && Drawn("fir") && Drawn("zoom") && Drawn("Target : 1/5"));
		Assert.DoesNotContain(GUI.Drawn, d => d.what == "slider");
		Do("press Zoom");
		Assert.Contains(GUI.Drawn, d => d.what == "slider");
	}

	[Fact]
	public void Gui_script_pause_gives_back_the_paused_time_and_its_buttons_restart_or_go_to_the_menu()
	{
		Program.Boot(true);
		Level(1);
		Tap("PausedButtonStyle");
		Assert.True(Drawn("pause-menu-frame") && !Drawn("fir"));
		Do("wait 10");
		Tap("ResumeButtonStyle");
		// The 10 s spent paused are added to the level's 160 s, giving 170; a restart puts it back
		// to 160.
		Assert.Equal(170, Hud.timeDuration);
		Assert.True(Drawn("fir"));
		Tap("PausedButtonStyle");
		Tap("RestartButtonStyle");
		Assert.Equal((1, 160.0), (Application.loadedLevel, Hud.timeDuration));
		Tap("PausedButtonStyle");
		Tap("LevelsButtonStyle");
		Assert.Equal("manue", Application.loadedLevelName);
	}

	[Fact]
	public void Gui_script_time_over_switches_the_level_off_and_shows_the_failed_dialog()
	{
		Program.Boot(true);
		Level(1);
		Do("wait 160");
		// FindGameObjectsWithTag returns only active objects, so the empty result means targets,
		// joystick and gun are all switched off.
		Assert.Empty(new[] { "dianasor", "joyestack", "gun" }.SelectMany(GameObject.FindGameObjectsWithTag));
		Assert.True(Drawn("failed-frame"));
		Tap("RestartButtonStyle");
		Assert.Equal(5, Targets);
		Do("wait 160");
		Tap("LevelsButtonStyle");
		Assert.Equal("manue", Application.loadedLevelName);
	}

	[Fact]
	public void Gui_script_target_reached_saves_the_next_level_and_shows_the_completed_dialog()
	{
		Program.Boot(true);
		Level(1);
		for (int shot = 0; shot < 5; shot++)
			Do("press Fire");
		// The 3 frames after the fifth hit let the HUD see the target reached and save 2 under
		// LockedLevel2.
		Do("wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("LockedLevel2"));
		Assert.True(Drawn("level-cmplted-frame"));
		Tap("RestartButtonStyle");
		Assert.Equal((1, 5), (Application.loadedLevel, Targets));
		for (int shot = 0; shot < 5; shot++)
			Do("press Fire");
		Do("wait 0.1");
		Tap("NextButtonStyle");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Gui_script_player_killed_shows_the_failed_dialog()
	{
		Program.Boot(true);
		Level(1);
		// kill is static, so the test sets it directly and it outlives scene loads; the Restart
		// below is what clears it.
		gui_script.kill = true;
		Do("wait 0.1");
		Assert.True(Drawn("failed-frame") && Targets == 0);
		Tap("RestartButtonStyle");
		Assert.Equal((false, 5), (gui_script.kill, Targets));
		gui_script.kill = true;
		Do("wait 0.1");
		Tap("LevelsButtonStyle");
		Assert.Equal("manue", Application.loadedLevelName);
	}

	[Fact]
	public void Each_ad_call_asks_for_its_placement_and_the_start_shows_it()
	{
		// Each screen lists only the placements asked for since the last screen, so each reply
		// shows just its own command's ads, two for the last.
		Assert.Contains("ad asked for: interstitial\n", Do("press ShowInterstitial"));
		Assert.Contains("ad asked for: unity\n", Do("press ShowUnityAdd"));
		Assert.Contains("ad asked for: heyzap\n", Do("press ShowHeyzappadd"));
		Assert.Contains("ad asked for: unity\nad asked for: admob\n", Do("press ShowUnityAddAndAdmob"));
	}
}
