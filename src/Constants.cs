/*
 * Holds the game's shared settings as public static fields: scene names, enemy movement and
 * animation speeds, spacing and x limits, level counts, object tags, in-app purchase ids, and ad
 * and Play Games ids. EstadoJuego sizes its level array from numNiveles.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so values are read through the type name, and a runtime change to any
/// field is seen by every reader.
/// </summary>
public class Constants : MonoBehaviour {

	/* ESCENAS*/
	public static string escenaJuego="Juego";
	public static string escenaMenu="Menu";
	public static string escenaSelNivel="SelNivel";
	public static string escenaTienda="Tienda";
	public static string escenaSelcTipoJuego="SelcTipoJuego";


	/*ANIMACIONES Y BICHOS*/
	public static float velocidadRelativaZombie=6.0F;
	public static float destYZombie=-5.28F;
	public static float oriYZombie=5.44F;
	public static float velBombeoCorazon=0.5F;
	public static float velAnimacionZombie=0.4F;
	public static float velAnimacionDesaparicionZombie=0.15F;
	/// <summary>
	/// These copies are taken once, when the static fields initialize in declaration order.
	/// Changing the zombie values later does not update them. For example, setting
	/// velocidadRelativaZombie to 8 leaves velocidadRelativaSuperviviente at 6.
	/// </summary>
	public static float velocidadRelativaSuperviviente=velocidadRelativaZombie;
	public static float velocidadOriRelativaSuperviviente=velocidadRelativaZombie;
	public static float velocidadOriRelativaZombie=velocidadRelativaZombie;
	public static float velAnimacionSuperviviente=velAnimacionZombie;
	public static float velAnimacionDesaparicionSuperviviente=velAnimacionDesaparicionZombie;
	public static float porcentajeAumentoVelPorNivel=0.02F;
	public static float yEntreBichos=1.7F;
	public static float xEntreBichos=1.13F;
	public static float xEntreMinBichos=0.8F;
	public static float maxX=2.54F;
	public static float minX=-2.29F;
	public static float velExplosion=0.5f;
	/* SENTIDOS Y VELOCIDAD DE LOS ENEMIGOS: 1 baja hacia la derecha, 2 hacia la izquierda*/
	public static int camino1Centro2=1;
	public static int camino2Centro1=2;
	public static int velocidadDefectoEnemigo=0;
	/// <summary>
	/// Random.Range with int bounds excludes the maximum, so each read yields a fresh 0, 1 or 2,
	/// the same range as the three codes above.
	/// </summary>
	public static int aleatorio{ get { return Random.Range(0,3); } }
	/* OTROS CONSTANTES*/
	public static int ptnParaVacuna=15000;
	public static int numCompraVacunas=10;
	/* NIVELES CONSTANTES*/
	public static int numNiveles=60;
	/// <summary>
	/// With 60 levels and 15 per page, the levels split into 4 full pages.
	/// </summary>
	public static int numNivelesPorPagina=15;
	public static float timeLevel=40f;

	public static string tagMalo="malo";
	public static string tagBueno="bueno";

	/*Compra IN-APP*/
	public static string shop15="id_coins_vacuna";
	public static string shop30="id_coins_vacuna_30";
	public static string shop50="id_coins_vacuna_50";
	public static string shop100="id_coins_vacuna_100";
	public static string shop1000="id_coins_vacuna_1000";
	/*Ads Constants*/
	/*Google ADS*/

	public static string myMovil="YOUR_TEST_DEVICE_ID";
	public static string adsApp="YOUR_ADMOB_APP_ID";
	public static string adsInteresticial1="YOUR_INTERSTITIAL_AD_UNIT_ID";
	public static string adsInteresticialRecompensado="YOUR_REWARDED_AD_UNIT_ID";
	public static string adsBanner1="YOUR_BANNER_AD_UNIT_ID";

	/*GOOGLE PLAY GAMES*/
	/*LEADERBOARDS*/
	public static string marcadorRecord="YOUR_LEADERBOARD_ID";

	public static string achievement100Z="YOUR_ACHIEVEMENT_100Z_ID";
	public static string achievement1000Z="YOUR_ACHIEVEMENT_1000Z_ID";
	public static string achievement10000Z="YOUR_ACHIEVEMENT_10000Z_ID";

	public static string achievementRecord250="YOUR_ACHIEVEMENT_RECORD_250_ID";
	public static string achievementRecord2500="YOUR_ACHIEVEMENT_RECORD_2500_ID";
	public static string achievementRecord10000="YOUR_ACHIEVEMENT_RECORD_10000_ID";
}
