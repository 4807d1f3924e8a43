/*
 * On release sets EstadoJuego.stop, freezing the heart pulse timer, and shows the pause menu.
 */
using UnityEngine;

public class Stop : MonoBehaviour {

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
		EstadoJuego.stop = true;
		this.menuStop.SetActive (true);
	}
}
