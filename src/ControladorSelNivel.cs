using UnityEngine;

public class ControladorSelNivel : MonoBehaviour {
	
	// Update is called once per frame
	void Update () 
	{
		// Escape, the Android back button, returns to the menu.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel (Constants.escenaMenu);
		}
	    
	}
}
