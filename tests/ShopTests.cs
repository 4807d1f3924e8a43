/*
 * Checks the store screen's counters, in-app purchases and the rewarded video, each of which is
 * read back from EstadoJuego and the save file.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
    public class ShopTests : GameTest
    {
        [Fact]
        public void Shop_ShowsTheCountsRefusesUnpaidAndAddsAnApprovedPack()
        {
            Tap("Tienda");
            Engine.Frame();
            Assert.Equal(("3", "4"), (Text("NumVidasExtra"), Text("NumExpl")));
            Tap("Compra15");
            // A purchase that is not approved fails and leaves coins and donado unchanged.
            Assert.Contains("OnPurchaseFailed", Log);
            Assert.Equal((100, false), (EstadoJuego.coins, EstadoJuego.donado));
            StoreController.ApproveNextPurchase();
            Tap("Compra100");
            // An approved pack adds 100 coins, sets donado and saves.
            Assert.Equal((200, true), (EstadoJuego.coins, EstadoJuego.donado));
            Assert.True(File.Exists(SaveFile));
        }

        [Fact]
        public void RewardedVideo_GivesSevenCoinsAndSaves()
        {
            Tap("Tienda");
            Tap("VideoReward");
            Assert.Contains("Ad shown: " + Constants.adsInteresticialRecompensado, Log);
            // The reward adds seven coins to the starting 100.
            Assert.Equal(107, EstadoJuego.coins);
            Assert.True(File.Exists(SaveFile));
        }
    }
}
