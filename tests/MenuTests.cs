/*
 * Drives the main menu and level-select scripts through their public entry points and checks what
 * they show, save and log. Menu() wires a main-menu object with an audio source, click clip,
 * splash image and two inactive children, one for the menu and one for the exit dialog. Ad SDK
 * calls are only seen as console lines, so each check captures output with Scene.Output. Some
 * checks pass state between scenes through PlayerPrefs and MainMenuScene.IsgameStarted, which a
 * plain Application.LoadLevel keeps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static MainMenuScene Menu()
    {
        MainMenuScene menu = Scene.Make<MainMenuScene>("MainMenu");
        menu.gameObject.AddComponent<AudioSource>();
        menu.click = new AudioClip();
        menu.spriterenderer = Scene.Make<Image>("Splash");
        // The menu is shown as a "Mainmenu(Clone)" object while this source child stays inactive,
        // so the child is renamed to give the clone a known name.
        menu.Mainmenu = Scene.Child(menu.transform, false);
        menu.Mainmenu.name = "Mainmenu";
        menu.ExitDialoge = Scene.Child(menu.transform, false);
        return menu;
    }

    [Fact]
    public void FirstStartSetsUpAdsPulsesSplashThenShowsMenu()
    {
        Scene.Load(0);
        MainMenuScene.IsgameStarted = false;
        MainMenuScene menu = Menu();
        Image splash = menu.spriterenderer;
        string output = Scene.Output(() =>
        {
            // Lands on the start of a 4 s pulse cycle.
            Engine.Step(4 - Time.time % 4);
            // The splash alpha is 1 at the start of a cycle and 0.8 one second in.
            Assert.Equal(1f, splash.material.color.a, 2);
            Engine.Step(1);
            Assert.Equal(0.8f, splash.material.color.a, 2);
            // At 1.9 s past the cycle start the splash is still up and no menu exists. The next
            // 0.2 s step crosses the switch.
            Engine.Step(0.9f);
            Assert.True(splash.gameObject.activeSelf);
            Assert.Null(GameObject.Find("Mainmenu(Clone)"));
            Engine.Step(0.2f);
        });
        Assert.False(splash.gameObject.activeSelf);
        Assert.True(GameObject.Find("Mainmenu(Clone)").activeSelf);
        Assert.False(menu.Mainmenu.activeSelf);
        foreach (string call in new[] { "AdMob: LoadBannerAd", "AdMob: ShowBannerAd", "Unity Ads: Initialize", "Chartboost: cacheInterstitial", "AdColony: Configure", "Unity Ads: Show" })
            Assert.Contains(call, output);
    }

    [Fact]
    public void LaterVisitsSkipSplashAndTakeTurnsOnVideoAds()
    {
        Scene.Load(0);
        // With IsgameStarted already true, one frame skips the splash and shows the menu at once.
        MainMenuScene.IsgameStarted = true;
        MainMenuScene menu = Menu();
        Assert.Contains("Unity Ads: Show", Scene.Output(() => Scene.Frames(1)));
        Assert.False(menu.spriterenderer.gameObject.activeSelf);
        Assert.True(GameObject.Find("Mainmenu(Clone)").activeSelf);
        // Adsflag records which video network went last. After Unity Ads it is 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Adsflag"));

        // Application.LoadLevel keeps PlayerPrefs, unlike Scene.Load, so the second visit sees
        // Adsflag 1, shows AdColony instead and sets the flag back to 0.
        Application.LoadLevel(0);
        Menu();
        string output = Scene.Output(() => Scene.Frames(1));
        Assert.Contains("AdColony: ShowVideoAd", output);
        Assert.DoesNotContain("Unity Ads: Show", output);
        Assert.Equal(0, PlayerPrefs.GetInt("Adsflag"));
    }

    [Fact]
    public void ButtonsLoadLevelToggleExitDialogQuitAndOpenLinks()
    {
        Scene.Load(0);
        MainMenuScene menu = Menu();
        AudioSource audio = menu.GetComponent<AudioSource>();
        // Clears the last played clip, runs the button with its log swallowed, then requires that
        // the click clip played.
        Action<Action> click = button => { audio.played = null; Scene.Output(button); Assert.Same(menu.click, audio.played); };

        click(menu.Exitbutton);
        Assert.True(menu.ExitDialoge.activeSelf);
        click(menu.On_noClick);
        Assert.False(menu.ExitDialoge.activeSelf);
        click(menu.Onyesclick);
        Assert.True(Application.quitted);
        click(menu.Button_Rateus);
        Assert.Equal("market://details?id=com.example.rccar.racing", Application.openedURL);
        click(menu.MoreAppsLink);
        Assert.StartsWith("https://itunes.apple.com/", Application.openedURL);
        click(menu.Playbutton);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LevelSelectionShowsStarsAndGoalsThenLoadsTheLevel()
    {
        Scene.Load(1);
        PlayerPrefs.SetInt("Stars0", 2);
        PlayerPrefs.SetInt("Stars2", 3);
        LevelSelection levels = Scene.LevelSelection();
        Assert.Contains("Chartboost: showInterstitial", Scene.Output(() => Scene.Frames(1)));
        // Stars0 = 2 and Stars2 = 3 light two stars on the first button and three on the third,
        // and none elsewhere.
        Assert.Equal(new[] { 2, 0, 3, 0, 0, 0 }, Scene.Stars(levels));

        levels.Load_selected(2);
        // Selecting index 2 fills the three goal texts and the objective, and opens the objective
        // panel.
        Assert.Equal(new[] { "Distance =< 18", "Distance >= 22", "Mission Achived " }, levels.messages.Select(m => m.text));
        Assert.Equal("Try to follow the gangster car", levels.objective.text);
        Assert.True(levels.Objective.gameObject.activeSelf);
        // An index with no goal data throws, so the second selection at 167 repeats a known one.
        Assert.Throws<KeyNotFoundException>(() => levels.Load_selected(7));

        levels.Load_selected(2);
        levels.Loadlevel();
        // Loading after selecting index 2 opens scene 3.
        Assert.Equal(3, Application.loadedLevel);
    }
}
