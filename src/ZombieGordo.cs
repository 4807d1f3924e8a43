/*
 * Moves one enemy sprite from its spawn point down to Constants.destYZombie over lerpTime seconds,
 * either straight or zigzagging between Constants.minX and Constants.maxX, and flips between two
 * animation frames. If it reaches the end while not transformado, it posts PerdidaVida before
 * destroying itself. A click or Transform puts it in the zMuerto state, spawns prefabs, and fades
 * it out, and a 2-second Invoke also destroys it. The Muerto and NivelAcabado notifications
 * destroy it at once. currentLerpTime is shared: it is the walk timer while alive and the
 * fade-delay timer once zMuerto.
 */
using UnityEngine;


public class ZombieGordo : MonoBehaviour {

	//Propiedades del movimiento
	public float lerpTime;
	public float lerpTimeOri;
	float lerpTimeAni;
	Vector3 posINI;
	Vector3 posDEST;
	Vector3 posCambioSentido;
	/// <summary>
	/// Seconds into the current walk; it is reset to 0 on arrival and on death.
	/// </summary>
	float currentLerpTime;
	float currentLerpTimeAni;
	bool transformado;
	//Propiedades del propio sprite
	public GameObject mini1; //Prefab
	public GameObject mini2;
	public GameObject mini3;
	/// <summary>
	/// Walk mode: 0 goes straight down, 1 drifts toward maxX, 2 drifts toward minX.
	/// </summary>
	public int sent;
	float lerpTimeDead;
	public Sprite spriteZombie0;
	public Sprite spriteZombie1;
	public Sprite spriteSuper0;
	public Sprite spriteSuper1;
	int aniZombie=0;
	public GameObject fantasma;//Prefab
	bool zMuerto = false; //Cuando den click;
	public Sprite spriteZombieAplastado;
	public Sprite spriteSupervivienteAplastado;
	// Use this for initialization
	void Start () {
		Debug.Log ("HOLA");
		NotificationCenter.DefaultCenter().AddObserver(this, "Muerto");
		NotificationCenter.DefaultCenter().AddObserver(this, "NivelAcabado");
		posINI = transform.position;
		// The zigzag pivot starts at the spawn point, so sideways drift is measured from there
		// until the first turn.
		posCambioSentido = posINI;
		calculaPosDEST ();
		lerpTimeAni = Constants.velAnimacionZombie;
		lerpTimeDead = Constants.velAnimacionDesaparicionZombie;
		currentLerpTime = 0f;	
	}

	// Update is called once per frame
	void Update () {
		if (!EstadoJuego.stop && !zMuerto) {
			currentLerpTime += Time.deltaTime;
			
			// Past lerpTime the sprite snaps to posDEST, so it never lingers short of the end
			// because of a large frame step.
			if (currentLerpTime > lerpTime) { //Lo pongo aqui tb porque si detecta el movil como otro que le toca hacerlo se desvanece el movimiento de ida y vuelta
				transform.position = Vector2.Lerp (posINI, posDEST, 1);
				transform.position = new Vector2 (transform.position.x, transform.position.y);
				currentLerpTime = 0f;
				if (!transformado) {
					NotificationCenter.DefaultCenter().PostNotification(this, "PerdidaVida", EstadoJuego.numVidas);
					if (EstadoJuego.onVibrator) {
						Handheld.Vibrate ();
					}
				}
				muereZombie ();
			} else {
				// Fraction of the walk done, for example lerpTime 4 and currentLerpTime 1 give per
				// 0.25, a quarter of the way down.
				float per = currentLerpTime/lerpTime;
				Vector2 pos = Vector2.Lerp (posINI, posDEST, per);
				float interpolacion;
				float dx;
				
				switch (sent) {
				case 0:
					transform.position = pos;

					break;
				case 1:
					// x moves one third of the vertical distance covered since the last pivot, for
					// example pivot (0,5) and pos.y 2 give interpolacion 3 and dx 1.
					interpolacion = posCambioSentido.y - pos.y;
					dx = posCambioSentido.x + interpolacion / 3;
					// At the edge, x is clamped, the direction flips, and the pivot moves to the
					// edge so the new drift starts there.
					if (dx > Constants.maxX) {
						sent = 2;
						dx = Constants.maxX;
						posCambioSentido = new Vector2 (dx, pos.y);
					}
					transform.position = new Vector2 (dx, pos.y);
					break;
				case 2:
					interpolacion = posCambioSentido.y - pos.y;
					dx = posCambioSentido.x - interpolacion / 3;
					if (dx < Constants.minX) {
						sent = 1;
						dx = Constants.minX;
						posCambioSentido = new Vector2 (dx, pos.y);
					}
					transform.position = new Vector2 (dx, pos.y);
					break;
				}
			}
			currentLerpTimeAni += Time.deltaTime;
			
			if (currentLerpTimeAni > lerpTimeAni) {
				// Counts 0, 1, 0, 1 every lerpTimeAni seconds to alternate the frames.
				aniZombie++;
				aniZombie = aniZombie % 2;
				cambiaSpriteZombie();
				currentLerpTimeAni = 0f;
			}
		}
		if (!EstadoJuego.stop && zMuerto) {

			// z is set to 1 for as long as the sprite is dead.
			transform.position = new Vector3(transform.position.x, transform.position.y, 1f);
			
			currentLerpTime += Time.deltaTime;
			
			// After lerpTimeDead seconds, alpha drops 0.005 per frame and the object is destroyed
			// below 0.2, unless the 2-second Invoke destroys it first.
			if (currentLerpTime > lerpTimeDead) {
				
				float alfa = GetComponent<SpriteRenderer> ().color.a - 0.005f;
				
				GetComponent<SpriteRenderer> ().color = new Color (GetComponent<SpriteRenderer> ().color.r, GetComponent<SpriteRenderer> ().color.g, GetComponent<SpriteRenderer> ().color.b, alfa);
				
				if (alfa < 0.2f) {
					
					muereZombie ();
					
				}
				
			}	
			
			
		}
		

	}
	void cambiaSpriteZombie(){

		switch (aniZombie) {
			
		case 0:
			
			if(!transformado){
				GetComponent<SpriteRenderer> ().sprite = spriteZombie0;
			}else{
				GetComponent<SpriteRenderer> ().sprite = spriteSuper0;
			}
			
			break;
			
		case 1:

			if(!transformado){
				GetComponent<SpriteRenderer> ().sprite = spriteZombie1;
			}else{
				GetComponent<SpriteRenderer> ().sprite = spriteSuper1;
			}
			break;

		} 
	}

