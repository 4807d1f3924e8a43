using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GameTests : GameTest
    {
        [Fact]
        public void EndlessGame_SpawnsAWaveFromTheFile()
        {
            StartEndless();
            var creatures = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.tag == Constants.tagMalo || g.tag == Constants.tagBueno).ToList();
            Assert.NotEmpty(creatures);
            // Wave-file creatures start only on the rows at y 5.44 or 7.14, rounded to two places.
            Assert.All(creatures, c => Assert.Contains(System.Math.Round(c.transform.position.y, 2), new[] { 5.44, 7.14 }));
        }

        [Fact]
        public void TappingZombies_ScoresByComboUntilABackgroundTap()
        {
            StartEndless();
            // Each tap inside one combo scores the combo count, so two taps give 1 + 2 = "3".
            Tap(Spawn(g => g.zombie1, -1, 0));
            Tap(Spawn(g => g.zombie1, 1, 0));
            Assert.Equal("3", Text("Puntuacion"));
            // A tap on the background ends the combo. The next zombie tap then scores 1, which
            // makes "4".
            Engine.Tap(new Vector2(0, -2));
            Tap(Spawn(g => g.zombie1, 0, 1));
            Assert.Equal("4", Text("Puntuacion"));
        }

        [Fact]
        public void ComboPopup_ShowsTheComboCount()
        {
            StartEndless();
            Tap(Spawn(g => g.zombie1, -1, 0));
            Tap(Spawn(g => g.zombie1, 1, 0));
            // Each tap spawns one popup, which shows the running combo count in order.
            Assert.Equal(new[] { "1", "2" }, Objects("Combo(Clone)").Select(c => c.GetComponent<TextMesh>().text));
        }

        [Fact]
        public void Zombie2TakesTwoTapsAndZombieGordoSplitsIntoThreeMinis()
        {
            StartEndless();
            GameObject zombie2 = Spawn(g => g.zombie2, -1, 0);
            Tap(zombie2);
            // The first tap leaves zombie2 hostile, showing the headless sprite. Only the second
            // tap crushes it.
            Assert.Equal((Constants.tagMalo, "spriteZombieOsoSinCabeza0"), (zombie2.tag, Sprite(zombie2)));
            Tap(zombie2);
            Assert.Equal((Constants.tagBueno, "spriteZombieOsoAplastado"), (zombie2.tag, Sprite(zombie2)));
            Tap(Spawn(g => g.zombieGordo, 1, 0));
            Assert.Equal(3, Objects("ZombieMini(Clone)").Length);
        }

        [Fact]
        public void SurvivorBearAndZombieAtTheBottom_CostHeartsAndTheThirdShowsGameOver()
        {
            StartEndless();
            Tap(Spawn(g => g.zombie1, 1, 0));
            // Tapping a survivor costs a heart. Hearts are lost from Corazon3 downward.
            Tap(Spawn(g => g.superviviente0, -1, 0));
            Assert.Equal(("corazonActivo", "corazonMuerto"), (Sprite("Corazon2"), Sprite("Corazon3")));
            Tap(Spawn(g => g.oso0, 0, 0));
            Assert.Equal(1, EstadoJuego.numVidas);
            Assert.NotNull(Objects("Fantasma(Clone)").FirstOrDefault());
            // A zombie that reaches the bottom costs the third heart. The one zombie tap gives
            // score and record 1.
            Spawn(g => g.zombie1, 2, -5, 0.05f);
            Engine.Wait(0.2f);
            Assert.Equal(("Score: 1", "Record: 1"), (Text("PuntuacionFinal"), Text("RecordFinal")));
            Assert.Equal("corazonMuerto", Sprite("Corazon1"));
            Assert.True(EstadoJuego.stop);
        }

        [Fact]
        public void Restart_ShowsAnInterstitialEverySecondTimeUntilPaid()
        {
            StartEndless();
            string ad = "Ad shown: " + Constants.adsInteresticial1;
            for (int restart = 1; restart <= 4; restart++)
            {
                if (restart == 4) EstadoJuego.haDonado();
                LoseHearts(3);
                Tap("Reinico");
                Assert.Null(Find("GameOver"));
                // Interstitials after restarts 1 to 4 total 1, 1, 2, 2. They show on the first and
                // third restarts, and stop once haDonado has run.
                Assert.Equal(restart < 3 ? 1 : 2, Log.Split(ad).Length - 1);
            }
            // A restart refills hearts to 3 and resets the score to "0".
            Assert.Equal((3, "0"), (EstadoJuego.numVidas, Text("Puntuacion")));
        }

        [Fact]
        public void Pause_StopsTheGameUntilResume()
        {
            StartEndless();
            GameObject zombie = Spawn(g => g.zombie1, 0, 0, 6);
            Tap("Stop");
            float y = zombie.transform.position.y;
            Engine.Wait(1);
            Tap(zombie);
            // While paused, the zombie neither moves nor reacts to a tap.
            Assert.Equal((y, Constants.tagMalo), (zombie.transform.position.y, zombie.tag));
            Tap("Resume");
            Assert.Null(Find("MenuStop"));
            Engine.Wait(1);
            // After resume, zombies move down, so y drops.
            Assert.True(zombie.transform.position.y < y);
        }

        [Fact]
        public void ExitButtonsAndBackKey_ReturnToMenuOrLevelSelect()
        {
            StartEndless();
            Tap("Stop");
            Tap("BotonSalir");
            Assert.NotNull(Find("Play"));
            StartEndless();
            // Back from endless play goes to the main menu.
            Engine.Back();
            Assert.NotNull(Find("Play"));
            StartLevel("Nivel1");
            Tap("Stop");
            Tap("BotonSalir");
            // BotonSalir from a level returns to level select, not the menu.
            Assert.NotNull(Find("Nivel1"));
            Engine.Back();
            Assert.NotNull(Find("Play"));
        }

        [Fact]
        public void Bomb_TurnsZombiesKillsMinisAndSplitsTheFatOne()
        {
            StartEndless();
            GameObject zombie = Spawn(g => g.zombie1, 0, 0);
            GameObject mini = Spawn(g => g.zombieGordo.GetComponent<ZombieGordo>().mini1, 1.1f, 0);
            Spawn(g => g.zombieGordo, -1.1f, 0);
            Tap("AdquiereExplosivo");
            // Arming takes one bomb from the starting 4 and leaves the bomb armed until the next
            // tap.
            Assert.Equal((3, true), (EstadoJuego.numExpl, EstadoJuego.bombaActica));
            // This one tap at (0, -1.5) hits all three. The zombie turns good, the mini is
            // crushed, and the fat one splits. That makes at least 4 minis with the crushed one.
            Engine.Tap(new Vector2(0, -1.5f));
            Assert.False(EstadoJuego.bombaActica);
            Assert.Equal((Constants.tagBueno, "spriteSuper0"), (zombie.tag, Sprite(zombie)));
            Assert.Equal((Constants.tagBueno, "spriteZombieAplastado"), (mini.tag, Sprite(mini)));
            Assert.True(Objects("ZombieMini(Clone)").Length >= 4);
        }

        [Fact]
        public void Bomb_WithNoneLeftDoesNothing()
        {
            // With no bombs left the button arms nothing, so the next tap makes no explosion.
            EstadoJuego.numExpl = 0;
            StartEndless();
            Tap("AdquiereExplosivo");
            Engine.Tap(new Vector2(0, -1.5f));
            Assert.False(EstadoJuego.bombaActica);
            Assert.Empty(Objects("Explosion(Clone)"));
        }

        [Fact]
        public void ExtraLife_RefillsOneHeartBelowThree()
        {
            StartEndless();
            Tap("AdquiereVida");
            // At full hearts nothing is spent. After losing one heart, a tap refills it and extras
            // drop from 3 to 2.
            Assert.Equal((3, 3), (EstadoJuego.numVidas, EstadoJuego.numVidasExtra));
            LoseHearts(1);
            Tap("AdquiereVida");
            Assert.Equal((3, 2), (EstadoJuego.numVidas, EstadoJuego.numVidasExtra));
            Assert.NotEqual("corazonMuerto", Sprite("Corazon3"));
        }

        [Fact]
        public void Screenshot_WritesAPngAndSharesItWithTheHudBack()
        {
            StartEndless();
            LoseHearts(3);
            Tap("CapturaYCompartir");
            byte[] png = File.ReadAllBytes(Assert.Single(Screenshots));
            // Checks the start of the PNG signature and the IHDR width and height (bytes 16 to
            // 23), which fixes the image size.
            Assert.Equal(new byte[] { 137, 80, 78, 71, 0, 0, 1, 224, 0, 0, 3, 32 }, png.Take(4).Concat(png.Skip(16).Take(8)));
            Assert.Contains("Android: currentActivity.startActivity(createChooser)", Log);
            Assert.NotNull(Find("HUD"));
            // After the capture the share button is back at its HUD position.
            Assert.Equal(new Vector3(1.2f, -1, -2), Find("CapturaYCompartir").transform.position);
        }
    }
}
