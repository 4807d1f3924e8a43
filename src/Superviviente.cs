/*
 * Moves a survivor from its spawn point toward the row at Constants.destYZombie over lerpTime
 * seconds. It travels either straight or on a diagonal that bounces between minX and maxX and off
 * other tagged walkers, alternating two sprite frames as it goes. Reaching that row just destroys
 * it. A tap in Clicked instead costs a life: it posts "Smash" and "PerdidaVida", resets the combo,
 * shows the crushed sprite and spawns the ghost, after which Update fades it until it is
 * destroyed. EstadoJuego.stop freezes both branches, and "Muerto" or "NivelAcabado" remove it at
 * once.
 */
using UnityEngine;

public class Superviviente : MonoBehaviour {

	/// <summary>
	/// Seconds for the whole trip; once the elapsed time passes it, the survivor snaps to posDEST
	/// and is destroyed.
	/// </summary>
	public float lerpTime ;
	float lerpTimeAni ;
	Vector3 posINI;
	Vector3 posDEST;
	/// <summary>
	/// Pivot of the current diagonal leg: x is offset from its x by a third of how far y has moved
	/// past its y, and it is moved on every bounce.
	/// </summary>
	Vector3 posCambioSentido;
	float currentLerpTime;
	float currentLerpTimeAni;
    /// <summary>
    /// Path mode: 0 straight, 1 adds the offset to x, 2 subtracts it; any other value leaves the
    /// position untouched.
    /// </summary>
    public int sent;
	float lerpTimeDead;

    public Sprite spriteSuperviviente0;
    public Sprite spriteSuperviviente1;
    int aniSuperviviente;
    /// <summary>
    /// Set by a tap; switches Update from walking and animating to the fade branch.
    /// </summary>
    bool zMuerto;

	public Sprite spriteSupervivienteAplastado;

