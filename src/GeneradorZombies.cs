/*
 * Spawns waves of enemies and survivors from horde grids. Update starts a new horde whenever no
 * object tagged Constants.tagMalo remains; invocaOtraHorda first shrinks the shared static speed
 * values in Constants, then places one prefab per filled cell. Muerto and NivelAcabado
 * notifications halt spawning and restore the original speeds, Reinicio resumes it, and in level
 * mode Start pre-shrinks the speeds once per level reached.
 */
using UnityEngine;

public class GeneradorZombies : MonoBehaviour {


	/* Gameplay */
	private float xEntreBichos = Constants.xEntreBichos;
	private float yEntreBichos = Constants.yEntreBichos;

	private float xMin = Constants.minX;
	private float xMax = Constants.maxX;
	public float ySpawn = Constants.oriYZombie;


	public GameObject superviviente0;
	public GameObject oso0;

	public GameObject zombie1;

	public GameObject zombie2;

	public GameObject zombieGordo;

	private GameObject gOAux = null;
	private int nivel;
	private Horda hordaActual;
	
	private bool generando = false;
	/// <summary>
	/// True after Muerto or NivelAcabado; blocks new hordes and the level-end post until Reinicio
	/// clears it.
	/// </summary>
	private bool muerto = false;

	// Use this for initialization
	void Start () {
	
		NotificationCenter.DefaultCenter().AddObserver(this, "Muerto");
		NotificationCenter.DefaultCenter().AddObserver(this, "Reinicio");
		NotificationCenter.DefaultCenter().AddObserver(this, "NivelAcabado");
		
		// Copied back from the originals first because these static values persist between scenes.
		Constants.velocidadRelativaSuperviviente = Constants.velocidadOriRelativaSuperviviente;
		Constants.velocidadRelativaZombie = Constants.velocidadOriRelativaZombie;

		if (EstadoJuego.jugadoNiveles)
		{
			// Each level reached removes porcentajeAumentoVelPorNivel of the current value,
			// compounding: with 0.1 and nivelActual 2, a value of 2.0 becomes 1.8 then 1.62.
			for (int i = 0; i < EstadoJuego.nivelActual; i++)
			{
				Constants.velocidadRelativaSuperviviente -= (Constants.velocidadRelativaSuperviviente * 
				                                             Constants.porcentajeAumentoVelPorNivel);
				Constants.velocidadRelativaZombie -= (Constants.velocidadRelativaZombie * 
				                                      Constants.porcentajeAumentoVelPorNivel);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Spawning continues in endless mode, or in level mode until the level is flagged
		// finished. After that it waits for the last enemy to go before posting NivelAcabado once.
		if (!EstadoJuego.jugadoNiveles || (EstadoJuego.jugadoNiveles && !EstadoJuego.finJuegoNivel))
		{
			// A new horde is spawned only once every tagged enemy is gone, since FindWithTag
			// returns null when none exists.
			if (!muerto && !generando)
			{
				GameObject gOAux = GameObject.FindWithTag(Constants.tagMalo);
				
				if (gOAux == null)
				{
					invocaOtraHorda();
				}
			}

			// On a fresh start the horde count resets and PreInicio is posted, which the life bar
			// uses to refill lives to 3.
			if (EstadoJuego.empezando)
			{
				this.nivel = 0; EstadoJuego.empezando = false;
				NotificationCenter.DefaultCenter().PostNotification(this, "PreInicio");
			}
		}
		else if (EstadoJuego.jugadoNiveles && EstadoJuego.finJuegoNivel)
		{
			// Waits for the last tagged enemy; the NivelAcabado handler below sets muerto, which
			// stops the post from repeating.
			GameObject gOAux = GameObject.FindWithTag(Constants.tagMalo);
			
			if (gOAux == null && !muerto)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "NivelAcabado");
			}
		}
		
	}

	private void Muerto() {
		Constants.velocidadRelativaSuperviviente = Constants.velocidadOriRelativaSuperviviente;
		Constants.velocidadRelativaZombie = Constants.velocidadOriRelativaZombie;
		this.muerto = true;
	}

	private void NivelAcabado(){
		this.Muerto ();
	}

	private void Reinicio() {
		this.muerto = false;
	}

	private void Empecemos()
	{
		this.nivel = 0;
		this.invocaOtraHorda();
	}

