/*
 * On release restores the sprite, hides the game-over panel and posts Reinicio, which lets the
 * horde spawner resume.
 */
using UnityEngine;

public class Reinico : MonoBehaviour {

	public GameObject gameOver;

	public Sprite spriteDown;
	public Sprite spriteUp;

	void OnMouseDown()
	{
		this.GetComponent<SpriteRenderer> ().sprite = spriteDown;
	}

	void OnMouseUp()
	{
		this.GetComponent<SpriteRenderer> ().sprite = spriteUp;
		this.gameOver.SetActive (false);
		NotificationCenter.DefaultCenter ().PostNotification (this, "Reinicio");
	}

}
