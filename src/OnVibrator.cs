/*
 * Toggles EstadoJuego.onVibrator on press and tints the sprite black when off or light when on;
 * OnEnable reapplies the tint to match the stored flag. No notification is posted.
 */
using UnityEngine;

public class OnVibrator : MonoBehaviour {

	void OnEnable()
	{
		this.ActualizaAspecto ();
	}
	
	void OnMouseDown()
	{
		EstadoJuego.onVibrator = !(EstadoJuego.onVibrator);
		this.ActualizaAspecto ();
	}
	
	
	private void ActualizaAspecto()
	{
		if (!EstadoJuego.onVibrator)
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
