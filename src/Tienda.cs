/*
 * Pressed-state button that loads the shop scene on release.
 */
using UnityEngine;

public class Tienda : MonoBehaviour {
    public Sprite spriteDown;
    public Sprite spriteUp;

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = spriteDown;
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = spriteUp;

        Application.LoadLevel(Constants.escenaTienda);
    }
}
