/*
 * A shop button that swaps its sprite while pressed. On release it posts a "Compra" notification
 * carrying the shop identifier chosen in Start from the inspector-set coin count.
 */
using UnityEngine;

public class CompraVacunasBtn : MonoBehaviour {
    public Sprite spriteDown;
    public Sprite spriteUp;

    public int numVacunas; // Numero de vacunas .. 15 , 30, 50, 100, 1000
    string idCompra; // Identificador de la compra para saber la cantidad de monedas que expendemos


    // Use this for initialization
    void Start() {
        // Only 15, 30, 50, 100 and 1000 match a case. Any other count, such as 20, leaves idCompra
        // null.
        switch (numVacunas)
        {
            case 15:
                idCompra = Constants.shop15;
                break;
            case 30:
                idCompra = Constants.shop30;
                break;
            case 50:
                idCompra = Constants.shop50;
                break;
            case 100:
                idCompra = Constants.shop100;
                break;
            case 1000:
                idCompra = Constants.shop1000;
                break;
        }
        }
	
	void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = spriteDown;
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = spriteUp;

		// Purchaser.Compra receives this, casts the payload back to string and tries to buy that
		// product.
		NotificationCenter.DefaultCenter().PostNotification (this, "Compra", idCompra);
    }
}
