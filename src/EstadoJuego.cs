using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

using GoogleMobileAds.Api;
//Libreria para atras
using UnityEngine.SceneManagement;

public class EstadoJuego : MonoBehaviour
{


	public static EstadoJuego estadoJuego;
	
	//Los segundos de vida, 3 es lo mínimo
	public static int numVidas=3;
	//Monedas
	public static int coins=100;
	//numVidaExtra
	public static int numVidasExtra=3;
	//Numero de bombas
	public static int numExpl=4;
	//Nivel que está jugando, Siempre comienza en el nivel 0 es que es la partida nueva
	public static int nivelActual=-1;

	//Nombre archivo
	private string nombreArchivo;
	//Puntuaciones
	//Ataque zombie
	public static int recordAtaqueZombie=0;
	public static int puntuacionAtaqueZombie=0;
	//Finalizacion de todos los items
	public static bool stop=false;
	//Zombies matados seguidos
	public static int combo=0;
	//Prepara para juego
	public static bool empezando=false;
	//Ads
	private InterstitialAd mInterstitialAd;
	private RewardBasedVideoAd rewardBasedVideo;
	public static bool donado=false;
	//Inmunidad por cucada
	public static bool bombaActica=false;

	//Los nveles tocados
	public static int ptnAcum=0;
	public static int paginaNiveles=0;
	public static int[] niveles;
	//Partida acabada
	public static bool jugadoNiveles=false;
	public static bool finJuegoNivel=false;
	//Muerto para sacar anuncios
	private int numMuerto=2;

 	//Estado de la musica y los efectos de sonido y botones y vibrador
 	public static bool onMusic=true;
 	public static bool onSound=true;
 	public static bool onVibrator=true;
	

	void Awake()
	{
		nombreArchivo=Application.persistentDataPath+"/datos.dat";
		// The first instance survives scene loads. A copy made when a scene loads again is
		// destroyed, so observers and ads are set up only once.
		if(estadoJuego==null)
		{
			estadoJuego=this;
			DontDestroyOnLoad(this.gameObject);
			Screen.orientation=ScreenOrientation.Portrait;
			// recommended for debugging:
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled=false;
			// Initialize and activate the platform
			GooglePlayGames.PlayGamesPlatform.Activate();
			
			((PlayGamesPlatform)Social.Active).Authenticate((bool success) => {}, true);

			//Modificar si se aumentan o disminuyen numero de niveles
			niveles=new int[Constants.numNiveles];
			niveles[0]=0;
			for(int i=1;i<niveles.Length;i++)
			{
				niveles[i]=-1;
			}
			// Runs after the defaults are set, so they stay when the save file is missing or
			// unreadable.
			Cargar();


		}else if(estadoJuego!=this){
			Destroy(gameObject);
		}
		
		
	}


	void Start()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "Reinicio");
		NotificationCenter.DefaultCenter().AddObserver(this, "Guardar");
		NotificationCenter.DefaultCenter().AddObserver(this, "ShowRewardedVideo");
		//Publicidad
		 if(!donado){
		
			mInterstitialAd=new InterstitialAd(Constants.adsInteresticial1);
			requestNewInterstitial();
		}

		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
		RequestRewardBasedVideo();
		
		((PlayGamesPlatform)Social.Active).Authenticate((bool success) => {}, true);
	}
	
	private void requestNewInterstitial()
	{
		AdRequest request = new AdRequest.Builder()
			.TagForChildDirectedTreatment(false)
			.AddExtra("tag_for_under_age_of_consent", "true")
				.AddExtra ("max_ad_content_rating", "G")
			.Build();
		mInterstitialAd.LoadAd(request);
	}
	public static void haDonado()
	{
		donado=true;
	}
// Update is called once per frame
	void Update () {
	}

	//Guarda los datos de la partida
	public void Guardar()
	{
		BinaryFormatter bf=new BinaryFormatter();
		// File.Create empties any existing save before the new data is written.
		FileStream file=File.Create(nombreArchivo);
		// The file holds whatever a new DatosAGuardar contains. Nothing is passed to it here.
		DatosAGuardar datos=new DatosAGuardar();

		bf.Serialize(file,datos);
		file.Close();
	}

	//Carga los datos guardados
	public void Cargar ()
{
		if(File.Exists(nombreArchivo))
		{
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file=File.Open(nombreArchivo,FileMode.Open);
			//Un fichero que no se puede leer deja los valores por defecto
			try{
			//Guardamos en recordAtqueZombie
			DatosAGuardar datos=(DatosAGuardar)bf.Deserialize(file);
			recordAtaqueZombie=datos.recordAtaqueZombie;
			coins=datos.coins;
			numVidasExtra=datos.numVidasExtra;
			numExpl=datos.numExpl;
			donado=datos.donado;
			ptnAcum=datos.ptnAcum;		
			// The saved array replaces the default one and may have a different length from
			// Constants.numNiveles.
			niveles=datos.niveles;
			onMusic=datos.onMusic;
			onSound=datos.onSound;
			onVibrator=datos.onVibrator;
			}catch(System.Exception){
			}finally{
			file.Close();
			}
		}
	}

 
void OnApplicationQuit()
{
	Guardar();
}
	

/// <summary>
/// Unity passes true when focus is gained, so this saves only when focus is lost.
/// </summary>
void OnApplicationFocus(bool pause){
		if(!pause){
			 Guardar();
         }
	}


	private void Reinicio(){
		if(!donado){
			numMuerto++;
			if(numMuerto>1){
				Debug.Log("Anuncio");
				mInterstitialAd.Show();
				requestNewInterstitial();
				numMuerto=0;
			}
		}
	}

	private void ShowRewardedVideo(){
		showAdd ();
	}
	private void RequestRewardBasedVideo()
	{
		string adUnitId=Constants.adsInteresticialRecompensado;
		AdRequest request = new AdRequest.Builder()
			.TagForChildDirectedTreatment(false)
			.AddExtra("tag_for_under_age_of_consent", "true")
			.AddExtra ("max_ad_content_rating","G")
			.Build();
		rewardBasedVideo.LoadAd(request, adUnitId);
	}

	private void showAdd(){
		// If no video is loaded, nothing is shown and no new request is made.
		if (rewardBasedVideo.IsLoaded()) {
			rewardBasedVideo.Show ();
			RequestRewardBasedVideo ();
		}
	}

	public void HandleRewardBasedVideoRewarded(object sender,Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		print("User rewarded with: "+ amount.ToString()+" "+type);
		// Always 7 coins, whatever amount the reward reports. The save then goes through the
		// "Guardar" notification.
		coins+=7;
		NotificationCenter.DefaultCenter().PostNotification(this, "Guardar");
	}
}
