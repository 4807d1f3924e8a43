/*
 * Swaps to the pressed sprite on mouse down; on release restores it and loads the main menu, or
 * the level selection scene in level mode.
 */
using UnityEngine;

public class BotonSalir : MonoBehaviour {
	
	public Sprite spriteDown;
	public Sprite spriteUp;
	
    void OnMouseDown()
    {
		this.GetComponent<SpriteRenderer> ().sprite = spriteDown;
    }
	
    void OnMouseUp()
    {
		this.GetComponent<SpriteRenderer> ().sprite = spriteUp;
		if(!EstadoJuego.jugadoNiveles)
        	{Application.LoadLevel (Constants.escenaMenu);}
        else
        	{Application.LoadLevel (Constants.escenaSelNivel);}
    }
}
