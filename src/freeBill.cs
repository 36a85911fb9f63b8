/*
 * Spends one gold to refill "energy" to "maxenergy", reset the saved "time" stamp, fill the
 * "battime" bar and move the "bill" object to (10, -10, 0), then marks the bill as paid. With no
 * gold it shows a toast and loads scene index 5.
 */
using UnityEngine;

public class freeBill : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        if (PlayerPrefs.GetInt("gold") >= 1)
        {
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") - 1);
            PlayerPrefs.SetFloat("energy", PlayerPrefs.GetFloat("maxenergy"));
            PlayerPrefs.SetString("time", System.DateTime.Now.ToString());
            UIProgressBar pgBar = GameObject.Find("battime").GetComponent<UIProgressBar>();
            pgBar.value = 1f;
            GameObject.Find("bill").transform.position = new Vector3(10, -10, 0);
            PlayerPrefs.SetInt("billpayed", 1);
            PlayerPrefs.SetInt("paybill", 0);
        }
        else
        {
            EtceteraAndroid.showToast("You don't have enough gold!", false);
            Application.LoadLevel(5);
        }
    }

}
