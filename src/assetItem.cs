/*
 * Shop item button whose price is saved under "price" plus the object's name. On click, if the
 * saved money covers the price, it applies an upgrade chosen by the object's name, deducts the
 * price, multiplies the price and counts the purchase.
 */
using UnityEngine;

public class assetItem : MonoBehaviour {
    UILabel price;
	// Use this for initialization
	void Start () {
        // The label text becomes the working price, and OnClick parses it on each click, so Start
        // must run first.
        price = transform.FindChild("price").gameObject.GetComponent<UILabel>();
        price.text = PlayerPrefs.GetString("price"+gameObject.name);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick(){
        // Money is saved as a string and parsed as a long, so a missing "money" key throws here.
        if (long.Parse(PlayerPrefs.GetString("money")) >= long.Parse(price.text))
        {
            if (name == "server")
            {
                PlayerPrefs.SetFloat("mining", PlayerPrefs.GetFloat("mining") * 0.5f);
                // The deduction reads the old price before the next line raises it; for example, a
                // price of 100 costs 100 and then becomes 500.
                PlayerPrefs.SetString("money", (long.Parse(PlayerPrefs.GetString("money")) - long.Parse(price.text)).ToString());
                price.text = (long.Parse(price.text) * 5).ToString();
                PlayerPrefs.SetString("price" + gameObject.name, price.text);
            }
            if (name == "botnet")
            {
                PlayerPrefs.SetFloat("mining", PlayerPrefs.GetFloat("mining") * 0.75f);
                PlayerPrefs.SetString("money", (long.Parse(PlayerPrefs.GetString("money")) - long.Parse(price.text)).ToString());
                price.text = (long.Parse(price.text) * 7).ToString();
                PlayerPrefs.SetString("price" + gameObject.name, price.text);
            }
            if (name == "manipulate")
            {
                PlayerPrefs.SetInt("value", PlayerPrefs.GetInt("value") * 3);
                PlayerPrefs.SetString("money", (long.Parse(PlayerPrefs.GetString("money")) - long.Parse(price.text)).ToString());
                price.text = (long.Parse(price.text) * 5).ToString();
                PlayerPrefs.SetString("price" + gameObject.name, price.text);
            }
            // Runs for any name once the money check passes; for a name other than the three
            // above, this counter is the only change.
            PlayerPrefs.SetInt("overall"+gameObject.name, PlayerPrefs.GetInt("overall" + gameObject.name) + 1);
        }
        else
        {
            EtceteraAndroid.showToast("You don't have enough money! Keep mining!", false);
        }
	}
}
