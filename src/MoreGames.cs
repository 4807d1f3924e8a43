/*
 * Pressed-state button that, on release, opens the developer's store listing on Google Play.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {
    public Sprite spriteDown;
    public Sprite spriteUp;

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = spriteDown;
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = spriteUp;
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Avenger+Ferret");
    }
}
