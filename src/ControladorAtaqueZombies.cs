/*
 * Handles game-event notifications to control lives, combo scoring, the level timer, the result
 * panels and unlocking the next level. Start subscribes to five event names, each matching a
 * method below. In level mode, a timer started in Start and restarted by Reinicio marks the level
 * finished. PerdidaVida posts Muerto when lives reach zero. Muerto and NivelAcabado both show a
 * panel and post record and game-over updates.
 */
using UnityEngine;

public class ControladorAtaqueZombies : MonoBehaviour {

    public GameObject gameOver;
    public GameObject finLevel;
    public GameObject btnPause;
    public GameObject barraPuntuacion;

	void Start () 
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "Muerto");
        NotificationCenter.DefaultCenter().AddObserver(this, "ZombieMuerta");
        NotificationCenter.DefaultCenter().AddObserver(this, "PerdidaVida");
        NotificationCenter.DefaultCenter().AddObserver(this, "Reinicio");
        NotificationCenter.DefaultCenter().AddObserver(this, "NivelAcabado");
        // When donado is false, the pause button and score bar move to fixed lower y positions.
        if (!EstadoJuego.donado)
        {
            btnPause.transform.localPosition = new Vector2(btnPause.transform.localPosition.x, -0.44f);
            barraPuntuacion.transform.localPosition = new Vector2(barraPuntuacion.transform.localPosition.x, -0.58f);
        }
        if (EstadoJuego.jugadoNiveles)
        {
            // FinNivel only sets finJuegoNivel after Constants.timeLevel seconds.
            Invoke("FinNivel", Constants.timeLevel);
        }
	}
	
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SalEscena();
        }
	}

    private void FinNivel()
    {
        this.CancelInvoke("FinNivel");
        EstadoJuego.finJuegoNivel = true;
    }

    private void PerdidaVida(Notification data)
    {
        // The payload is the life count before the loss, so 3 becomes 2, and 1 becomes 0, which
        // posts Muerto.
        int dato = (int)data.data;
        EstadoJuego.numVidas = dato-1;
        if(EstadoJuego.numVidas <=0)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "Muerto");
        }
    }

    private void NivelAcabado()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "ActualizaRecordAtaqueZombie");
        finLevel.SetActive(true);
        NotificationCenter.DefaultCenter().PostNotification(this, "ActualizaGameOver");
        // niveles keeps the best remaining lives per level. For example, a stored 1 is replaced by
        // a finish with 2.
        if (EstadoJuego.niveles[EstadoJuego.nivelActual] < EstadoJuego.numVidas && EstadoJuego.numVidas > 0)
        {
            EstadoJuego.niveles[EstadoJuego.nivelActual] = EstadoJuego.numVidas;
        }
        if(EstadoJuego.numVidas > 0 && EstadoJuego.nivelActual + 1 < Constants.numNiveles)
        {
            // A value of -1 marks a locked level, and finishing with lives left sets it to 0.
            if(EstadoJuego.niveles[EstadoJuego.nivelActual + 1] == -1)
            {
                EstadoJuego.niveles[EstadoJuego.nivelActual + 1] = 0;
            }
        }
    }

    private void Muerto()
    {
        // Stopping the timer keeps finJuegoNivel from being set after death.
        this.CancelInvoke("FinNivel");
        NotificationCenter.DefaultCenter().PostNotification(this, "ActualizaRecordAtaqueZombie");
        if (!EstadoJuego.jugadoNiveles)
        {
            gameOver.SetActive(true);
        }
        else
        {
            finLevel.SetActive(true);
        }
        NotificationCenter.DefaultCenter().PostNotification(this, "ActualizaGameOver");
    }

    private void ZombieMuerta()
    {
        // The raised combo is sent as the IncrementarPuntos payload.
        EstadoJuego.combo++;
        NotificationCenter.DefaultCenter().PostNotification(this, "IncrementarPuntos", EstadoJuego.combo);
    }

    private void SalEscena()
    {
        Application.LoadLevel(Constants.escenaMenu);
        this.CancelInvoke("FinNivel");
    }

    private void Reinicio()
    {
        EstadoJuego.stop = false;
        EstadoJuego.combo = 0;
        EstadoJuego.numVidas = 3;
        if (EstadoJuego.jugadoNiveles)
        {
            EstadoJuego.finJuegoNivel = false;
            // Cancelling first leaves only one pending timer.
            this.CancelInvoke("FinNivel");
            Invoke("FinNivel", Constants.timeLevel);
        }
        NotificationCenter.DefaultCenter().PostNotification(this, "RefreshBarraVida");
    }
}
