/*
 * Drives level mode through the menus and checks the saved progress in EstadoJuego.niveles, where
 * the assertions use -1 for a locked level, 0 for unlocked with no stars, and otherwise the hearts
 * kept. Each test moves through Tap and Engine frames in the same order a player would, so later
 * asserts depend on earlier taps.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LevelTests : GameTest
    {
        [Fact]
        public void Level_LockedRefusesAndAClearedLevelShowsStarsUnlocksTheNextAndGetsFaster()
        {
            // A fixed seed makes the level run repeatable across test runs.
            Random.InitState(7);
            Tap("Play");
            Tap("JuegoNivel");
            Tap("Nivel2");
            // Nivel2 is still locked, so tapping it leaves the level list on screen.
            Assert.NotNull(Find("Nivel2"));
            Tap("Nivel1");
            Engine.Frame();
            float speedLevel1 = Constants.velocidadRelativaZombie;
            PlayLevel();
            int hearts = EstadoJuego.numVidas;
            Assert.True(Find("FinNivel") != null && hearts > 0);
            // The third star needs all three hearts left, while the first star only needs the
            // level cleared.
            Assert.Equal(hearts == 3 ? "spriteConseguido" : "spriteNoConseguido", Sprite("Estrella3"));
            Assert.Equal("spriteConseguido", Sprite("Estrella1"));
            Assert.Equal((hearts, 0, -1), (EstadoJuego.niveles[0], EstadoJuego.niveles[1], EstadoJuego.niveles[2]));
            Tap("BotonSalirNivel");
            Tap("Nivel2");
            Engine.Frame();
            // nivelActual counts from zero, so Nivel2 is 1.
            Assert.Equal(1, EstadoJuego.nivelActual);
            Assert.True(Constants.velocidadRelativaZombie < speedLevel1);
        }

        [Fact]
        public void LevelEnd_CountedOnceNeverLowersTheRecordAndNeedsHeartsToUnlock()
        {
            EstadoJuego.niveles[0] = 3;
            StartLevel("Nivel1");
            LoseHearts(2);
            // Raising the end flag and emptying the field ends the level on the next frame.
            EstadoJuego.finJuegoNivel = true;
            ClearField();
            Engine.Frame();
            int score = EstadoJuego.puntuacionAtaqueZombie;
            Assert.True(score > 0);
            Assert.Equal(score, EstadoJuego.ptnAcum);
            Engine.Wait(1);
            // A second later the score has still been added only once.
            Assert.Equal(score, EstadoJuego.ptnAcum);
            Assert.Equal(("spriteConseguido", "spriteNoConseguido"), (Sprite("Estrella1"), Sprite("Estrella2")));
            // The old three-heart record survives a one-heart clear.
            Assert.Equal((3, 0), (EstadoJuego.niveles[0], EstadoJuego.niveles[1]));
            Tap("BotonSalirNivel");
            Tap("Nivel2");
            Engine.Frame();
            Assert.Equal(3, EstadoJuego.numVidas);
            LoseHearts(3);
            Assert.NotNull(Find("FinNivel"));
            // Losing every heart ends the level without unlocking the next one.
            Assert.Equal(-1, EstadoJuego.niveles[2]);
        }
    }
}
