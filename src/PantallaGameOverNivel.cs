/*
 * Level-end panel that stops play on Awake and, every frame, shows its label prefix followed by
 * the current score.
 */
using UnityEngine;

public class PantallaGameOverNivel : MonoBehaviour {

	public TextMesh puntuacion;
	private string puntuacionBase;
	
	void Awake(){
		puntuacionBase = puntuacion.text;
		EstadoJuego.stop = true;
	}
	
	// Update is called once per frame
	void Update () {
		puntuacion.text = puntuacionBase + EstadoJuego.puntuacionAtaqueZombie.ToString();
	}
}
