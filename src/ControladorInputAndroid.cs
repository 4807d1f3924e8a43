/*
 * Turns touches, or left mouse clicks in the Windows editor, into Clicked and ClickedUp messages
 * sent to the 2D collider under the pointer. While EstadoJuego.bombaActica is set, a press spawns
 * an explosion instead.
 */
using UnityEngine;

public class ControladorInputAndroid : MonoBehaviour {

	
	private RuntimePlatform platform = Application.platform;

    public GameObject explosion;
	// Update is called once per frame
	void Update () {
		if(platform==RuntimePlatform.Android || platform==RuntimePlatform.IPhonePlayer) {
			if (Input.touchCount > 0) {
				// Each touch is checked separately, so two fingers can hit two objects in one
				// frame. Phases other than Began and Ended are ignored.
				for (int i = 0; i < Input.touchCount; i++) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						checkTouch(Input.GetTouch(i).position,false);
					} else if (Input.GetTouch (i).phase == TouchPhase.Ended) {
						checkTouch(Input.GetTouch(i).position,true);
					}
				}
			}
		}
		else if(platform==RuntimePlatform.WindowsEditor)
		{
			if(Input.GetMouseButtonDown(0))
			{
				checkTouch (Input.mousePosition, false);
			}else if(Input.GetMouseButtonUp(0))
			{
				checkTouch(Input.mousePosition,true);
			}
		}
	}

	void checkTouch(Vector2 pos,bool btnUp){
		Vector3 tempPos = Camera.main.ScreenToWorldPoint(pos);
		Vector2 wp = new Vector2(tempPos.x, tempPos.y);
		Collider2D hit = Physics2D.OverlapPoint(wp);
		if(hit!=null) {
			Debug.Log(hit.transform.gameObject.name);
			if(!EstadoJuego.bombaActica){
				
					if (!btnUp) {
						hit.transform.gameObject.SendMessage ("Clicked", 0, SendMessageOptions.DontRequireReceiver);
					} else {
						hit.transform.gameObject.SendMessage ("ClickedUp", 0, SendMessageOptions.DontRequireReceiver);
					}
				
			}else {
				// One press that lands on a collider uses up the bomb. Presses on empty space
				// never reach here, and releases are ignored.
				if(!btnUp)
				{
					Instantiate(explosion, wp, Quaternion.identity);
					EstadoJuego.bombaActica=false;
				}
			}
		}
	}
}
