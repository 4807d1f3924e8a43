using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Saves a screenshot without the HUD as a PNG and offers it through the Android share chooser. A
/// tap on this object or the "ComparteCaptura" notification starts it.
/// </summary>
public class CapturaYCompartir : MonoBehaviour {
	 
	public GameObject[] HUB;
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "ComparteCaptura");
	}

	void OnMouseDown(){
		ComparteCaptura ();
	}

	void ComparteCaptura()
	{
		StartCoroutine(ShareScreenshot());
	}

	private IEnumerator ShareScreenshot(){
		//Ocultar todo (nadie probablemente leerá esto xD
		Vector3 localTra = this.transform.localPosition;;
		// Moving this object far away keeps it out of the capture; its old local position is put
		// back at the end.
		this.transform.localPosition = new Vector3 (-100f, 100f, 100f);
		foreach(GameObject go in HUB){
			go.SetActive(false);
		}

		// ReadPixels must wait until the frame has finished rendering, so the frame it reads
		// already lacks the hidden HUD and the moved object.
		yield return new WaitForEndOfFrame();
		//Create a texture the size of the screen, RGB24 format
		Texture2D screenTexture = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,true);
		//Read the pixels in the Rect starting at 0,0 and ending at the screen's width and height
		screenTexture.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
		screenTexture.Apply();
		//Encode the Texture2D into a PNG
		byte[] dataToSave = screenTexture.EncodeToPNG();
		Destroy(screenTexture);
		//Save the screenshotPng
		string destination = Path.Combine(Application.persistentDataPath,System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss")+".png");
		File.WriteAllBytes(destination,dataToSave);

		// The Android Java classes only exist on the device; in the editor the PNG is still saved
		// but nothing is shared.
		if(!Application.isEditor)
		{
			//Crear Intent de desencadenamiento para compartir por aEndroid
			//Creamos la intención de compartir y la preparamos
			AndroidJavaClass intentCls = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObj = new AndroidJavaObject("android.content.Intent");
			intentObj.Call<AndroidJavaObject>("setAction",intentCls.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriCls = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObj = uriCls.CallStatic<AndroidJavaObject>("parse","file://"+destination);
			intentObj.Call<AndroidJavaObject>("putExtra",intentCls.GetStatic<string>("EXTRA_STREAM"),uriObj);
			intentObj.Call<AndroidJavaObject>("putExtra",intentCls.GetStatic<string>("EXTRA_TEXT"),"Este precioso huron quiere conocer gente. ¡Ayudale y no dejes que se ponga triste!");
			intentObj.Call<AndroidJavaObject>("putExtra",intentCls.GetStatic<string>("EXTRA_SUBJECT"),"Ferret Virutal Pet");
			intentObj.Call<AndroidJavaObject>("setType","image/png");
			//Lanz tu intenncion
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject chooser = intentCls.CallStatic<AndroidJavaObject>("createChooser",intentObj,"¿A quien le mandamos esta cucada?");
			currentActivity.Call("startActivity",chooser);
		}
		//Y hacer visible todo otra vez
		foreach(GameObject go in HUB){
			go.SetActive(true);
		}
		this.transform.localPosition = localTra;
	}
}
