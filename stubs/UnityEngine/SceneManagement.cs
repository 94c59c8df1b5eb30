// Part of the stand-in for the Unity engine (see UnityEngine.cs): the scene and the engine's frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // The scene: every live GameObject, in the order they were made.
    public static readonly List<GameObject> objects = new List<GameObject>();

    // Runs one frame of the given length: Start where due, Update, the coroutines, then OnGUI.
    public static void RunFrame(float seconds)
    {
        Time.unscaledDeltaTime = seconds;
        Time.deltaTime = seconds * Time.timeScale;
        ForEachScript(s => s.Begin());
        ForEachScript(s => s.Send("Update"));
        ForEachScript(s => s.RunCoroutines());
        GUI.labels.Clear();
        ForEachScript(s => s.Send("OnGUI"));
    }

    static void ForEachScript(Action<MonoBehaviour> action)
    {
        var scripts = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        foreach (var script in scripts)
            if (script && script.gameObject.activeInHierarchy) action(script);
    }
}
