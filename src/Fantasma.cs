/*
 * Destroys the object once its world y position passes 5.5.
 */
using UnityEngine;

public class Fantasma : MonoBehaviour {
	
	
	void Update () 
    {
        if (this.transform.position.y > 5.5f)
        {
            Destroy(this.gameObject);
        }
	}
}
