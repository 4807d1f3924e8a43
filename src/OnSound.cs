/*
 * Toggles EstadoJuego.onSound on press and tints the sprite black when off or light when on;
 * OnEnable reapplies the tint to match the stored flag. No notification is posted.
 */
using UnityEngine;

public class OnSound : MonoBehaviour {

	void OnEnable()
	{
		this.ActualizaAspecto ();
	}
	
	void OnMouseDown()
	{
		EstadoJuego.onSound = !(EstadoJuego.onSound);
		this.ActualizaAspecto ();
	}
	
	
	private void ActualizaAspecto()
	{
		if (!EstadoJuego.onSound)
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
