using UnityEngine;

public class Play : MonoBehaviour {
    public Sprite spriteDown;
    public Sprite spriteUp;

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = spriteDown;
    }

    void OnMouseUp()
    {
        // Leads to choosing the game type, not into a game.
        GetComponent<SpriteRenderer>().sprite = spriteUp;

        // Cargamos que tipo de juego se va a jugar
        Application.LoadLevel(Constants.escenaSelcTipoJuego);
    }
}
