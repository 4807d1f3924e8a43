using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test starts the game as a fresh process would, with its own data folder, and reads the log.
    public abstract class GameTest : IDisposable
    {
        readonly TextWriter console = Console.Out;
        readonly StringWriter log = new StringWriter();
        readonly string folder = Directory.CreateTempSubdirectory().FullName;

        protected GameTest()
        {
            Console.SetOut(log);
            Launch();
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Directory.Delete(folder, true);
        }

        // Every static of the game and the stand-ins back to its start value (the static constructor
        // runs again), then the start.
        protected void Launch()
        {
            var types = new[] { typeof(EstadoJuego), typeof(Engine) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.Name.StartsWith("<"));
            foreach (Type type in types)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                if (type.TypeInitializer != null)
                    unsafe { ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
            }
            Application.persistentDataPath = folder;
            Scenes.Register();
            SceneManager.LoadScene(Constants.escenaMenu);
            Engine.Frame();
        }

        protected string Log => log.ToString();
        protected string SaveFile => Path.Combine(folder, "datos.dat");
        protected string[] Screenshots => Directory.GetFiles(folder, "*.png");

        protected static GameObject Find(string name) => GameObject.Find(name);
        protected static GameObject[] Objects(string name) => UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.name == name).ToArray();
        protected static string Text(string name) => Find(name).GetComponent<TextMesh>().text;
        protected static string Sprite(string name) => Sprite(Find(name));
        protected static string Sprite(GameObject target) => target.GetComponent<SpriteRenderer>().sprite.name;
        protected static void Tap(string name) => Engine.Tap(Find(name).transform.position);
        protected static void Tap(GameObject target) => Engine.Tap(target.transform.position);

        protected static void StartEndless()
        {
            Tap("Play");
            Tap("JuegoNormal");
            Engine.Frame();
        }

        protected static void StartLevel(string level)
        {
            Tap("Play");
            Tap("JuegoNivel");
            Tap(level);
            Engine.Frame();
        }

        // A creature from the game's own prefab, walking down slowly from a chosen point.
        protected static GameObject Spawn(Func<GeneradorZombies, GameObject> prefab, float x, float y, float lerpTime = 60)
        {
            GameObject original = prefab(Find("GeneradorZombies").GetComponent<GeneradorZombies>());
            ((dynamic)original.GetComponent<MonoBehaviour>()).lerpTime = lerpTime;
            GameObject creature = UnityEngine.Object.Instantiate(original, new Vector2(x, y), Quaternion.identity);
            Engine.Frame();
            return creature;
        }

        // Taps survivors, a heart each.
        protected static void LoseHearts(int count)
        {
            for (int i = 0; i < count; i++) Tap(Spawn(g => g.superviviente0, -1.5f + 1.5f * i, -1));
        }

        // Taps the first zombie on the screen (clear of the HUD) that nothing covers, or lets a frame pass.
        static void TapZombieOrWait()
        {
            GameObject zombie = UnityEngine.Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.tag == Constants.tagMalo
                && g.transform.position.y < 4 && g.transform.position.y > -3.8f && Physics2D.OverlapPoint(g.transform.position).gameObject == g);
            if (zombie != null) Tap(zombie);
            else Engine.Frame();
        }

        protected static void ClearField()
        {
            for (int i = 0; i < 1000 && GameObject.FindWithTag(Constants.tagMalo) != null; i++) TapZombieOrWait();
        }

        protected static void PlayLevel()
        {
            for (int i = 0; i < 4000 && Find("FinNivel") == null; i++) TapZombieOrWait();
            Engine.Frame();
        }
    }
}
