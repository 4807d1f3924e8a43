/*
 * Draws the three-heart life bar and makes the live hearts pulse. PerdidaVida and RefreshBarraVida
 * notifications redraw the bar from EstadoJuego.numVidas, PreInicio refills lives to 3 before
 * redrawing, and Update alternates the live hearts between two sprites on a timer that halts while
 * the game is stopped.
 */
using UnityEngine;

public class ControladorImgVidas : MonoBehaviour {

	public GameObject corazon1;
	public GameObject corazon2;
	public GameObject corazon3;

	public Sprite corazonActivo;
	public Sprite corazonActivo2;
	public Sprite corazonMuerto;

	/// <summary>
	/// Seconds between pulse frames, read from Constants.velBombeoCorazon in Start.
	/// </summary>
	private float lerpTime;
	private float currentLerpTime;
	
	/// <summary>
	/// Chooses which of the two active sprites the next pulse applies; flipped after every tick.
	/// </summary>
	private bool bombeo = false;

	void Start () {
        NotificationCenter.DefaultCenter().AddObserver(this, "PerdidaVida");
		NotificationCenter.DefaultCenter().AddObserver(this, "RefreshBarraVida");
		NotificationCenter.DefaultCenter().AddObserver(this, "Reinicio");
		NotificationCenter.DefaultCenter().AddObserver(this, "PreInicio");
		
		// Draws the bar once at start so it matches the current life count before any notification
		// arrives.
		RefreshBarraVida();

		this.lerpTime = Constants.velBombeoCorazon;

		// When not donado, the hearts are moved to a local y of -0.13, keeping their x.
		if (!EstadoJuego.donado)
		{
			corazon1.transform.localPosition = new Vector2(corazon1.transform.localPosition.x, -0.13f);
			corazon2.transform.localPosition = new Vector2(corazon2.transform.localPosition.x, -0.13f);
			corazon3.transform.localPosition = new Vector2(corazon3.transform.localPosition.x, -0.13f);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (!EstadoJuego.stop) {
			currentLerpTime += Time.deltaTime;
			// Only the first numVidas hearts pulse, so dead hearts keep corazonMuerto; the timer
			// resets after each toggle, giving one tick every lerpTime seconds.
			if (currentLerpTime > lerpTime) {
				switch (EstadoJuego.numVidas){
				case 0:
					break;
				case 1:
					cambiaSpriteCorazon(corazon1);
					break;
				case 2:
					cambiaSpriteCorazon(corazon1);
					cambiaSpriteCorazon(corazon2);
					break;
				case 3:
					cambiaSpriteCorazon(corazon1);
					cambiaSpriteCorazon(corazon2);
					cambiaSpriteCorazon(corazon3);
					break;
				}
				bombeo = !bombeo;
				currentLerpTime = 0f;
			}
		}
	}
	
    void PerdidaVida()
    {
        this.actualizaBarraVida();
    }
	
	void RefreshBarraVida()
	{
		this.actualizaBarraVida();
	}
	
	private void cambiaSpriteCorazon(GameObject gO)
	{
		if(bombeo){
			gO.GetComponent<SpriteRenderer>().sprite = this.corazonActivo;
		}else{
			gO.GetComponent<SpriteRenderer>().sprite = this.corazonActivo2;
		}
	}

	/// <summary>
	/// Sets the first numVidas hearts active and the rest dead, e.g. 1 life gives heart 1 active
	/// and hearts 2 and 3 dead; values outside 0 to 3 change nothing.
	/// </summary>
	private void actualizaBarraVida()
	{
		switch(EstadoJuego.numVidas){
		case 0 :
			corazon1.GetComponent<SpriteRenderer>().sprite = this.corazonMuerto;
			corazon2.GetComponent<SpriteRenderer>().sprite = this.corazonMuerto;
			corazon3.GetComponent<SpriteRenderer>().sprite = this.corazonMuerto;
			break;
		case 1 :
			corazon1.GetComponent<SpriteRenderer>().sprite = this.corazonActivo;
			corazon2.GetComponent<SpriteRenderer>().sprite = this.corazonMuerto;
			corazon3.GetComponent<SpriteRenderer>().sprite = this.corazonMuerto;
			break;
		case 2 :
			corazon1.GetComponent<SpriteRenderer>().sprite = this.corazonActivo;
			corazon2.GetComponent<SpriteRenderer>().sprite = this.corazonActivo;
			corazon3.GetComponent<SpriteRenderer>().sprite = this.corazonMuerto;
			break;
		case 3 :
			corazon1.GetComponent<SpriteRenderer>().sprite = this.corazonActivo;
			corazon2.GetComponent<SpriteRenderer>().sprite = this.corazonActivo;
			corazon3.GetComponent<SpriteRenderer>().sprite = this.corazonActivo;
			break;
		}
	}

	private void PreInicio(){
		EstadoJuego.numVidas = 3;
		RefreshBarraVida();
	}
	
}
