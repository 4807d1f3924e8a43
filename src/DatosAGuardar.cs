using System;
using UnityEngine;

// Si hay algún componente cuyas variables queramos guardar, la referencía aquí
[Serializable]
class DatosAGuardar
{
    // Estas son las variables concretas que se guardarán
    public int recordAtaqueZombie;
    /// <summary>
    /// These fields are a snapshot of EstadoJuego taken when the object is built.
    /// </summary>
    public int coins;
    public int numVidasExtra;
	public int numExpl;
    public bool donado;
	public int ptnAcum;
	public int[] niveles;
    /// <summary>
    /// The constructor always overwrites these defaults with EstadoJuego's values.
    /// </summary>
    public bool onMusic = true;
    public bool onSound = true;
    public bool onVibrator = true;

    // Este constructor iniciará las variables por el estado del juego
    public DatosAGuardar()
    {
        recordAtaqueZombie = EstadoJuego.recordAtaqueZombie;
        coins = EstadoJuego.coins;
        numVidasExtra = EstadoJuego.numVidasExtra;
		numExpl = EstadoJuego.numExpl;
        donado = EstadoJuego.donado;
		ptnAcum = EstadoJuego.ptnAcum;
		// Only the array reference is copied, so later changes to EstadoJuego.niveles also show
		// here.
		niveles = EstadoJuego.niveles;
        onMusic = EstadoJuego.onMusic;
        onSound = EstadoJuego.onSound;
        onVibrator = EstadoJuego.onVibrator;
        }
}
