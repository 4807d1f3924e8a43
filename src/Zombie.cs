/*
 * Moves a zombie from its spawn point toward the row at Constants.destYZombie over lerpTime
 * seconds, straight or on a bouncing diagonal, alternating two sprite frames. If it reaches that
 * row untransformed, it posts "PerdidaVida". Tapping it first kills it, posts "ZombieMuerta" and
 * advances three Play Games achievements. Transform either kills a mini zombie the same way or
 * gives a normal one the super sprites; after that, reaching the row is harmless and a tap costs a
 * life. Killed zombies fade in Update until destroyed, EstadoJuego.stop pauses all of this, and
 * "Muerto" or "NivelAcabado" remove it at once.
 */
using UnityEngine;
using GooglePlayGames;

public class Zombie : MonoBehaviour {

    public float lerpTime;
    public float lerpTimeOri;
    float lerpTimeAni;
    Vector3 posINI;
    Vector3 posDEST;
    Vector3 posCambioSentido;
    float currentLerpTime;
    float currentLerpTimeAni;
    /// <summary>
    /// Set only by Transform on a non-mini zombie. It picks the super frames, makes arrival
    /// harmless and makes a tap cost a life.
    /// </summary>
    bool transformado;
    /// <summary>
    /// Decides what Transform does: a mini is killed instead of transformed.
    /// </summary>
    public bool mini;
    public int sent;
    float lerpTimeDead;

    public Sprite spriteZombie0;
    public Sprite spriteZombie1;
    public Sprite spriteSuper0;
    public Sprite spriteSuper1;
    int aniZombie;

	public GameObject fantasma;

	bool zMuerto;

	public Sprite spriteZombieAplastado;
	public Sprite spriteSupervivienteAplastado;

