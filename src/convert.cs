/*
 * On click, converts every coin into money at the displayed rate, then saves the new money and
 * zeroes the coins both in PlayerPrefs and on screen.
 */
using UnityEngine;

public class convert : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick() {
        UILabel money = GameObject.Find("money").GetComponent<UILabel>();
        UILabel coins = GameObject.Find("coins").GetComponent<UILabel>();
        UILabel value = GameObject.Find("value").GetComponent<UILabel>();
        // The rate label may carry a "$", which is stripped: money 100, coins 4 and value "$25"
        // give 100 + 4 * 25 = 200.
        money.text = (long.Parse(money.text) + long.Parse(coins.text) * long.Parse(value.text.Replace("$",string.Empty))).ToString();
        PlayerPrefs.SetString("money", money.text);
        PlayerPrefs.SetString("coins", "0");
        coins.text = "0";
    }
}
