/*
 * Spends one stored explosive when Clicked runs, arming EstadoJuego.bombaActica and showing the
 * highlight sprite; Update adds frame time and restores the normal sprite once lerpTime (1 s) has
 * passed.
 */
using UnityEngine;

public class AdquiereExplosivo : MonoBehaviour {
	
	public Sprite explNormal;
	public Sprite explBrilla;

	public bool compraHecha;
	
	private float currentLerpTime;
	private float lerpTime = 1.0f;

	// Use this for initialization
	void Start () {
		currentLerpTime = 0f;
		GetComponent<SpriteRenderer>().sprite = explNormal;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (compraHecha) {
			currentLerpTime += Time.deltaTime;
			if (currentLerpTime > lerpTime) {
				currentLerpTime = 0f;
				GetComponent<SpriteRenderer>().sprite = explNormal;
				compraHecha = false;
			}
		}
	}
	
	void Clicked()
	{
		// With no explosives left nothing happens; a second click while still highlighted does not
		// restart the 1 s timer, so the highlight ends 1 s after the first click.
		if (EstadoJuego.numExpl > 0) {

			EstadoJuego.numExpl--;
			EstadoJuego.bombaActica = true;
			GetComponent<SpriteRenderer>().sprite = explBrilla;
			compraHecha = true;
			
		}
		
	}
}
