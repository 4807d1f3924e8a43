/*
 * On start, when EstadoJuego.donado is false, the title and the connection checker move to fixed
 * local heights and keep their horizontal positions.
 */
using UnityEngine;

public class ColocacionPorDonacion : MonoBehaviour {
    public GameObject titulo;
    public GameObject comprobadorConexion;

    // Use this for initialization
    void Start () {
        if (EstadoJuego.donado == false)
        {
            titulo.transform.localPosition = new Vector2(titulo.transform.localPosition.x, 2.28f);
            comprobadorConexion.transform.localPosition = new Vector2(comprobadorConexion.transform.localPosition.x, 3.34f);
        }
	
	}
}
