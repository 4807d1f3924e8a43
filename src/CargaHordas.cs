using UnityEngine;
using System.Linq;

/// <summary>
/// Persistent singleton that parses the wave file once and keeps the result in static arrays, so
/// later scenes read the waves without loading the file again.
/// </summary>
public class CargaHordas : MonoBehaviour 
{
    private static string rutaFicheroHordas = "FicherosDeCarga/cargarHordas";
    public static Horda[] listaHordas;
    public static Horda[] listaHordasGordo;
    public static CargaHordas cargaHordas;

    void Awake() 
    {
        // The first instance loads the file and survives scene loads; any later duplicate destroys
        // itself, so the file is parsed only once.
        if (cargaHordas == null)
        {
            cargaHordas = this;
            CargarFicheroHordas();
            DontDestroyOnLoad(gameObject);
        }
        else if (cargaHordas != this)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Line format: "#;n;m" sizes both arrays, "=;flags;rows;cols" opens a wave, other lines are
    /// its rows, and "-" or "+" stores it. A "#" line must come before any "-" or "+", and the
    /// store counts must stay within n and m.
    /// </summary>
    private static void CargarFicheroHordas()
    {
        Horda[] lH = new Horda[0];
        Horda[] listaHordasGordaAux = new Horda[0];
        Horda hordaA = new Horda();

        TextAsset temp = (TextAsset) Resources.Load(rutaFicheroHordas);
        string leido = temp.text;

        //El resultado es un vector de cadenas donde cada una contiene una línea no vacía del fichero
        string[] lineas = leido.Split(new[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
        string[] palabras;
        //Este es el contador de los miembros que se van añadiendo a la horda actual
        int i = 0;
        //Contador del numero de líneas del vector de Hordas perteneciente a estructura de Hordas
        int cont = 0;
        //Contador del numero de líneas del vector de Hordas perteneciente a estructura de HordasGordo
        int contG = 0;
        //Velocidad y sentido por defecto para que se vayan modificando a medida que se recorre la linea
        int velDefectoHorda= 0;
        int sentDefectoHorda = 0;

        foreach (string temporal in lineas)
        {
            palabras = temporal.Split(';');
            switch(palabras[0])
            {
                case "#":
                    lH = new Horda[int.Parse(palabras[1])];
                    listaHordasGordaAux = new Horda[int.Parse(palabras[2])];
                break;
                //Los caracteres sueltos hacen referencia a las tags de la cabecera
                //Guardamos cada horda en la posición que corresponda
                case "-":
                    // The stored object is the current wave itself, and a new one is only made at
                    // the next "=", so a "-" and a "+" after the same wave share it. Resetting i
                    // makes the next wave start at row 0.
                    lH[cont] = hordaA;
                    cont++;
                    i = 0;
                break;
                case "+":
                    listaHordasGordaAux[contG] = hordaA;
                    contG++;
                    i = 0;
                break;
                //El igual significa que se trata de una cabecera de una horda y por tanto tenemos que guardarla en el sitio
                //apropiado
                case "=":
                       Debug.Log("Horda a cargar: " + temporal);
                       hordaA = new Horda();
                       hordaA.mHorda = new MiembroHorda[int.Parse(palabras[2]),int.Parse(palabras[3])];

                       velDefectoHorda = getVelocidad(palabras[1]);
                       sentDefectoHorda = getSentido(palabras[1]);
                       break;
                default:
                    Debug.Log(temporal); 
                    Debug.Log("Linea de Horda: " + temporal);
                    // Each row line needs at least cols fields. Empty fields leave that cell null.
                    // Example with 3 columns: "1&;;2/" gives type 1 at speed 1, an empty cell, and
                    // type 2 on camino2Centro1.
                    for(int j = 0; j<hordaA.mHorda.GetLength(1);j++)
                        {
                            string subCadena = palabras[j];
                            if(!subCadena.Equals(string.Empty))
                            {
                                MiembroHorda momentaneo = new MiembroHorda();
                                // The first character of a field is the enemy type digit; speed
                                // and heading flags may follow anywhere in the field.
                                momentaneo.tipo = int.Parse(subCadena[0]+ string.Empty);
                                momentaneo.vel = getVelocidad(subCadena, velDefectoHorda);
                                momentaneo.sent = getSentido(subCadena, sentDefectoHorda);
                                hordaA.mHorda[i,j] = momentaneo;
                            }
                        }
                       // A row line with more rows than the header declared goes past the grid's
                       // first dimension.
                       i++;
                break;

            }
        }
        listaHordas = lH;
        listaHordasGordo = listaHordasGordaAux;
    }

    /// <summary>
    /// Heading flags are checked in order '|', '/', '\\', so '|' wins when several appear. The
    /// header falls back to random, while the member overload falls back to the wave's own default.
    /// </summary>
    private static int getSentido(string cadena)
    {
        if(cadena.Contains('|'))
        {
            return 0;
        }
        if(cadena.Contains('/'))
        {
            return Constants.camino2Centro1;
        }
        if(cadena.Contains('\\'))
        {
            return Constants.camino1Centro2;
        }
        else
        {
            return Constants.aleatorio;
        }
    }

    private static int getSentido(string cadena, int defecto)
    {
        if(cadena.Contains('|'))
        {
            return 0;
        }
        if(cadena.Contains('/'))
        {
            return Constants.camino2Centro1;
        }
        if(cadena.Contains('\\'))
        {
            return Constants.camino1Centro2;
        }
        else
        {
            return defecto;
        }
    }

    /// <summary>
    /// Speed flags: '*' gives 0, '&amp;' gives 1 and '$' gives -1, checked in that order. The
    /// header falls back to the default enemy speed, and members fall back to the wave's speed.
    /// </summary>
    private static int getVelocidad(string cadena)
    {
        if(cadena.Contains('*'))
        {
            return 0;
        }
        if(cadena.Contains('&'))
        {
            return 1;
        }
        if(cadena.Contains('$'))
        {
            return -1;
        }
        else
        {
            return Constants.velocidadDefectoEnemigo;
        }
    }

    private static int getVelocidad(string cadena, int defecto)
    {
        if(cadena.Contains('*'))
        {
            return 0;
        }
        if(cadena.Contains('&'))
        {
            return 1;
        }
        if(cadena.Contains('$'))
        {
            return -1;
        }
        else
        {
            return defecto;
        }
    }
}

//Estructura que almacena los valores de Hordas que se tendrán que mover
public class Horda
{
    public MiembroHorda[,] mHorda;
}

//Estructura que almacena el contenido de la línea de cuando un enemigo de la Horda es creado
public class MiembroHorda
{
    //Tipo de enemigo que será creado
    public int tipo;
    //Velocidad en la que se moverá
    public int vel; 
    //Sentido de la velocidad recien nombrada
    public int sent;
}
