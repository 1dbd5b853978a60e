// Part of the plain stand-in for the Unity engine (see UnityEngine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Host only: each scene's name and layout, in build order.
        public static List<(string name, Action layout)> scenes = new();
        static int active;

        public static Scene GetActiveScene() => new Scene { name = scenes[active].name };

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Clear();
            active = sceneBuildIndex;
            scenes[active].layout();
        }

        public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));
    }
}
