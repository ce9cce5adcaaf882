// The stand-in for Unity's UI text and scene loading.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        // Scene builders by name; whoever builds a scene registers it here.
        public static Dictionary<string, System.Action> scenes = new();
        static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) { GameObject.all.Clear(); active.name = name; scenes[name](); }
    }
}
