/*
 * Moves a two-hit zombie from its spawn point toward the row at Constants.destYZombie over
 * lerpTime seconds, straight or on a bouncing diagonal, alternating two frames. The first tap only
 * knocks its head off, which golpesRecibidos tracks and the headless frames show. The second tap
 * kills it, posts "ZombieMuerta" and advances three achievements. Reaching the row untransformed
 * costs a life. Transform always gives it the super sprites and retags it tagBueno, after which
 * arrival is harmless and a tap costs a life; dead zombies fade until destroyed, and "Muerto" or
 * "NivelAcabado" remove it at once.
 */
using UnityEngine;
using GooglePlayGames;

public class Zombie2 : MonoBehaviour {

	public float lerpTime;
	public float lerpTimeOri;
	float lerpTimeAni;
	Vector3 posINI;
	Vector3 posDEST;
	Vector3 posCambioSentido;
	float currentLerpTime;
	float currentLerpTimeAni;
	bool transformado;
	/// <summary>
	/// 0 means whole and 1 means headless. Only Clicked increments it, and only from 0, so it never
	/// exceeds 1.
	/// </summary>
	int golpesRecibidos;
	public int sent;
	float lerpTimeDead;
	
	public Sprite spriteZombieOsoEntero0;
	public Sprite spriteZombieOsoSinCabeza0;
	public Sprite spriteZombieOsoEntero1;
	public Sprite spriteZombieOsoSinCabeza1;
	public Sprite spriteSuper0;
	public Sprite spriteSuper1;
	int aniZombie;
	
	public GameObject fantasma;
	
	bool zMuerto;
	
	public Sprite spriteZombieOsoAplastado;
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
			
			// Arrival costs a life only while untransformed; the zombie is destroyed either way.
			if((currentLerpTime > lerpTime) ) {
				transform.position = Vector2.Lerp(posINI, posDEST, 1);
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
				float perc = currentLerpTime / lerpTime;
				Vector2 posEntre = Vector2.Lerp(posINI, posDEST, perc);
				
				// Diagonal modes shift x by a third of the y travelled past the pivot: pivot (0,5)
				// and y 2 gives an offset of 1. Clamping at maxX or minX flips the mode and moves
				// the pivot to the wall.
				switch(sent){
				case 0:
					transform.position = posEntre;
					break;
				case 1:                   //de derecha a izq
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
			
			// Frame index toggles every lerpTimeAni seconds; cambiaSpriteZombie maps it through
			// the hit count.
			if(currentLerpTimeAni > lerpTimeAni){
				aniZombie++;
				aniZombie = aniZombie % 2;
				cambiaSpriteZombie();
				currentLerpTimeAni = 0;
			}
		}
		
		// Fades 0.005 alpha per frame after lerpTimeDead, which is 160 frames from 1 to below 0.2,
		// unless the 2-second Invoke destroys it first.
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
	/// Keeps the headless look across animation ticks by checking golpesRecibidos on every frame
	/// swap.
	/// </summary>
	void cambiaSpriteZombie(){
		switch (aniZombie) {
		case 0:
			if(!transformado){
				if(golpesRecibidos == 0){
					GetComponent<SpriteRenderer>().sprite = spriteZombieOsoEntero0;
				}else if(golpesRecibidos == 1){
					GetComponent<SpriteRenderer>().sprite = spriteZombieOsoSinCabeza0;
				}
			}else{
				GetComponent<SpriteRenderer>().sprite = spriteSuper0;
			}
			break;
		case 1:
			if(!transformado){
				if(golpesRecibidos == 0){
					GetComponent<SpriteRenderer>().sprite = spriteZombieOsoEntero1;
				}else if(golpesRecibidos == 1){
					GetComponent<SpriteRenderer>().sprite = spriteZombieOsoSinCabeza1;
				}
			}else{
				GetComponent<SpriteRenderer>().sprite = spriteSuper1;
			}
			break;
		}
	}
	
	void Clicked()                                            //AQUI SE LLAMA CUANDO DAMOS AL ZOMBIE
	{
		if(!EstadoJuego.stop){
			NotificationCenter.DefaultCenter().PostNotification(this, "Smash");
			if(!transformado){
				// Second hit kills: retag, crushed sprite, disabled collider, "ZombieMuerta",
				// achievement increments and delayed destroy; combo is untouched.
				if(golpesRecibidos == 1){
					gameObject.transform.tag = Constants.tagBueno;
					zMuerto = true;
					currentLerpTime = 0;
					GetComponent<SpriteRenderer>().sprite = spriteZombieOsoAplastado;
					GetComponent<BoxCollider2D>().enabled = false;
					NotificationCenter.DefaultCenter().PostNotification(this, "ZombieMuerta");
					PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement100Z,1,(bool success) => {
					});
					PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement1000Z,1,(bool success) => {
					});
					PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement10000Z,1,(bool success) => {
					});
					Invoke("muereZombie",2.0f);
				}else if(golpesRecibidos == 0){
					golpesRecibidos++;
					GetComponent<SpriteRenderer>().sprite = spriteZombieOsoSinCabeza0;
				}
			}else{
				// A transformed zombie is handled like a tapped survivor: combo reset, ghost, life
				// lost and vibration.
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
	/// Has no mini check. It leaves golpesRecibidos as it is, but every transformado branch ignores
	/// it.
	/// </summary>
	void Transform(){
		transformado = true;
		gameObject.transform.tag = Constants.tagBueno;
		GetComponent<SpriteRenderer> ().sprite = spriteSuper0;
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
