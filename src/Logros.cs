/*
 * Pressed-state button that opens the Google Play Games achievements screen when logged in.
 * Otherwise it only starts a login, and a second click is needed.
 */
using UnityEngine;
using GooglePlayGames;

public class Logros : MonoBehaviour {
    public Sprite spriteDown;
    public Sprite spriteUp;
    
    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = spriteDown;
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = spriteUp;
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
		}
		else
		{
			Social.localUser.Authenticate((bool success) => {
				return;
			});
		}
    }
}
