/*
 * Upgrade button for two extras chosen by object name, "ads" and "offlineMining". Start fills the
 * current level, next level and gold price labels from the saved level index. OnClick checks saved
 * gold against the price label, deducts it and advances the level and its effect, then reloads the
 * scene so Start redraws the labels.
 */
using UnityEngine;

public class extrasButton : MonoBehaviour {
    UILabel actLvl;
    UILabel nextLvl;
    UILabel price;
    /// <summary>
    /// Indexed by the saved "adLvl"; index 2 is the last level.
    /// </summary>
    string[] adLvl = { "All ads on", "Remove Banner ads", "Remove fullscreen ads" };
    string[] offlineLvl = { "0%", "20%", "40%", "60%", "80%", "100%" };
    // Use this for initialization
    void Start() {
        actLvl = transform.FindChild("actLevel").gameObject.GetComponent<UILabel>();
        nextLvl = transform.FindChild("nextLevel").gameObject.GetComponent<UILabel>();
        price = transform.FindChild("price").gameObject.GetComponent<UILabel>();
        if (name == "ads")
        {
           int al= PlayerPrefs.GetInt("adLvl");
           // Below the last level the price is 100 * (level + 1), so level 0 costs 100 and level 1
           // costs 200. At the last level the price reads "---".
           if (al < (adLvl.Length - 1))
           {
               actLvl.text = "Actual level: " + adLvl[al];
               nextLvl.text = "Next level: " + adLvl[al + 1];
               price.text = (100 * (al + 1)).ToString();
           }
           else
           {
               price.text ="---";
               actLvl.text = string.Empty;
               nextLvl.text = "Max level reached";
           }
        }
        if (name == "offlineMining")
        {
            int ol = PlayerPrefs.GetInt("offlineLvl");
            if (ol < (offlineLvl.Length - 1))
            {
                actLvl.text = "Actual level: " + offlineLvl[ol];
                nextLvl.text = "Next level: " + offlineLvl[ol + 1];
                // For level 2 this shows "40%" and "60%" and a price of 90.
                price.text = (30 * (ol + 1)).ToString();
            }
            else
            {
                price.text = "---";
                actLvl.text = string.Empty;
                nextLvl.text = "Max level reached";
            }
        }
    }

    // Update is called once per frame
    void Update() {
    }

    void OnClick() {
        int gold = PlayerPrefs.GetInt("gold");
        int cost;
        // TryParse fails on "---", so a maxed item charges nothing and only the reload below runs.
        if (int.TryParse(price.text, out cost) && gold >= cost)
        {
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") - int.Parse(price.text));
            if (name == "ads")
            {
                int adL = PlayerPrefs.GetInt("adLvl");
                if (adL == 0)
                {
                    // The ad setup checks these "delBanners" and "delInter" flags before showing a
                    // banner or interstitial.
                    PlayerPrefs.SetInt("delBanners", 1);
                    AdMobAndroid.destroyBanner();
                    EtceteraAndroid.showToast("Sucessfully removed the banner ads!", false);
                    PlayerPrefs.SetInt("adLvl", 1);
                }
                else
                    if (adL == 1)
                    {
                        PlayerPrefs.SetInt("delInter", 1);
                        EtceteraAndroid.showToast("Sucessfully disabled all fullscreen ads", false);
                        PlayerPrefs.SetInt("adLvl", 2);
                    }
                    else
                    {
                        EtceteraAndroid.showToast("You already reached the maximum level", false);
                    }
            }
            if (name == "offlineMining")
            {
                // Start shows "---" at level 5, so a paid click reaches here only for levels 0 to
                // 4.
                if (PlayerPrefs.GetInt("offlineLvl") < offlineLvl.Length)
                {
                    // Adds 20 points per level, matching the labels: after the third purchase the
                    // speed is 60%.
                    PlayerPrefs.SetInt("offlineMining", PlayerPrefs.GetInt("offlineMining") + 20);
                    EtceteraAndroid.showToast("Offline mining speed is now at: " + PlayerPrefs.GetInt("offlineMining").ToString() + "%", false);
                    PlayerPrefs.SetInt("offlineLvl", PlayerPrefs.GetInt("offlineLvl") + 1);
                }
                else
                {
                    EtceteraAndroid.showToast("You already reached the maximum level", false);
                } 
            }
        }
        // Runs on every click, paid or not, so the labels always reflect the saved levels.
        Application.LoadLevel(Application.loadedLevel);
    }
}