	public GameObject fantasma;

	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "Muerto");
		NotificationCenter.DefaultCenter().AddObserver(this, "NivelAcabado");
		posINI = transform.position;
		posCambioSentido = posINI;
		// Needs posINI already set, since the destination keeps its x.
		calculaPosDEST ();
		lerpTimeAni = Constants.velAnimacionSuperviviente;
		lerpTimeDead = Constants.velAnimacionDesaparicionSuperviviente;
		currentLerpTime = 0;
	}

	void Update () {
		if(!EstadoJuego.stop && !zMuerto ){
			currentLerpTime += Time.deltaTime;
		
			float left;
			// Elapsed time past lerpTime ends the trip with no life lost for the survivor.
			if( (currentLerpTime > lerpTime) ) {
				transform.position = Vector2.Lerp(posINI, posDEST, 1);
				// Going through Vector2 sets z back to 0.
				transform.position = new Vector2(transform.position.x,transform.position.y);
				currentLerpTime = 0;
				muereSuperviviente();
			}
			else{
				// Stays within 0..1 here; with lerpTime 4 and 1 second elapsed, perc is 0.25, a
				// quarter of the way.
				float perc = currentLerpTime / lerpTime;
				Vector2 posEntre = Vector2.Lerp(posINI, posDEST, perc);
						
				switch(sent){
				case 0:
					transform.position = posEntre;
					break;
				case 1:                   //de derecha a izq
					// With the pivot at (0,5) and posEntre.y at 2, left is 3 and x1 is 1. Past
					// maxX it clamps, flips to mode 2 and moves the pivot to the wall so the next
					// frames head back from there without a jump.
					left = posCambioSentido.y - posEntre.y;
					float x1 = posCambioSentido.x + (left/3);
					if(x1 > Constants.maxX){
                        sent = 2;
						x1 = Constants.maxX;
						posCambioSentido = new Vector2(x1,posEntre.y);
					}
					transform.position = new Vector2(x1,posEntre.y);
					break;
				case 2:                  //de izq a derecha
					left = posCambioSentido.y - posEntre.y;
					// Mirror of mode 1: x shrinks by left/3, and below minX it clamps, flips to
					// mode 1 and rebases the pivot at the wall.
					float x = posCambioSentido.x - (left/3);
					if(x < Constants.minX){
						sent = 1;
						x = Constants.minX;
						posCambioSentido = new Vector2(x,posEntre.y);
					}
					transform.position = new Vector2(x,posEntre.y);
					break;
				default:
					break; 
				}
			}

			currentLerpTimeAni += Time.deltaTime;

			// Every lerpTimeAni seconds the frame index toggles 0, 1, 0, and so on.
			if(currentLerpTimeAni > lerpTimeAni){
                aniSuperviviente++;
                aniSuperviviente = aniSuperviviente % 2;
                cambiaSpriteSuperviviente();
				currentLerpTimeAni = 0;
			}


		}

		// Pushes z to 1 and waits lerpTimeDead, then lowers alpha by 0.0005 per frame. From alpha
		// 1 that takes 1600 frames to drop below 0.2, so the 2-second Invoke from Clicked can
		// destroy it first.
		if(!EstadoJuego.stop && zMuerto){
			transform.position = new Vector3(transform.position.x,transform.position.y,1);
			currentLerpTime += Time.deltaTime;
			if(currentLerpTime > lerpTimeDead ){
				float fade = GetComponent<SpriteRenderer> ().color.a;
				fade = fade - 0.0005f;
				GetComponent<SpriteRenderer> ().color = new Color (GetComponent<SpriteRenderer> ().color.r, GetComponent<SpriteRenderer> ().color.g, GetComponent<SpriteRenderer> ().color.b, fade);
				if (fade < 0.2f) {
					muereSuperviviente ();
				}
			}
		}
		
		
	}

    void cambiaSpriteSuperviviente()
    {
        switch (aniSuperviviente)
        {
            case 0:
                GetComponent<SpriteRenderer>().sprite = spriteSuperviviente0;
                break;
            case 1:
                GetComponent<SpriteRenderer>().sprite = spriteSuperviviente1;
                break;
        }
    }

	void Clicked()                                            //AQUI SE LLAMA CUANDO DAN AL SUPERVIVIENTE
	{
		// Taps while paused do nothing.
		if(!EstadoJuego.stop){
			NotificationCenter.DefaultCenter().PostNotification(this, "Smash");
			zMuerto = true;
			currentLerpTime = 0;
			EstadoJuego.combo = 0;
			GetComponent<SpriteRenderer>().sprite = spriteSupervivienteAplastado;
			// The collider is disabled so the dead survivor no longer registers contacts.
			GetComponent<BoxCollider2D>().enabled = false;
			Instantiate(fantasma,this.transform.position,Quaternion.identity);
			// Sends the current numVidas as payload; the count itself is not changed here.
			NotificationCenter.DefaultCenter().PostNotification(this, "PerdidaVida",EstadoJuego.numVidas);
			Invoke("muereSuperviviente",2.0f);
			if(EstadoJuego.onVibrator){
				Handheld.Vibrate();
			}

		}

	}

	void muereSuperviviente(){
		Destroy(this.gameObject);
	}


	void calculaPosDEST(){
		posDEST = new Vector2 (posINI.x,Constants.destYZombie);
	}

	void NivelAcabado(){
		Muerto ();
	}

	/// <summary>
	/// Destroys at once, skipping the fade.
	/// </summary>
	void Muerto() {
		muereSuperviviente();

	}


    // Zonas de cambio de sentido
	void OnTriggerEnter2D(Collider2D other){
		// A walker tagged tagMalo or tagBueno flips the diagonal and rebases the pivot at the
		// current spot, so x carries on without a jump; mode 0 ignores it.
		if (other.GetComponent<Collider2D>().tag == Constants.tagMalo || other.GetComponent<Collider2D>().tag == Constants.tagBueno) {
			switch(sent){
			case 1:
				sent = 2;
                posCambioSentido = this.transform.position;
                break;
			case 2:
				sent = 1;
				posCambioSentido = this.transform.position;
                break;
			default:
				break; 
			}
		}
	}

}