	/// <summary>
	/// The speed values shrink before each horde, so every horde inherits the reductions of the
	/// earlier ones until Muerto restores them.
	/// </summary>
	private void invocaOtraHorda()
	{
		this.generando = true;

		Constants.velocidadRelativaSuperviviente -= (Constants.velocidadRelativaSuperviviente * 
		                                             Constants.porcentajeAumentoVelPorNivel);
		Constants.velocidadRelativaZombie -= (Constants.velocidadRelativaZombie * 
		                                      Constants.porcentajeAumentoVelPorNivel);

		// A roll of 10 or less out of 0 to 100 picks from the ZombieGordo horde list, so roughly
		// one horde in ten comes from it.
		float rand = Random.Range (0.0f, 100.0f);
		if (rand <= 10) {
			hordaActual = CargaHordas.listaHordasGordo[Random.Range (0, CargaHordas.listaHordasGordo.Length)];
		} else {
			hordaActual = CargaHordas.listaHordas[Random.Range (0, CargaHordas.listaHordas.Length)];
		}
		Debug.Log ("Explotar perc Horda Gordo: " + rand);

		// Width is columns times column spacing; when the horde is wider than the range, xMaxAux
		// is clamped to xMin and the horde starts at xMin.
		float anchoHorda = this.hordaActual.mHorda.GetLength(1) * xEntreBichos;
		
		float xMaxAux = xMax - anchoHorda;

		if (xMaxAux <= xMin) { xMaxAux = xMin; }

		float posXIni = Random.Range (xMin, xMaxAux);

		for (int i = 0; i < this.hordaActual.mHorda.GetLength(0); i++)
		{
			for (int j = 0; j < this.hordaActual.mHorda.GetLength(1); j++)
			{
				if (hordaActual.mHorda[i,j] != null)
				{
					// Row i spawns yEntreBichos*i further up, and the value grows by that offset's
					// share of the oriYZombie-destYZombie span: value 4, span 8, spacing 1, row 2
					// gives 4 + 0.5*2 = 5.
					float velRelativaSuperviviente = 
						Constants.velocidadRelativaSuperviviente + (Constants.velocidadRelativaSuperviviente/
						                                            (Constants.oriYZombie - Constants.destYZombie))*Constants.yEntreBichos*i;
					
					float velRelativaZombie = 
						Constants.velocidadRelativaZombie + (Constants.velocidadRelativaZombie/
						                                     (Constants.oriYZombie - Constants.destYZombie))*Constants.yEntreBichos*i;

					// The direction is written onto all four prefabs before the type is chosen, so
					// whichever one is instantiated carries this cell's sent value.
					superviviente0.GetComponent<Superviviente>().sent = hordaActual.mHorda[i, j].sent;
					zombie1.GetComponent<Zombie>().sent = hordaActual.mHorda[i, j].sent;
					zombie2.GetComponent<Zombie2>().sent = hordaActual.mHorda[i, j].sent;
					zombieGordo.GetComponent<ZombieGordo>().sent = hordaActual.mHorda[i, j].sent;

					// vel -1 scales both values by 1.10, vel 1 by 0.90, and any other vel leaves
					// them unchanged.
					switch (hordaActual.mHorda [i, j].vel) {
					case -1 :
						velRelativaSuperviviente *= 1.10f;
						velRelativaZombie *= 1.10f;
						break;
					case 1 :
						velRelativaSuperviviente *= 0.90f;
						velRelativaZombie *= 0.90f;
						break;
					}


					int randBich = 0; //Mariachi

					switch (hordaActual.mHorda[i, j].tipo) { //0-Inocente, 1-Aleatorio, 2-Segun Percs, 3-Gordo
					case 0 :
						randBich = 0;
						break;
					case 1 :
						// Rolls of 10 or less give a survivor or bear, above 10 up to 30 Zombie2,
						// otherwise Zombie.
						float randBichAUX = Random.Range(0.0f, 100.0f);
						if (randBichAUX <= 10){ randBich = 0; } //Mariachi
						else if (randBichAUX <= 30 && randBichAUX > 10) { randBich = 2; } //Zombie2
						else { randBich = 1; } //Zombie
						break;
					case 2 :
						// Up to 10 survivor or bear, 10 to 40 Zombie, 40 to 50 Zombie2; the
						// remaining half yields -1, which matches no spawn case and leaves the
						// cell empty.
						float randBichAUX2 = Random.Range(0.0f, 100.0f);
						if (randBichAUX2 <= 10){ randBich = 0; } //Inocente
						else if (randBichAUX2 > 10 && randBichAUX2 <= 40) { randBich = 1; } //Zombie
						else if (randBichAUX2 > 40 && randBichAUX2 <= 50) { randBich = 2; } //Zombie2
						else { randBich = -1; }
						break;
					case 3 :
						randBich = 3; //Gordo
						break;
					}

					switch (randBich)
					{
					case 0 :
						// Of the survivor picks, a roll of 20 or less spawns a bear instead.
						float randOso = Random.Range(0.0f, 100.0f);
						
						if (randOso <= 20) { //Oso
							oso0.GetComponent<Oso> ().lerpTime = velRelativaSuperviviente;
							Instantiate (oso0, new Vector2 (posXIni + j * xEntreBichos, ySpawn + yEntreBichos * i),
							             Quaternion.identity);
						} else { //Mariachi
							superviviente0.GetComponent<Superviviente> ().lerpTime = velRelativaSuperviviente;
							Instantiate (superviviente0, new Vector2 (posXIni + j * xEntreBichos, ySpawn + yEntreBichos * i),
							             Quaternion.identity);
						}
						break;
					case 1 : //Zombie1
						this.zombie1.GetComponent<Zombie>().lerpTime = velRelativaZombie;
						Instantiate (zombie1, new Vector2 (posXIni + j * xEntreBichos, ySpawn + yEntreBichos * i),
						             Quaternion.identity);
						break;
					case 2 : //Zombie2
						this.zombie2.GetComponent<Zombie2>().lerpTime = velRelativaZombie;
						Instantiate (zombie2, new Vector2 (posXIni + j * xEntreBichos, ySpawn + yEntreBichos * i),
						             Quaternion.identity);
						break;
					case 3 : //ZombieGordo
						this.zombieGordo.GetComponent<ZombieGordo>().lerpTime = velRelativaZombie;
						Instantiate (zombieGordo, new Vector2 (posXIni + j * xEntreBichos, ySpawn + yEntreBichos * i),
						             Quaternion.identity);
						break;
					}

				}
			}
		}

		this.nivel++;
		this.generando = false;
	}

	private float dameVelDelNivel(int profundidad)
	{
		float vel = Constants.velocidadRelativaSuperviviente/(ySpawn - Constants.destYZombie)*yEntreBichos*profundidad;
		return vel;
	}

}
