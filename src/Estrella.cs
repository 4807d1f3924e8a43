using UnityEngine;

public class Estrella : MonoBehaviour {

	//Si la estrella se ha conseguido se pinta encendida
	public bool bConseguido;
	public Sprite spriteConseguido;
	public Sprite spriteNoConseguido;

	void Update () {
		if (bConseguido) {
			GetComponent<SpriteRenderer>().sprite = spriteConseguido;
		} else {
			GetComponent<SpriteRenderer>().sprite = spriteNoConseguido;
		}
	}
}
