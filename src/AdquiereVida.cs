/*
 * Moves one life from the extra-life stock into the active lives when Clicked runs, then shows the
 * highlight sprite for lerpTime (1 s) before Update restores the normal one.
 */
using UnityEngine;

public class AdquiereVida : MonoBehaviour {

	public Sprite vidaNormal;
	public Sprite vidaBrilla;
	
	public bool compraHecha;

	private float currentLerpTime;
	private float lerpTime = 1.0f;

	// Use this for initialization
	void Start () {
		currentLerpTime = 0f;
		GetComponent<SpriteRenderer>().sprite = vidaNormal;
	}
	
	// Update is called once per frame
	void Update () {

		if (compraHecha) {
			currentLerpTime += Time.deltaTime;
			if (currentLerpTime > lerpTime) {
				currentLerpTime = 0f;
				GetComponent<SpriteRenderer>().sprite = vidaNormal;
				compraHecha = false;
			}
		}
	}
	
	void Clicked()
	{
		// Acts only below the cap of 3 lives and with stock left, so at 3 lives the stock is kept
		// untouched.
		if (EstadoJuego.numVidas < 3)
		{
			if (EstadoJuego.numVidasExtra > 0) {
				EstadoJuego.numVidas++;
				EstadoJuego.numVidasExtra--;
				
				// Asks the life bar to redraw so the added heart appears at once.
				NotificationCenter.DefaultCenter().PostNotification(this, "RefreshBarraVida");

				GetComponent<SpriteRenderer>().sprite = vidaBrilla;
				compraHecha = true;
			}
			
		}
		
	}
}