    // Use this for initialization
    void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "Muerto");
		NotificationCenter.DefaultCenter().AddObserver(this, "NivelAcabado");
		posINI = transform.position;
		posCambioSentido = posINI;
		calculaPosDEST ();
		lerpTimeAni = Constants.velAnimacionZombie;
		lerpTimeDead = Constants.velAnimacionDesaparicionZombie;
		currentLerpTime = 0;
	}
	
	void Update () {
        if(!EstadoJuego.stop && !zMuerto ){
            currentLerpTime += Time.deltaTime;

            float left;

            // On arrival an untransformed zombie costs a life, with vibration if enabled;
            // transformed or not, it is then destroyed.
            if((currentLerpTime > lerpTime) ) {
                transform.position = Vector2.Lerp(posINI, posDEST, 1);
                // Going through Vector2 resets z to 0.
                transform.position = new Vector2(transform.position.x,transform.position.y);
                currentLerpTime = 0;
				if(!transformado){
					NotificationCenter.DefaultCenter().PostNotification(this,"PerdidaVida",EstadoJuego.numVidas);
					if(EstadoJuego.onVibrator){
						Handheld.Vibrate();
					}
				}

				muereZombie();

            }
            else{
                // The progress fraction stays within 0..1 here, because the arrival branch above
                // takes every larger elapsed time.
                float perc = currentLerpTime / lerpTime;
                Vector2 posEntre = Vector2.Lerp(posINI, posDEST, perc);
                
                    switch(sent){
					case 0:
						transform.position = posEntre;
						break;
					case 1:                   //de derecha a izq
						// With the pivot at (2,4) and y at 1, left is 3, so mode 1 gives x 3 and
						// mode 2 gives x 1. Hitting maxX or minX clamps x, flips the mode and
						// moves the pivot to the wall.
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

				// Toggles the frame index every lerpTimeAni seconds; cambiaSpriteZombie chooses
				// the zombie or super pair from it.
				if(currentLerpTimeAni > lerpTimeAni){
					aniZombie++;
					aniZombie = aniZombie % 2;
					cambiaSpriteZombie();
					currentLerpTimeAni = 0;
				}


        }

		// Pushes z to 1, waits lerpTimeDead, then lowers alpha by 0.005 per frame, which is 160
		// frames from 1 to below 0.2. The 2-second Invoke also destroys it, whichever comes first.
		if(!EstadoJuego.stop && zMuerto){
			transform.position = new Vector3(transform.position.x,transform.position.y,1);
			currentLerpTime += Time.deltaTime;
			if(currentLerpTime > lerpTimeDead ){
				float fade = GetComponent<SpriteRenderer> ().color.a;
				fade = fade - 0.005f;
				GetComponent<SpriteRenderer> ().color = new Color (GetComponent<SpriteRenderer> ().color.r, GetComponent<SpriteRenderer> ().color.g, GetComponent<SpriteRenderer> ().color.b, fade);
				if (fade < 0.2f) {
					muereZombie ();
				}
			}
		}


    }

	/// <summary>
	/// Runs only on frame ticks, which is why Transform sets spriteSuper0 itself to show the change
	/// at once.
	/// </summary>
	void cambiaSpriteZombie(){
		switch (aniZombie) {
		case 0:
			if(!transformado){
				GetComponent<SpriteRenderer>().sprite = spriteZombie0;
			}else{
				GetComponent<SpriteRenderer>().sprite = spriteSuper0;
			}
			break;
		case 1:
			if(!transformado){
				GetComponent<SpriteRenderer>().sprite = spriteZombie1;
			}else{
				GetComponent<SpriteRenderer>().sprite = spriteSuper1;
			}
			break;
		}
	}

    void Clicked()                                            //AQUI SE LLAMA CUANDO DAMOS AL ZOMBIE
    {
		if(!EstadoJuego.stop){
			// "Smash" is posted for both outcomes of a tap.
			NotificationCenter.DefaultCenter().PostNotification(this, "Smash");
			if(!transformado){
				// Unlike the transformed branch below, killing a zombie leaves EstadoJuego.combo
				// alone.
				gameObject.transform.tag = Constants.tagBueno;
				zMuerto = true;
				currentLerpTime = 0;
				GetComponent<SpriteRenderer>().sprite = spriteZombieAplastado;
				GetComponent<BoxCollider2D>().enabled = false;
				NotificationCenter.DefaultCenter().PostNotification(this, "ZombieMuerta");
				// Each kill adds 1 to all three kill-count achievements; the callbacks ignore the
				// result.
				PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement100Z,1,(bool success) => {
				});
				PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement1000Z,1,(bool success) => {
				});
				PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement10000Z,1,(bool success) => {
				});
				Invoke("muereZombie",2.0f);
			}else{
				// A transformed zombie is handled like a tapped survivor: combo reset, crushed
				// survivor sprite, ghost, life lost and vibration.
				zMuerto = true;
				currentLerpTime = 0;
				EstadoJuego.combo = 0;
				GetComponent<SpriteRenderer>().sprite = spriteSupervivienteAplastado;
				GetComponent<BoxCollider2D>().enabled = false;
				Instantiate(fantasma,this.transform.position,Quaternion.identity);
				NotificationCenter.DefaultCenter().PostNotification(this, "PerdidaVida",EstadoJuego.numVidas);
				Invoke("muereZombie",2.0f);
				if(EstadoJuego.onVibrator){
					Handheld.Vibrate();
				}
			}

		}


    }

	void muereZombie(){
		Destroy(this.gameObject);
	}


	void calculaPosDEST(){
		posDEST = new Vector2 (posINI.x,Constants.destYZombie);
	}

	void NivelAcabado(){
		Muerto ();
	}

	void Muerto() {
		muereZombie();

	}

	/// <summary>
	/// A mini dies exactly as an untransformed tap would; any other zombie becomes transformado, is
	/// retagged tagBueno and keeps walking.
	/// </summary>
	void Transform(){
		if (mini) {
			gameObject.transform.tag = Constants.tagBueno;
			zMuerto = true;
			currentLerpTime = 0;
			GetComponent<SpriteRenderer>().sprite = spriteZombieAplastado;
			GetComponent<BoxCollider2D>().enabled = false;
			NotificationCenter.DefaultCenter().PostNotification(this, "ZombieMuerta");
			PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement100Z,1,(bool success) => {
			});
			PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement1000Z,1,(bool success) => {
			});
			PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement10000Z,1,(bool success) => {
			});
			Invoke("muereZombie",2.0f);
		} else {
			transformado = true;
			gameObject.transform.tag = Constants.tagBueno;
			GetComponent<SpriteRenderer> ().sprite = spriteSuper0;
		}
	}
	
    void OnTriggerEnter2D(Collider2D other){
        // Tagged walkers flip the diagonal and rebase the pivot at the current spot; mode 0 is
        // unaffected.
        if (other.GetComponent<Collider2D>().tag == Constants.tagMalo || other.GetComponent<Collider2D>().tag == Constants.tagBueno) {
            switch (sent) {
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
