// Stand-in for Unity's scene loading: a scene is a builder registered by name (the console player
// registers the game's five). Loading one destroys every object not kept with DontDestroyOnLoad,
// runs the builder, then wakes the new objects in creation order; one destroyed as it wakes is gone
// before the next frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string pending;

        public static void Register(string name, Action builder) => builders[name] = builder;

        public static void LoadScene(string name)
        {
            foreach (GameObject root in Engine.objects.Where(g => g.transform.parent == null && !g.dontDestroy).ToList()) Engine.Kill(root);
            Engine.loading = true;
            builders[name]();
            Engine.loading = false;
            Engine.AwakeScene();
            Engine.DestroyDoomed();
        }
    }
}
