/*
 * Checks the main menu: start-up loading, banner ads, store links, quitting with a save, a save
 * and load round trip, Play Games sign-in, and the options panel. Results are read back from the
 * Log text, from scene objects found by name, and from the static EstadoJuego fields. Launch and
 * Application.Quit give a restart, so values written before quitting must come back from the save
 * file.
 */
using System.IO;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void Start_ParsesWavesPlaysMusicShowsBannerAndSignsInSilently()
        {
            // The wave file gives three normal waves and one fat wave.
            Assert.Equal(3, CargaHordas.listaHordas.Length);
            Assert.Single(CargaHordas.listaHordasGordo);
            Assert.True(Find("Music").GetComponent<AudioSource>().isPlaying);
            Assert.Contains("Ad shown: " + Constants.adsBanner1, Log);
            Assert.Contains("silent sign-in", Log);
            Assert.False(Social.localUser.authenticated);
            Tap("Tienda");
            Tap("BotonSalir");
            Tap("Tienda");
            Tap("BotonSalir");
            Engine.Frame();
            int shown = Regex.Matches(Log, "Ad shown: " + Constants.adsBanner1).Count, destroyed = Regex.Matches(Log, "Ad destroyed: " + Constants.adsBanner1).Count;
            // One banner shows at start and again after each return from the store, and each store
            // visit destroys one. That gives three shows and two destroys, so one banner is still
            // live.
            Assert.Equal((3, 1), (shown, shown - destroyed));
        }

        [Fact]
        public void MenuButtons_OpenTheStoreAndTheGameChoice()
        {
            Tap("RateUs");
            Tap("MoreGames");
            Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Log);
            Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Log);
            Tap("Play");
            Assert.NotNull(Find("JuegoNormal"));
            Assert.Null(Find("Play"));
        }

        [Fact]
        public void BackKeyInMenu_QuitsAndSaves()
        {
            Engine.Back();
            // The back key in the menu stops the engine, and the save file must exist afterwards.
            Assert.False(Engine.running);
            Assert.True(File.Exists(SaveFile));
        }

        [Fact]
        public void SaveAndLoad_RoundTripEverythingKept()
        {
            EstadoJuego.recordAtaqueZombie = 321;
            EstadoJuego.coins = 45;
            EstadoJuego.numVidasExtra = 1;
            EstadoJuego.numExpl = 2;
            EstadoJuego.donado = true;
            EstadoJuego.ptnAcum = 678;
            EstadoJuego.niveles[5] = 2;
            EstadoJuego.onMusic = false;
            EstadoJuego.onSound = false;
            EstadoJuego.onVibrator = false;
            Application.Quit();
            // The relaunch reloads state from the file written on quit.
            Launch();
            Assert.Equal((321, 45, 1, 2, true, 678), (EstadoJuego.recordAtaqueZombie, EstadoJuego.coins, EstadoJuego.numVidasExtra, EstadoJuego.numExpl, EstadoJuego.donado, EstadoJuego.ptnAcum));
            // Level 6 was never written, so it keeps the locked value -1.
            Assert.Equal((2, -1), (EstadoJuego.niveles[5], EstadoJuego.niveles[6]));
            Assert.Equal((false, false, false), (EstadoJuego.onMusic, EstadoJuego.onSound, EstadoJuego.onVibrator));
            // The saved music-off setting keeps the music from starting after the reload.
            Assert.False(Find("Music").GetComponent<AudioSource>().isPlaying);
        }

        [Fact]
        public void PlayGames_SignsInThenShowsTheKillsRecordAndAchievements()
        {
            Assert.Equal("spriteNoConect", Sprite("ConectadoGooglePlay"));
            Tap("ConectadoGooglePlay");
            // Tapping the icon while signed out signs in and swaps the sprite.
            Assert.Equal("spriteConect", Sprite("ConectadoGooglePlay"));
            StartEndless();
            Tap(Spawn(g => g.zombie1, 0, 0));
            LoseHearts(3);
            Tap("BotonSalir");
            Tap("HighScore");
            Tap("Logros");
            // One kill in endless mode sets a record of 1, which is posted to the leaderboard
            // along with one step of the 100-zombie achievement.
            Assert.Contains("Leaderboard " + Constants.marcadorRecord + ": 1", Log);
            Assert.Contains("Achievement " + Constants.achievement100Z + ": 1 steps", Log);
        }

        [Fact]
        public void SignedOut_HighScoreAndLogrosSignInInsteadOfShowing()
        {
            Tap("HighScore");
            // While signed out, HighScore signs in and does not open the leaderboards.
            Assert.True(Social.localUser.authenticated);
            Assert.DoesNotContain("Play Games: leaderboards", Log);
            Tap("Logros");
            Assert.Contains("Play Games: achievements", Log);
        }

        [Fact]
        public void Options_SlideThePanelAndTheTogglesTakeEffect()
        {
            Tap("ThreeOptions");
            Engine.Wait(1.1f);
            // After just over a second the panel has slid to x 0.972.
            Assert.Equal(0.972f, Find("Opciones").transform.localPosition.x);
            Tap("OnMusic");
            Tap("OnSound");
            Tap("OnVibrator");
            Assert.False(Find("Music").GetComponent<AudioSource>().isPlaying);
            // A zero red channel marks the sound toggle as off.
            Assert.Equal(0f, Find("OnSound").GetComponent<SpriteRenderer>().color.r);
            StartEndless();
            LoseHearts(1);
            // With sound and vibration off, losing a heart logs neither an impact sound nor a
            // vibration.
            Assert.DoesNotContain("Sound: impact", Log);
            Assert.DoesNotContain("Vibrate", Log);
        }
    }
}
