using UnityEngine;

public class Explosion : MonoBehaviour {

    //Sprites de la explosion
    public Sprite explosion1;
    public Sprite explosion2;
    public Sprite explosion3;

    private float lerpTime = Constants.velExplosion;
    private float currentLerpTime;
    private int cont;

	void Start () 
    {
        // These notifications destroy the explosion, so none stays on the end screens.
        NotificationCenter.DefaultCenter().AddObserver(this, "Muerto");
        NotificationCenter.DefaultCenter().AddObserver(this, "NivelAcabado");
        this.GetComponent<SpriteRenderer>().sprite = explosion1;
	
	}
	/// <summary>
	/// Each lerpTime tick shows the next of three sprites, and the third tick destroys the object,
	/// so it lasts about 3 × velExplosion.
	/// </summary>
	void Update () 
    {
        //El tiempo entre el cambio de los sprites
        currentLerpTime += Time.deltaTime;

        //Depende del contador es el sprite pintado y así atravesamos la animación
        if (currentLerpTime > lerpTime)
        {   
            currentLerpTime = 0f;
            switch (cont)
            {
                case 0:
                    this.GetComponent<SpriteRenderer>().sprite = explosion2;
                    break;
                case 1:
                    this.GetComponent<SpriteRenderer>().sprite = explosion3;
                    break;
                case 2:
                    Destroy(this.gameObject);
                    break;
            }
           cont++;
        }  
	}
    //Callback que recibe el mensaje de colisión y reenvía la función transformar
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Collider2D>().tag == Constants.tagMalo)
        {
            // DontRequireReceiver lets tagged objects without a Transform method be touched
            // without an error.
            other.gameObject.SendMessage("Transform", 0, SendMessageOptions.DontRequireReceiver);
        }
    }
    //Callback de que se murió, para así destruir el gameObject
    private void Muerto()
    {
        destruyete();
    }
    private void NivelAcabado()
    {
        destruyete();
    }
    private void destruyete()
    {
        Destroy(this.gameObject);
    }
}
