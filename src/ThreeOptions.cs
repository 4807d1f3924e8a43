/*
 * Slides an options panel between a hidden and a shown local position, taking one second per
 * slide. OnMouseDown toggles the direction and starts the motion, and Update moves the panel along
 * by elapsed time each frame. OnEnable snaps the panel back to hidden and clears both flags.
 */
using UnityEngine;

public class ThreeOptions : MonoBehaviour {
    public GameObject options;

    /// <summary>
    /// ori is the hidden position and dest the shown one. Only x differs between them.
    /// </summary>
    Vector2 ori = new Vector2(0, 0.32f);
    Vector2 dest = new Vector2(0.972f, 0.32f);

    bool mostrando = false;
    bool moviendo = false;
    float currentLerpTime = 0;
    /// <summary>
    /// Duration of a full slide, in seconds.
    /// </summary>
    float lerpTime = 1;

    void OnEnable()
    {
        options.transform.localPosition = ori;
        mostrando = false;
        moviendo = false;
        currentLerpTime = 0;
    }

    void OnMouseDown()
    {
        mostrando = !mostrando;
        // Si se pulsa a mitad de camino, vuelve desde donde está el panel
        currentLerpTime = moviendo ? lerpTime - currentLerpTime : 0;
        moviendo = true;
    }

    void Update()
    {
        if (moviendo)
        {
            currentLerpTime += Time.deltaTime;

            if (mostrando)
            {
                // Once time passes lerpTime, the panel is placed exactly on dest and the timer
                // resets for the next click.
                if (currentLerpTime > lerpTime)
                {
                    options.transform.localPosition = Vector2.Lerp(ori, dest, 1);
                    currentLerpTime = 0;
                    moviendo = false;
                }
                else
                {
                    float perc = currentLerpTime / lerpTime;

                    options.transform.localPosition = Vector2.Lerp(ori, dest, perc);
                }
            }
            else
            {
                // This mirrors the showing branch and ends exactly on ori.
                if (currentLerpTime > lerpTime)
                {
                    options.transform.localPosition = Vector2.Lerp(dest, ori, 1);
                    currentLerpTime = 0;
                    moviendo = false;
                }
                else
                {
                    float perc = currentLerpTime / lerpTime;

                    options.transform.localPosition = Vector2.Lerp(dest, ori, perc);
                }
            }
        }
    }

}
