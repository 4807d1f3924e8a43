/*
 * Shows the pressed sprite while held; on release restores it and returns to the level selection
 * scene.
 */
using UnityEngine;

public class BotonSalirNivel : MonoBehaviour {

    public Sprite spriteDown;
    public Sprite spriteUp;

    void OnMouseDown()
    {
        this.GetComponent<SpriteRenderer>().sprite = spriteDown;
    }

    void OnMouseUp()
    {
        this.GetComponent<SpriteRenderer>().sprite = spriteUp;
        Application.LoadLevel(Constants.escenaSelNivel);
    }

}
