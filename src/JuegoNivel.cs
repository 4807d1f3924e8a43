/*
 * On release it sets the shared EstadoJuego flags for a level-based game and loads the
 * level-selection scene.
 */
using UnityEngine;

public class JuegoNivel : MonoBehaviour
{
    public Sprite spriteDown;
    public Sprite spriteUp;

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = spriteDown;
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = spriteUp;

        EstadoJuego.stop = false;
        EstadoJuego.empezando = true;
        // True marks level mode. JuegoNormal sets the same flag to false before loading the normal
        // game scene.
        EstadoJuego.jugadoNiveles = true;

        // Reseteamos las variables de ayuda en el Menu
        EstadoJuego.stop = false;
        EstadoJuego.empezando = true;
        EstadoJuego.finJuegoNivel = false;

        Application.LoadLevel(Constants.escenaSelNivel);
    }
}
