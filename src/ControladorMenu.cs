using UnityEngine;
using GoogleMobileAds.Api;


public class ControladorMenu : MonoBehaviour {

	private BannerView bannerView;

	void Start()
	{
		// This must run before Show, because it creates bannerView.
		this.RequestBanner();

		//Och, un banner ad
		bannerView.Show();
	}

	//El banner se quita al salir del menu, que crea uno nuevo cada vez que vuelve
	void OnDestroy()
	{
		// Each visit to the menu makes a new banner, so each one is destroyed when its menu goes.
		bannerView.Destroy();
	}

	// Update is called once per frame
	void Update() 
	{
		// On Android the back button arrives as Escape, so back quits from the menu.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}


	private void RequestBanner()
	{
		// AdUnitID
		string adUnitId = Constants.adsBanner1;
		// Create a smart banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

		// Load a banner ad.
		bannerView.LoadAd(this.createAdRequest());
	}


	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// Devices added here receive test ads instead of live ones.
		return new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).AddTestDevice(Constants.myMovil)
										.AddTestDevice("8AF61CC405C581B49891FAB7EB5587EF") 
										.AddTestDevice("8C6A4AFF3FC89C9E353AC291A6205125")
										.AddTestDevice("9714E0AEFF5F9DE1FA53DA2F7A8947E0").Build();
	}

}
