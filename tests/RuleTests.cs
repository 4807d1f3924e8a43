/*
 * Checks how the wave file is parsed and how endless-mode scores turn into records and coins. A
 * flag in a wave's header sets the default speed and direction for its members, and a single
 * member can override it. An empty slot parses to null.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RuleTests : GameTest
    {
        [Fact]
        public void WaveFile_HeaderFlagsAreDefaultsThatMembersOverride()
        {
            MiembroHorda[,] first = CargaHordas.listaHordas[0].mHorda;
            Assert.Equal((1, 0, 0), (first[0, 0].tipo, first[0, 0].vel, first[0, 0].sent));
            // An empty slot in the grid is null.
            Assert.Null(first[0, 1]);
            Assert.Equal((0, 1, 0), (first[1, 1].tipo, first[1, 1].vel, first[1, 1].sent));
            MiembroHorda[,] second = CargaHordas.listaHordas[1].mHorda;
            Assert.Equal((-1, 2), (second[0, 1].vel, second[0, 1].sent));
            Assert.Equal(1, second[0, 0].sent);
            MiembroHorda[,] noFlags = CargaHordas.listaHordas[2].mHorda;
            Assert.Equal((0, -1), (noFlags[0, 0].vel, noFlags[1, 0].vel));
            // With no header flag the direction is picked in 0..2, and the whole wave shares that
            // pick.
            Assert.InRange(noFlags[0, 0].sent, 0, 2);
            Assert.Equal(noFlags[0, 0].sent, noFlags[1, 1].sent);
            MiembroHorda[,] fat = CargaHordas.listaHordasGordo[0].mHorda;
            Assert.Equal((3, 1, 0), (fat[0, 1].tipo, fat[0, 1].vel, fat[0, 1].sent));
        }

        [Fact]
        public void WaveFile_BlankLinesAndAFinalNewlineAreSkipped()
        {
            string Waves() => string.Join("|", CargaHordas.listaHordas.Concat(CargaHordas.listaHordasGordo)
                .Select(h => string.Join(",", h.mHorda.Cast<MiembroHorda>().Select(m => m == null ? "-" : m.tipo + ":" + m.vel))));
            string parsed = Waves();
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", "FicherosDeCarga", "cargarHordas.txt");
            string waves = File.ReadAllText(file);
            // Adds a blank line after each "-" line and adds a final newline. The finally block
            // restores the file even if Launch throws.
            File.WriteAllText(file, waves.Replace("-\n", "-\n\n") + "\n");
            try { Launch(); }
            finally { File.WriteAllText(file, waves); }
            Assert.Equal(parsed, Waves());
        }

        [Fact]
        public void Record_KeptOnlyWhenBeatenAndPointsMakeCoins()
        {
            // Points start one short of the coin threshold.
            EstadoJuego.ptnAcum = Constants.ptnParaVacuna - 1;
            StartEndless();
            Tap(Spawn(g => g.zombie1, 0, 0));
            LoseHearts(3);
            // One kill makes the record 1 and reaches the threshold, so coins go from 100 to 101
            // and the points reset to 0.
            Assert.Equal((1, 101, 0), (EstadoJuego.recordAtaqueZombie, EstadoJuego.coins, EstadoJuego.ptnAcum));
            Tap("Reinico");
            LoseHearts(3);
            // A zero-kill retry leaves the record at 1 and adds no coin.
            Assert.Equal(("Score: 0", "Record: 1"), (Text("PuntuacionFinal"), Text("RecordFinal")));
            Assert.Equal(101, EstadoJuego.coins);
        }
    }
}
