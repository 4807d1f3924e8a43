/*
 * Toggles the music flag on press, tinting the sprite black when music is off and light when on,
 * and posts CambioMusica so listeners can react; OnEnable reapplies the tint so the icon matches
 * the stored flag.
 */
using UnityEngine;

public class OnMusic : MonoBehaviour {
	
	void OnEnable()
	{
		this.ActualizaAspecto ();
	}
	
	void OnMouseDown()
	{
		EstadoJuego.onMusic = !(EstadoJuego.onMusic);
		this.ActualizaAspecto ();
		NotificationCenter.DefaultCenter ().PostNotification (this, "CambioMusica");
	}

	private void ActualizaAspecto()
	{
		if (!EstadoJuego.onMusic)
		{
			GetComponent<SpriteRenderer>().color = new Color(0f
			                                                 ,0f
			                                                 ,0f);
		}
		else
		{
			GetComponent<SpriteRenderer>().color = new Color(255f
			                                                 ,255f
			                                                 ,255f);
		}
	}
}
