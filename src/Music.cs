/*
 * Keeps a single background-music object alive across scenes. It plays or stops its AudioSource
 * from EstadoJuego.onMusic, checked again on Start and on every "CambioMusica" notification.
 */
using UnityEngine;

public class Music : MonoBehaviour {
    public static Music music;

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "CambioMusica");

        // The first instance survives scene loads. Any later copy destroys its own GameObject, so
        // only one track plays.
        if(music == null) 
        {
            music = this;
            DontDestroyOnLoad(gameObject);
            CambioMusica();
        }
        else if(music != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        CambioMusica();
    }

    void CambioMusica()
    {
        if (EstadoJuego.onMusic)
        {
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
