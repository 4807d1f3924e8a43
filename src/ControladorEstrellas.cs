/*
 * Each time the object is enabled, marks as achieved as many of the three stars as the player has
 * lives left, so the remaining lives become the star rating.
 */
using UnityEngine;

public class ControladorEstrellas : MonoBehaviour {
	
	public GameObject estrella1;
	public GameObject estrella2;
	public GameObject estrella3;

	void OnEnable()
	{
		// Example: numVidas = 2 marks stars 1 and 2 and clears star 3; any value outside 0 to 3
		// matches no case and leaves the stars as they were.
		switch (EstadoJuego.numVidas) {
		case (0):
			this.estrella1.GetComponent<Estrella>().bConseguido = false;
			this.estrella2.GetComponent<Estrella>().bConseguido = false;
			this.estrella3.GetComponent<Estrella>().bConseguido = false;
			break;
		case (1):
			this.estrella1.GetComponent<Estrella>().bConseguido = true;
			this.estrella2.GetComponent<Estrella>().bConseguido = false;
			this.estrella3.GetComponent<Estrella>().bConseguido = false;
			break;
		case (2):
			this.estrella1.GetComponent<Estrella>().bConseguido = true;
			this.estrella2.GetComponent<Estrella>().bConseguido = true;
			this.estrella3.GetComponent<Estrella>().bConseguido = false;
			break;
		case (3):
			this.estrella1.GetComponent<Estrella>().bConseguido = true;
			this.estrella2.GetComponent<Estrella>().bConseguido = true;
			this.estrella3.GetComponent<Estrella>().bConseguido = true;
			break;
		}
	}

}
