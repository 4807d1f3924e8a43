/*
 * Keeps the running score, shows it on this object's TextMesh and copies it into
 * EstadoJuego.puntuacionAtaqueZombie after each change. Points arrive through "IncrementarPuntos"
 * and "Reinicio" zeroes them. "Muerto" and "NivelAcabado" both close the run by updating the
 * record and the coin tally.
 */
using UnityEngine;

public class Puntuacion : MonoBehaviour {
	
	int key;
	int _puntuacion;	
	public int puntuacion{
		// Stored XORed with a fresh random key on every set; the getter XORs it back.
		get { return _puntuacion ^ key; }
		set { key = Random.Range(0, int.MaxValue); _puntuacion = value ^ key; }		
	}
	//Prefab del combo que muestra los puntos ganados
	public GameObject combo;

	// Use this for initialization
	void Start () {
		_puntuacion = 0;
		EstadoJuego.puntuacionAtaqueZombie = puntuacion;
		NotificationCenter.DefaultCenter ().AddObserver (this, "IncrementarPuntos");
		NotificationCenter.DefaultCenter ().AddObserver (this, "Muerto");
		NotificationCenter.DefaultCenter ().AddObserver (this, "NivelAcabado");
		NotificationCenter.DefaultCenter ().AddObserver (this, "Reinicio");
		
		ActualizarMarcador ();
	}
	
	void NivelAcabado(){
		Muerto ();
	}
	
	void Muerto(){
		if (EstadoJuego.recordAtaqueZombie < puntuacion) {
			EstadoJuego.recordAtaqueZombie = puntuacion;	
			Social.ReportScore(puntuacion, Constants.marcadorRecord, (bool success) => {
			});
			// Thresholds are checked separately, so a record of 3000 reports both the 250 and the
			// 2500 achievements.
			if(puntuacion >= 250){
				Social.ReportProgress(Constants.achievementRecord250, 100.0f, (bool success) => {
				});
			}
			if(puntuacion >= 2500){
				Social.ReportProgress(Constants.achievementRecord2500, 100.0f, (bool success) => {
				});
			}
			if(puntuacion >= 10000){
				Social.ReportProgress(Constants.achievementRecord10000, 100.0f, (bool success) => {
				});
			}
		}
		//calculando vacunas...
		EstadoJuego.ptnAcum += puntuacion;
		// At most one coin per call, with the surplus carried: if ptnParaVacuna were 1000, 900
		// carried plus 500 gives one coin and leaves 400.
		if (EstadoJuego.ptnAcum >= Constants.ptnParaVacuna) {
			EstadoJuego.coins++;
			EstadoJuego.ptnAcum -= Constants.ptnParaVacuna;
		}		
	}
	
	void Reinicio(){
		puntuacion = 0;
		ActualizarMarcador ();
		EstadoJuego.puntuacionAtaqueZombie = puntuacion;
	}
	
	void IncrementarPuntos (Notification notification) {		
		int suma = (int)notification.data;
		puntuacion += suma;
		EstadoJuego.puntuacionAtaqueZombie = puntuacion;
		ActualizarMarcador ();
		// Set on the prefab before Instantiate so the new combo shows this amount.
		combo.GetComponent<Combo>().comboNum = suma;
		Instantiate (combo, transform.position, Quaternion.identity);
	}
	
	void ActualizarMarcador(){
		GetComponent<TextMesh>().text = ""+puntuacion;
	}
	
	// Update is called once per frame
	void Update () {
		return;
	}
}
