// The start: registers the game's scenes, loads the menu, then runs the typed commands, one a line,
// until `quit` or the end of the input (both quit the application, as closing the app does).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Program
    {
        public static void Main()
        {
            Scenes.Register();
            SceneManager.LoadScene(Constants.escenaMenu);
            // Start is sent only inside Engine.Frame, and only to behaviours that have already
            // woken, so this frame starts the menu's scripts before the first command can tap
            // anything.
            Engine.Frame();
            string line;
            // One line is read per pass. The loop ends when the game has quit by itself (running
            // false), when input runs out (null), or on a line that reads quit once trimmed.
            while (Engine.running && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                // Redirected input is not echoed by the terminal, so each command is printed with
                // a prompt to sit beside the game's log.
                if (Console.IsInputRedirected) Console.WriteLine("> " + line);
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            // Application.Quit sends OnApplicationQuit to each object, so it runs here only if the
            // game has not already quit.
            if (Engine.running) Application.Quit();
        }

        static void Run(string[] words)
        {
            float x = 0, y = 0;
            // A blank line gives null and is ignored. A wrong word count or a number that fails to
            // parse falls through every when-clause to default, which prints the help.
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "tap" when words.Length == 3 && Number(words[1], out x) && Number(words[2], out y):
                    Engine.Tap(new Vector2(x, y));
                    break;
                // A lone argument is an object name, tapped at its world position: tap Play taps
                // the menu's Play button at (0, 1).
                case "tap" when words.Length == 2:
                    GameObject target = GameObject.Find(words[1]);
                    if (target == null) Console.WriteLine("No active object named " + words[1]);
                    else Engine.Tap(target.transform.position);
                    break;
                // At 1/60 s a frame, wait 0.5 runs Engine.Wait for 30 frames.
                case "wait" when words.Length == 2 && Number(words[1], out x):
                    Engine.Wait(x);
                    break;
                case "back":
                    Engine.Back();
                    break;
                case "show":
                    foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>()) Console.WriteLine(Describe(g));
                    break;
                default:
                    Console.WriteLine("Commands: tap NAME | tap X Y | wait SECONDS | back | show | quit");
                    break;
            }
        }

        /// <summary>
        /// Invariant culture makes 0.5 parse with a dot under any locale, and NumberStyles.Float
        /// also takes a sign and an exponent, as in -1e-1.
        /// </summary>
        static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

        // Name, position, tag, sprite and text of an object on the screen.
        static string Describe(GameObject g)
        {
            Vector3 p = g.transform.position;
            // The format 0.## prints at most two decimals, so a position of 1.234 shows as 1.23.
            string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##}) tag={4}", g.name, p.x, p.y, p.z, g.tag);
            SpriteRenderer renderer = g.GetComponent<SpriteRenderer>();
            TextMesh text = g.GetComponent<TextMesh>();
            // A renderer with no sprite prints an empty sprite= and still appears. A red channel
            // of exactly 0 adds the dark mark.
            if (renderer != null) line += " sprite=" + renderer.sprite?.name + (renderer.color.r == 0 ? " (dark)" : "");
            if (text != null) line += " text=\"" + text.text + "\"";
            return line;
        }
    }
}
