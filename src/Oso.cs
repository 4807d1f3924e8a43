/*
 * Moves one survivor sprite down the screen, straight or in a zigzag, and destroys it when its
 * time runs out, when it is clicked, or on the "Muerto" and "NivelAcabado" notifications. Start
 * fixes the path from the spawn point to a fixed y, and Update advances it by elapsed time while
 * EstadoJuego.stop is false. A click switches it to a squashed state: it posts "Smash" and
 * "PerdidaVida", resets the combo, spawns the ghost prefab and schedules its own destruction. The
 * same currentLerpTime timer times the walk while alive and the delay before fading once squashed.
 */
using UnityEngine;

public class Oso : MonoBehaviour {
	
	public float lerpTime;	
	private float lerpTimeAni;
	
	private Vector3 posINI;
	private Vector3 posDEST;
	/// <summary>
	/// Point where the zigzag last changed direction; x is measured from here, so it must be reset
	/// at every turn or the sprite would jump.
	/// </summary>
	private Vector3 posCambioSentido;
	private float currentLerpTime;
	private float currentLerpTimeAni;
	
	public int sent;//0-recto, 1-dcha, 2-izq	
	
	private float lerpTimeDead;
	
	//animacion superviviente
	public Sprite spriteSuperviviente0;
	public Sprite spriteSuperviviente1;
	private int aniSuperviviente;
	
	/// <summary>
	/// Set by Clicked; it switches Update from the walking branch to the fade branch.
	/// </summary>
	private bool zMuerto;
	public Sprite spriteSupervivienteAplastado;
	
	//fantasma
	public GameObject fantasma;	

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this, "Muerto");
		NotificationCenter.DefaultCenter ().AddObserver (this, "NivelAcabado");
		
		posINI = transform.position;
		posCambioSentido = posINI;
		calculaPosDEST ();
		lerpTimeAni = Constants.velAnimacionSuperviviente;
		lerpTimeDead = Constants.velAnimacionDesaparicionSuperviviente;
		
		currentLerpTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (!EstadoJuego.stop && !zMuerto) {			
			currentLerpTime += Time.deltaTime;
			float x, y;
			// Time is up: snap to the end point and destroy, so a survivor that outlasts lerpTime
			// is removed.
			if (currentLerpTime > lerpTime) {
		        this.transform.position = Vector2.Lerp (posINI, posDEST, 1);
				this.transform.position = new Vector2(this.transform.position.x, this.transform.position.y);
		        
		        currentLerpTime = 0;

				muereSuperviviente();
		    }
			else {
				float perc = currentLerpTime / lerpTime;
				Vector2 pos = Vector2.Lerp (posINI, posDEST, perc);
	        	switch(sent){
					case 0:
						transform.position = pos;
						break;
					case 1:						
						// The horizontal offset is a third of the vertical distance since the last
						// turn: with posCambioSentido.y at 5 and pos.y at 2, x is
						// posCambioSentido.x + 1. Past maxX it clamps, flips to the left and
						// restarts from this point.
						float dist = posCambioSentido.y - pos.y;
						x = posCambioSentido.x + dist/3;
						if(x > Constants.maxX){
							sent = 2;
							x = Constants.maxX;
							posCambioSentido = new Vector2(x, pos.y);						
						}
						transform.position = new Vector2(x, pos.y);						
						break;
					case 2:
						// Mirror of case 1, bouncing off minX back to the right.
						dist = posCambioSentido.y - pos.y;
						x = posCambioSentido.x - dist/3;
						if(x < Constants.minX){
							sent = 1;
							x = Constants.minX;
							posCambioSentido = new Vector2(x, pos.y);						
						}
						transform.position = new Vector2(x, pos.y);						
						break;
				}
	    	}	
			
			currentLerpTimeAni += Time.deltaTime;
			if (currentLerpTimeAni > lerpTimeAni) {
				aniSuperviviente++;
				aniSuperviviente = aniSuperviviente % 2;
				
				cambiaSpriteSuperviviente();
				
				currentLerpTimeAni = 0;
			}
		}
		if(!EstadoJuego.stop && zMuerto){
			transform.position = new Vector3(transform.position.x, transform.position.y, 1);
			currentLerpTime += Time.deltaTime;
			if (currentLerpTime > lerpTimeDead) {
                // Alpha drops by 0.0005 per frame, not per second, once lerpTimeDead has passed;
                // from full alpha it takes about 1600 frames to fall below 0.2 and be destroyed.
                float alfa = GetComponent<SpriteRenderer>().color.a - 0.0005f;
                GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, alfa);
                
                if (alfa < 0.2f) {
                    muereSuperviviente();
                }
			}			
		}
	}
	
	private void cambiaSpriteSuperviviente(){								
		switch(aniSuperviviente){
			case 0:
				GetComponent<SpriteRenderer>().sprite = spriteSuperviviente0;
		        break;
			case 1:
				GetComponent<SpriteRenderer>().sprite = spriteSuperviviente1;
	            break;
		}
	}
		
	void Clicked() {
		if (!EstadoJuego.stop) {
			NotificationCenter.DefaultCenter ().PostNotification (this, "Smash");
			zMuerto = true;			
			currentLerpTime = 0;
			
			//resetear combo
			EstadoJuego.combo = 0;
			
			//cambia sprite
			GetComponent<SpriteRenderer>().sprite = spriteSupervivienteAplastado;
			
			//quitamos collider...
			GetComponent<BoxCollider2D>().enabled = false;
			
			//instanciamos fantasmilla
			Instantiate(fantasma, transform.position, Quaternion.identity);                        
			
			//perdemos una vida
			NotificationCenter.DefaultCenter().PostNotification(this, "PerdidaVida", EstadoJuego.numVidas);			
			
			// Destroys after 2 seconds whether or not the fade has finished.
			Invoke("muereSuperviviente", 2);
			
			//vibra
			if(EstadoJuego.onVibrator){
				Handheld.Vibrate();
			}
		}
	}
	
	void muereSuperviviente(){	
		Destroy(this.gameObject);
	}
	
	void calculaPosDEST(){
		posDEST = new Vector2(posINI.x, Constants.destYZombie);
	}
	
	void NivelAcabado(){
		Muerto ();
	}
	
	void Muerto(){
		muereSuperviviente ();
	}
	
	void OnTriggerEnter2D(Collider2D other) {		
		// Touching another tagged object reverses a zigzag, and straight walkers (sent 0) ignore
		// it; taking the turn point from the current position keeps x continuous.
		if (other.GetComponent<Collider2D> ().tag == Constants.tagMalo || other.GetComponent<Collider2D> ().tag == Constants.tagBueno) {
			switch(sent){
			case 1:
				sent = 2;
				posCambioSentido = transform.position;
				break;
			case 2:
				sent = 1;
				posCambioSentido = transform.position;
				break;
			}
		}
	}
}
