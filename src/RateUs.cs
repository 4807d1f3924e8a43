/*
 * Pressed-state button that, on release, opens this game's Google Play listing so the user can
 * rate it.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {
    public Sprite spriteDown;
    public Sprite spriteUp;

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = spriteDown;
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = spriteUp;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.PritaNia.game.DefeatTheZombie");
    }
}
