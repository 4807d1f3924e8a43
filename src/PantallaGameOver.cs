/*
 * Game over panel: Awake keeps the labels' initial text as prefixes and stops play, and each
 * "ActualizaGameOver" notification rewrites them as prefix plus current score and record.
 */
using UnityEngine;

public class PantallaGameOver : MonoBehaviour {
	
	public TextMesh puntuacion;
	public TextMesh record;
	private string puntuacionBase;
	private string recordBase;
	
	void Awake(){
		puntuacionBase = puntuacion.text;
		recordBase = record.text;
		EstadoJuego.stop = true;
		NotificationCenter.DefaultCenter ().AddObserver (this, "ActualizaGameOver");
	}

	void ActualizaGameOver () {	
		puntuacion.text = puntuacionBase + EstadoJuego.puntuacionAtaqueZombie.ToString();
		record.text = recordBase + EstadoJuego.recordAtaqueZombie.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		return;
	}
}
