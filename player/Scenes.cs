// The game's five scenes and their prefabs, built as the Unity scenes held them: every script placed
// with its field values. Sprites and clips are blank placeholders named after their field. Buttons
// have a sprite and a collider and never overlap; panels and HUD sit in front of the background
// (lower z). Objects are created in the scene's order: notifications reach observers in that order.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Scenes
    {
        /// <summary>
        /// Each builder is handed to SceneManager under its name from Constants. No objects are
        /// made here, only when that scene is loaded.
        /// </summary>
        public static void Register()
        {
            SceneManager.Register(Constants.escenaMenu, Menu);
            SceneManager.Register(Constants.escenaSelcTipoJuego, SelcTipoJuego);
            SceneManager.Register(Constants.escenaSelNivel, SelNivel);
            SceneManager.Register(Constants.escenaTienda, Tienda);
            SceneManager.Register(Constants.escenaJuego, Juego);
        }

        static void Menu()
        {
            // Engine wakes a new scene's behaviours in creation order, so these two are woken
            // before the menu's other scripts.
            Add<EstadoJuego>(Make("EstadoJuego", 0, 0));
            Add<CargaHordas>(Make("CargaHordas", 0, 0));
            GameObject music = Make("Music", 0, 0);
            // The clip is set on the AudioSource before Music is added to the same object.
            music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
            Add<Music>(music);
            Add<ControladorMenu>(Make("ControladorMenu", 0, 0));
            GameObject titulo = Picture("Titulo", 0, 3.2f);
            ConectadoGooglePlay conectado = Button<ConectadoGooglePlay>("ConectadoGooglePlay", 2.3f, 4.3f);
            // ColocacionPorDonacion is given the title picture and the sign-in button's object
            // through its fields, after both exist.
            ColocacionPorDonacion colocacion = Add<ColocacionPorDonacion>(Make("ColocacionPorDonacion", 0, 0));
            colocacion.titulo = titulo;
            colocacion.comprobadorConexion = conectado.gameObject;
            Button<Play>("Play", 0, 1);
            Button<Tienda>("Tienda", 0, -0.2f);
            Button<HighScore>("HighScore", -1.2f, -1.4f);
            Button<Logros>("Logros", 0, -1.4f);
            Button<RateUs>("RateUs", 1.2f, -1.4f);
            Button<MoreGames>("MoreGames", 0, -2.6f);
            ThreeOptions opciones = Button<ThreeOptions>("ThreeOptions", -2.5f, -4.3f);
            // Opciones hangs 0.32 above ThreeOptions and the three toggles hang from Opciones.
            // Positions add up with no rotation or scale, so OnMusic ends up at world (-2.5 + 1.1,
            // -4.3 + 0.32) = (-1.4, -3.98).
            opciones.options = Make("Opciones", 0, 0.32f, opciones.gameObject);
            Button<OnMusic>("OnMusic", 1.1f, 0, opciones.options);
            Button<OnSound>("OnSound", 2.1f, 0, opciones.options);
            Button<OnVibrator>("OnVibrator", 3.1f, 0, opciones.options);
        }

        static void SelcTipoJuego()
        {
            Button<JuegoNormal>("JuegoNormal", 0, 1);
            Button<JuegoNivel>("JuegoNivel", 0, -1);
        }

        static void SelNivel()
        {
            Add<ControladorSelNivel>(Make("ControladorSelNivel", 0, 0));
            // The level buttons form rows of six from the top left. i % 6 is the column and the
            // integer i / 6 is the row, so Nivel8 (i = 7) sits at (-2.5 + 1, 4.5 - 1) = (-1.5,
            // 3.5). The button's nivel counts from 0, while its name counts from 1.
            for (int i = 0; i < Constants.numNiveles; i++)
                Button<BotonNivel>("Nivel" + (i + 1), -2.5f + i % 6, 4.5f - i / 6).nivel = i;
        }

        static void Tienda()
        {
            ControladorHUBTienda hub = Add<ControladorHUBTienda>(Make("ControladorHUBTienda", 0, 0));
            hub.numVidasExtr = Text("NumVidasExtra", -1, 3.5f, "");
            hub.numExpl = Text("NumExpl", 1, 3.5f, "");
            Add<Purchaser>(Make("Purchaser", 0, 0));
            // Each pack size becomes both the button's name and its numVacunas. The buttons step
            // down by 1.1 from y = 2, so Compra1000 (i = 4) sits at y = -2.4, above VideoReward at
            // -3.6.
            int[] packs = { 15, 30, 50, 100, 1000 };
            for (int i = 0; i < packs.Length; i++)
                Button<CompraVacunasBtn>("Compra" + packs[i], 0, 2 - i * 1.1f).numVacunas = packs[i];
            Button<VideoReward>("VideoReward", 0, -3.6f);
            Button<BotonSalir>("BotonSalir", -2.4f, 4.4f);
        }

        static void Juego()
        {
            // At z = 10 the background lies behind everything at z 0 or less. It also gets a 6 by
            // 10 collider, added by hand because Picture adds none.
            GameObject fondo = Picture("Fondo", 0, 0, null, 10);
            fondo.AddComponent<BoxCollider2D>().size = new Vector2(6, 10);
            Add<Fondo>(fondo);

            // HUD sits at the top with z -1, and its children are placed relative to it: the score
            // bar at local y -0.35 is at world y 4.65.
            GameObject hud = Make("HUD", 0, 5, null, -1);
            GameObject barra = Picture("BarraPuntuacion", 0, -0.35f, hud);
            Puntuacion puntuacion = Add<Puntuacion>(Text("Puntuacion", 0, 0, "0", barra).gameObject);
            // Combo is made with size 0, so it has no collider. Its TextMesh is added before the
            // Combo script so that num can point at it.
            puntuacion.combo = Prefab("Combo", 0);
            puntuacion.combo.AddComponent<TextMesh>();
            Add<Combo>(puntuacion.combo).num = puntuacion.combo.GetComponent<TextMesh>();

            ControladorAtaqueZombies ataque = Add<ControladorAtaqueZombies>(Make("ControladorAtaqueZombies", 0, 0));
            ControladorImgVidas vidas = Add<ControladorImgVidas>(Make("ControladorImgVidas", -1.6f, -0.3f, hud));
            vidas.corazon1 = Picture("Corazon1", -0.5f, 0, vidas.gameObject);
            vidas.corazon2 = Picture("Corazon2", 0, 0, vidas.gameObject);
            vidas.corazon3 = Picture("Corazon3", 0.5f, 0, vidas.gameObject);

            GameObject fantasma = Prefab("Fantasma", 0);
            Add<Fantasma>(fantasma);
            // ZombieMini is smaller (0.7) and is marked mini with the relative lerp time.
            // ZombieGordo's three mini fields all point at this one prefab.
            Zombie mini = Creature<Zombie>("ZombieMini", Constants.tagMalo, fantasma, 0.7f).GetComponent<Zombie>();
            mini.mini = true;
            mini.lerpTime = Constants.velocidadOriRelativaZombie;
            ZombieGordo gordo = Creature<ZombieGordo>("ZombieGordo", Constants.tagMalo, fantasma, 1).GetComponent<ZombieGordo>();
            gordo.mini1 = gordo.mini2 = gordo.mini3 = mini.gameObject;
            // Survivors and bears are tagged tagBueno and the zombies tagMalo. Every creature
            // shares the single Fantasma prefab through its fantasma field.
            GeneradorZombies generador = Add<GeneradorZombies>(Make("GeneradorZombies", 0, 0));
            generador.superviviente0 = Creature<Superviviente>("Superviviente", Constants.tagBueno, fantasma, 1);
            generador.oso0 = Creature<Oso>("Oso", Constants.tagBueno, fantasma, 1);
            generador.zombie1 = Creature<Zombie>("Zombie", Constants.tagMalo, fantasma, 1);
            generador.zombie2 = Creature<Zombie2>("Zombie2", Constants.tagMalo, fantasma, 1);
            generador.zombieGordo = gordo.gameObject;

            GameObject explosion = Prefab("Explosion", 2.5f);
            // Because Prefab was given a nonzero size, the collider exists and GetComponent finds
            // it. Here the 2.5 square is stretched to 2.5 by 3.5.
            explosion.GetComponent<BoxCollider2D>().size = new Vector2(2.5f, 3.5f);
            Add<Explosion>(explosion);
            Add<ControladorInputAndroid>(Make("ControladorInputAndroid", 0, 0)).explosion = explosion;

            GameObject sonido = Make("SoundSmash", 0, 0);
            sonido.AddComponent<AudioSource>();
            Add<SoundSmash>(sonido);
            Stop stop = Button<Stop>("Stop", 2.4f, -0.3f, hud);
            // The two buy buttons sit at the bottom corners, at z -1 like the HUD.
            AdquiereVida vida = Button<AdquiereVida>("AdquiereVida", -2.3f, -4.4f, null, -1);
            AdquiereExplosivo explosivo = Button<AdquiereExplosivo>("AdquiereExplosivo", 2.3f, -4.4f, null, -1);

            // The pause, game-over and end-of-level screens are pictures at z -2, in front of the
            // HUD and buttons. Their contents are built first and each screen is hidden at the end
            // of this builder.
            GameObject pausa = Picture("MenuStop", 0, 0, null, -2);
            stop.menuStop = pausa;
            Button<Resume>("Resume", 0, 0.6f, pausa).menuStop = pausa;
            Button<BotonSalir>("BotonSalir", 0, -0.6f, pausa);

            GameObject gameOver = Picture("GameOver", 0, 0, null, -2);
            PantallaGameOver pantalla = Add<PantallaGameOver>(gameOver);
            pantalla.puntuacion = Text("PuntuacionFinal", 0, 1.5f, "Score: ", gameOver);
            pantalla.record = Text("RecordFinal", 0, 0.8f, "Record: ", gameOver);
            Button<Reinico>("Reinico", -1.2f, -1, gameOver).gameOver = gameOver;
            Button<BotonSalir>("BotonSalir", 0, -1, gameOver);
            // The HUD and both buy buttons are handed to CapturaYCompartir as its HUB array.
            Button<CapturaYCompartir>("CapturaYCompartir", 1.2f, -1, gameOver).HUB = new[] { hud, vida.gameObject, explosivo.gameObject };

            GameObject finNivel = Picture("FinNivel", 0, 0, null, -2);
            Add<PantallaGameOverNivel>(finNivel).puntuacion = Text("PuntuacionNivel", 0, 1.5f, "Score: ", finNivel);
            // Estrellas hangs 0.5 above the FinNivel centre, so the stars sit at world x -1, 0 and
            // 1 at one height.
            ControladorEstrellas estrellas = Add<ControladorEstrellas>(Make("Estrellas", 0, 0.5f, finNivel));
            estrellas.estrella1 = Star("Estrella1", -1, estrellas.gameObject);
            estrellas.estrella2 = Star("Estrella2", 0, estrellas.gameObject);
            estrellas.estrella3 = Star("Estrella3", 1, estrellas.gameObject);
            Button<BotonSalirNivel>("BotonSalirNivel", -0.7f, -1, finNivel);
            // Each Reinico gets the screen it sits on as its gameOver: the game-over screen
            // earlier, the end-of-level screen here.
            Button<Reinico>("Reinico", 0.7f, -1, finNivel).gameOver = finNivel;

            // The attack controller gets its references last, once every object it points to
            // exists.
            ataque.gameOver = gameOver;
            ataque.finLevel = finNivel;
            ataque.btnPause = stop.gameObject;
            ataque.barraPuntuacion = barra;
            // Engine wakes only behaviours that are active in the hierarchy. Scripts under these
            // screens, such as PantallaGameOver and the stars' Estrella, wait until their screen
            // is shown.
            pausa.SetActive(false);
            gameOver.SetActive(false);
            finNivel.SetActive(false);
        }

        // Adds a script and gives each of its sprite and clip fields a placeholder named after the field.
        static T Add<T>(GameObject go) where T : Component, new()
        {
            // While Engine.loading is set, Engine.Added wakes nothing, so fields assigned after
            // Add are in place before the script's Awake. Outside a load, an active object's
            // script wakes at once.
            T script = go.AddComponent<T>();
            // GetFields with no flags returns only public fields, so only those are filled. For
            // example, BotonNivel's spriteDown and spriteUp get sprites with those names.
            foreach (FieldInfo field in typeof(T).GetFields())
            {
                if (field.FieldType == typeof(Sprite)) field.SetValue(script, new Sprite { name = field.Name });
                if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
            }
            return script;
        }

        // x, y and z are relative to the parent, if any.
        static GameObject Make(string name, float x, float y, GameObject parent = null, float z = 0)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform);
            // The local position is set after SetParent, so it is measured from the parent. With
            // no parent it is the world position.
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        static GameObject Picture(string name, float x, float y, GameObject parent = null, float z = 0)
        {
            GameObject go = Make(name, x, y, parent, z);
            go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
            return go;
        }

        static TextMesh Text(string name, float x, float y, string text, GameObject parent = null)
        {
            TextMesh mesh = Make(name, x, y, parent).AddComponent<TextMesh>();
            mesh.text = text;
            return mesh;
        }

        // A picture with a collider and its script, showing the script's spriteUp if it has one.
        static T Button<T>(string name, float x, float y, GameObject parent = null, float z = 0) where T : MonoBehaviour, new()
        {
            GameObject go = Picture(name, x, y, parent, z);
            // Every button gets a 0.9 by 0.9 collider, which is narrower than the one-unit spacing
            // of neighbours such as the level grid.
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
            T script = Add<T>(go);
            // GetField gives null when the script has no public spriteUp. When it does, Add has
            // just given it a placeholder named spriteUp, and the renderer shows that instead of
            // the sprite named after the object.
            if (typeof(T).GetField("spriteUp")?.GetValue(script) is Sprite up) go.GetComponent<SpriteRenderer>().sprite = up;
            return script;
        }

        static GameObject Star(string name, float x, GameObject parent)
        {
            GameObject star = Picture(name, x, 0, parent);
            Add<Estrella>(star);
            return star;
        }

        // A prefab with a sprite and, when size is not 0, a collider of that size.
        static GameObject Prefab(string name, float size)
        {
            GameObject prefab = Engine.Prefab(name);
            prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
            // A size of 0 gives no collider, as with Combo and Fantasma.
            if (size != 0) prefab.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
            return prefab;
        }

        static GameObject Creature<T>(string name, string tag, GameObject fantasma, float size) where T : MonoBehaviour, new()
        {
            GameObject prefab = Prefab(name, size);
            // The tag is set before the script is added, so it is already there when the script
            // wakes.
            prefab.tag = tag;
            T script = Add<T>(prefab);
            // T must declare a public field named fantasma. All five creature scripts are given
            // the shared Fantasma prefab this way.
            typeof(T).GetField("fantasma").SetValue(script, fantasma);
            return prefab;
        }
    }
}
