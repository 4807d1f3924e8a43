/*
 * Shows a connected or disconnected sprite from the social platform's login state, and starts a
 * login when clicked while not logged in.
 */
using UnityEngine;
using GooglePlayGames;

public class ConectadoGooglePlay : MonoBehaviour
{
	public Sprite spriteConect;
	public Sprite spriteNoConect;

	// Use this for initialization
	void Start ()
	{
		if (Social.localUser.authenticated) {
			GetComponent<SpriteRenderer>().sprite = spriteConect;
		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = spriteNoConect;
		}
	}

	/// <summary>
	/// This is checked every frame, so the icon changes once a login started by a click completes.
	/// </summary>
	void Update()
	{
		if (Social.localUser.authenticated)
		{
			GetComponent<SpriteRenderer>().sprite = spriteConect;
		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = spriteNoConect;
		}
	}

	void OnMouseUp()
	{
		if (!Social.localUser.authenticated) {
			// The callback ignores the result. Update picks up the new state by itself.
			Social.localUser.Authenticate((bool success) => {
				return;
			});
		}
	}
}