	void Clicked(){
		// Clicks are ignored while the game is stopped.
		if (!EstadoJuego.stop) {
		
		NotificationCenter.DefaultCenter().PostNotification(this, "Smash");
		
		if (!transformado) {
			

			// Retagged and with its collider disabled, the corpse takes no further trigger
			// contacts.
			transform.gameObject.tag = Constants.tagBueno;
			zMuerto = true;
			currentLerpTime = 0f;
			
			GetComponent<SpriteRenderer>().sprite = spriteZombieAplastado;
			GetComponent<BoxCollider2D>().enabled = false;
			
			NotificationCenter.DefaultCenter().PostNotification(this, "ZombieMuerta");

			GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement100Z, 1, success => {});
			GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement1000Z, 1, success => {});
			GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement10000Z, 1, success => {});

			// Three prefabs are spawned at the same height, xEntreMinBichos to the right,
			// centered, and to the left.
			Instantiate (mini1, new Vector2 (transform.position.x+Constants.xEntreMinBichos, transform.position.y), Quaternion.identity);
			Instantiate (mini2, new Vector2 (transform.position.x, transform.position.y), Quaternion.identity);
			Instantiate (mini3, new Vector2 (transform.position.x-Constants.xEntreMinBichos, transform.position.y), Quaternion.identity);
			
			Invoke("muereZombie", 2f);

		} else {
			
			zMuerto = true;
			currentLerpTime = 0f;			
			// Hitting a transformado one resets the combo and costs a life, and it spawns fantasma
			// instead of the three prefabs.
			EstadoJuego.combo = 0;
			GetComponent<SpriteRenderer>().sprite = spriteSupervivienteAplastado;
			GetComponent<BoxCollider2D>().enabled = false;
			Instantiate(fantasma, this.transform.position, Quaternion.identity);
			NotificationCenter.DefaultCenter().PostNotification(this, "PerdidaVida", EstadoJuego.numVidas);
			Invoke("muereZombie", 2f);
			if (EstadoJuego.onVibrator) {
				Handheld.Vibrate ();
			}
		}
	}
	}

	void muereZombie(){
		Debug.Log ("MUERTE");
		Destroy (gameObject); 
	}

	void calculaPosDEST() {
		posDEST = new Vector2(posINI.x, Constants.destYZombie);
	}
	/// <summary>
	/// Both notifications end in an immediate Destroy.
	/// </summary>
	void NivelAcabado(){
		Muerto ();
	}
	void Muerto(){
		muereZombie();
	}

	/// <summary>
	/// Does the same as the non-transformado click branch, but without the stop check or the Smash
	/// notification.
	/// </summary>
	void Transform(){
		transform.gameObject.tag = Constants.tagBueno;
		zMuerto = true;
		currentLerpTime = 0f;
		
		GetComponent<SpriteRenderer>().sprite = spriteZombieAplastado;
		GetComponent<BoxCollider2D>().enabled = false;
		NotificationCenter.DefaultCenter().PostNotification(this, "ZombieMuerta");

	
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement100Z, 1, success => {});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement1000Z, 1, success => {});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(Constants.achievement10000Z, 1, success => {});

		Instantiate (mini1, new Vector2 (transform.position.x+Constants.xEntreMinBichos, transform.position.y), Quaternion.identity);
		Instantiate (mini2, new Vector2 (transform.position.x, transform.position.y), Quaternion.identity);
		Instantiate (mini3, new Vector2 (transform.position.x-Constants.xEntreMinBichos, transform.position.y), Quaternion.identity);
		
		Invoke("muereZombie", 2f);
	}

	// Called on the second object's Collider.
	void OnTriggerEnter2D(Collider2D other){
		
		// Touching anything tagged tagMalo or tagBueno reverses a zigzag and re-pivots at the
		// current position, while sent 0 is left unchanged.
		if (other.GetComponent<Collider2D>().tag == Constants.tagMalo || other.GetComponent<Collider2D>().tag == Constants.tagBueno ) {

			switch(sent){
				
			case 1:
				sent = 2;
				posCambioSentido = transform.position;
				break;
			case 2:
				sent =1;
				posCambioSentido = transform.position;
				break;
				
			}	
		}
	}
}
