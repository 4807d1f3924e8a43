/*
 * On release clears EstadoJuego.stop, which restarts the heart pulse timer, and hides the pause
 * menu.
 */
using UnityEngine;

public class Resume : MonoBehaviour {

	public Sprite spriteDown;
	public Sprite spriteUp;
	
	public GameObject menuStop;
	
	void OnMouseDown()
	{
		this.GetComponent<SpriteRenderer> ().sprite = spriteDown;
	}
	
	void OnMouseUp()
	{
		this.GetComponent<SpriteRenderer> ().sprite = spriteUp;
		EstadoJuego.stop = false;
		this.menuStop.SetActive (false);
	}
}
