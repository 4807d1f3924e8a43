using UnityEngine;

public class ControladorHUBTienda : MonoBehaviour {

	public TextMesh numVidasExtr;

	public TextMesh numExpl;

	// Update is called once per frame
	void Update () {
	
		// Refreshed every frame so the counts follow purchases and spending.
		numVidasExtr.text = "" + EstadoJuego.numVidasExtra;
		numExpl.text = "" + EstadoJuego.numExpl;
	}
}
