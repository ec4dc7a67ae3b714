/*
 * Checks the menu script through its button handlers, Escape presses and GUI clicks, each followed
 * by a frame so that Update and OnGUI see the input. The constructor builds the menu after
 * SceneTest has reset the engine and PlayerPrefs, so the first Engine.Run is the frame that calls
 * Start. Most tests run that frame before acting, so that layout and textures exist. Panels are
 * read through activeSelf, and dialogs through the script's flags.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {

	live_manue menu;

	public MenuTests (){
		menu = Scenes.Menu();
	}

	/// <summary>
	/// Pressed keys are cleared at the end of each frame, so one frame is exactly one press.
	/// </summary>
	static void Escape (){
		Engine.Press(KeyCode.Escape);
		Engine.Run();
	}

	[Fact]
	public void Start_lays_out_for_the_screen_loads_its_textures_and_unlocks_level_2 (){
		// Set before the first frame, because Start reads the screen size to lay out the buttons.
		Screen.width = 1000;
		Screen.height = 600;
		Engine.Run();
		Assert.Equal(new Rect(737, 212, 250, 62), menu.playPos);
		Assert.NotNull(menu.playStyle.normal.background);
		Assert.NotNull(menu.level5Texture.normal.background);
		Assert.NotNull(menu.LevelLockedTexture);
		Assert.Same(menu.SoundONSprite, menu.SoundButton.image.overrideSprite);
		Assert.Equal(1, PlayerPrefs.GetInt("LockedLevel2"));
	}

	[Fact]
	public void Escape_closes_help_then_the_map_then_the_dialog_else_opens_it (){
		Engine.Run();
		menu.PlayGame();
		menu.Helps();
		Escape();
		Assert.False(menu.helpdialog);
		Assert.False(menu.HelpBackground.activeSelf);
		Assert.True(menu.levelshow);
		Escape();
		Assert.False(menu.levelshow);
		Assert.False(menu.LevelTitleBg.activeSelf);
		Assert.True(menu.MainMenuePanel.activeSelf);
		Assert.False(menu.Isdialog);
		Escape();
		Assert.True(menu.Isdialog);
		Assert.True(menu.QuitePanel.activeSelf);
		Escape();
		Assert.False(menu.Isdialog);
		Assert.False(menu.QuitePanel.activeSelf);
	}

	[Fact]
	public void The_quit_dialog_hides_the_ads_and_shows_its_panel_until_answered (){
		Escape();
		Assert.False(CrossMarket.show);
		Assert.True(menu.QuitePanel.activeSelf);
		menu.NoQuite();
		Engine.Run();
		Assert.False(menu.QuitePanel.activeSelf);
		Assert.True(CrossMarket.show);
		Assert.False(Application.quit);
		menu.YesQuite();
		Assert.True(Application.quit);
	}

	[Fact]
	public void Play_opens_the_map_where_only_an_unlocked_level_loads (){
		Engine.Run();
		menu.PlayGame();
		Engine.Run();
		Assert.False(menu.MainMenuePanel.activeSelf);
		Assert.True(menu.LevelTitleBg.activeSelf);
		// Level 3 and its padlock: locked, nothing loads.
		Assert.Same(menu.LevelLockedTexture, menu.buttonStyle.normal.background);
		// The centre of level 3's 90 x 70 item at (340, 160).
		Engine.Click(385, 195);
		Engine.Run();
		// A second click, just past that item's lower-right corner, at (430, 230).
		Engine.Click(440, 240);
		Engine.Run();
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Handheld.activityIndicator);
		// Debug.Log writes to standard error here, so the log is captured by swapping
		// Console.Error for the click's frame.
		var log = new StringWriter();
		var error = Console.Error;
		Console.SetError(log);
		// The centre of level 2's item at (180, 160).
		Engine.Click(225, 195);
		Engine.Run();
		Console.SetError(error);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("level selected :2", log.ToString());
		// The loading indicator starts only a frame after the level is chosen.
		Engine.Run();
		Assert.True(Handheld.activityIndicator);
		menu.LevelBack();
		Assert.False(menu.levelshow);
		Assert.False(menu.LevelTitleBg.activeSelf);
		Assert.True(menu.MainMenuePanel.activeSelf);
	}

	[Fact]
	public void Help_shows_its_background_without_ads_until_back (){
		Engine.Run();
		menu.Helps();
		Engine.Run();
		Assert.False(CrossMarket.show);
		Assert.False(menu.MainMenuePanel.activeSelf);
		Assert.True(menu.HelpBackground.activeSelf);
		menu.HelpBack();
		Assert.True(CrossMarket.show);
		Assert.False(menu.helpdialog);
		Assert.False(menu.HelpBackground.activeSelf);
		Assert.True(menu.MainMenuePanel.activeSelf);
	}

	[Fact]
	public void Sound_toggles_the_menu_mute_and_the_button_sprite (){
		Engine.Run();
		var audio = menu.GetComponent<AudioSource>();
		menu.Sound();
		Assert.True(audio.mute);
		Assert.Same(menu.SoundOFFSprite, menu.SoundButton.image.overrideSprite);
		menu.Sound();
		Assert.False(audio.mute);
		Assert.Same(menu.SoundONSprite, menu.SoundButton.image.overrideSprite);
	}
}
