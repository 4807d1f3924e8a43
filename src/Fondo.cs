using UnityEngine;

public class Fondo : MonoBehaviour {
	
	/// <summary>
	/// The combo grows only in ZombieMuerta, so a tap here ends the streak.
	/// </summary>
	void Clicked () 
    {
        //Si pinchamos en el fondo el combo se resetea
        EstadoJuego.combo = 0;
	}
}
