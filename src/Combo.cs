using UnityEngine;

public class Combo : MonoBehaviour {

    //numero del combo, y donde se muestra
    public int comboNum;
    public TextMesh num;

	void Start () {
        num.text = comboNum.ToString();
	
	}

	/// <summary>
	/// The combo popup removes itself once its sprite alpha has dropped below 0.2.
	/// </summary>
	void Update () 
    {
        if (this.GetComponent<SpriteRenderer>().color.a < 0.2f)
        {
            Destroy(this.gameObject);
        }
	}
}
