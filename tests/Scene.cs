/*
 * Builds the objects the tests need in the shape the editor would give them, and steps the engine.
 * Load resets the scene and PlayerPrefs, Frames advances time, and Output captures whatever the
 * scripts log to the console. MainCamera and LevelSelection wire the fields their scripts read,
 * with panels and stars as inactive children.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state (scene, PlayerPrefs, Constants).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scene objects as the editor would and runs frames, for the tests.</summary>
static class Scene
{
    /// <summary>Loads an empty scene with nothing saved.</summary>
    public static void Load(int level)
    {
        // Loading a level does not clear PlayerPrefs, so they are deleted here.
        Application.LoadLevel(level);
        PlayerPrefs.DeleteAll();
    }

    public static void Frames(int count)
    {
        // Each frame is a fixed 0.1 s step.
        for (int i = 0; i < count; i++)
            Engine.Step(0.1f);
    }

    public static T Make<T>(string name, string tag = "Untagged") where T : Component
    {
        // The tag is set before the component is added.
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    public static GameObject Child(Transform parent, bool active)
    {
        GameObject child = new GameObject(parent.gameObject.name + " child");
        child.transform.SetParent(parent);
        child.SetActive(active);
        return child;
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        // The console is restored even if the action throws, so one failing test does not swallow
        // later output.
        try { action(); }
        finally { Console.SetOut(console); }
        return writer.ToString();
    }

    public static GameManger MainCamera()
    {
        GameManger manager = Make<GameManger>("Main Camera");
        // The game-over panel starts hidden under the camera, while the result text is a separate
        // object.
        manager.GameOverPanel = Child(manager.transform, false);
        manager.GameOverText = Make<Text>("GameOverText");
        return manager;
    }

    public static LevelSelection LevelSelection()
    {
        LevelSelection levels = Make<LevelSelection>("LevelSelection");
        levels.gameObject.AddComponent<AudioSource>();
        levels.click = new AudioClip();
        // Six level buttons, each given three star children that start hidden.
        levels.button = Enumerable.Range(0, 6).Select(i => Make<RectTransform>("Level" + i).transform).ToArray();
        foreach (Transform button in levels.button)
            for (int j = 0; j < 3; j++)
                Child(button, false);
        levels.messages = new[] { Make<Text>("Goal1"), Make<Text>("Goal2"), Make<Text>("Goal3") };
        levels.objective = Make<Text>("ObjectiveText");
        // The objective panel is an inactive child of the selector.
        levels.Objective = Child(levels.transform, false).transform;
        return levels;
    }

    /// <summary>The active star children of each level button.</summary>
    public static int[] Stars(LevelSelection levels)
    {
        return levels.button.Select(b => Enumerable.Range(0, 3).Count(j => b.GetChild(j).gameObject.activeSelf)).ToArray();
    }
}
