using UnityEngine;

public class BotonNivel : MonoBehaviour
{
    public Sprite spriteDown;
    public Sprite spriteUp;

    // Nivel que abre el boton, de 0 a numNiveles-1
    public int nivel;

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = spriteDown;
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = spriteUp;

        // Un nivel bloqueado no se juega
        if (EstadoJuego.niveles[nivel] == -1)
        {
            return;
        }
        EstadoJuego.nivelActual = nivel;

        // Reseteamos las variables de ayuda como en JuegoNivel
        EstadoJuego.stop = false;
        EstadoJuego.empezando = true;
        EstadoJuego.finJuegoNivel = false;

        Application.LoadLevel(Constants.escenaJuego);
    }
}
