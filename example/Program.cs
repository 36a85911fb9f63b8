// The start: does the engine's part for level 0. It builds the level's objects, loads it, clicks
// the objects named on the command line, saves the preferences and prints the screen.
using System;
using UnityEngine;

public static class Program {
    public static void Main(string[] args) {
        // This must be set before LoadLevel, which calls levelBuilder between clearing the scene
        // and sending Start; without it, level 0 would load with no objects.
        Application.levelBuilder = BuildLevel;
        Application.LoadLevel(0);
        // Clicks run in command-line order, so each click sees the preferences and labels that
        // earlier clicks left.
        foreach (string name in args)
            Click(name);
        // This writes the whole store to playerprefs.txt, so the next run starts from the values
        // the clicks changed.
        PlayerPrefs.Save();
        foreach (UILabel label in GameObject.FindObjectsOfType<UILabel>()) {
            Transform parent = label.transform.parent;
            // A label with a parent prints as parent/label, for example "ads/price: 100". A label
            // with no parent prints its name alone.
            Console.WriteLine((parent == null ? "" : parent.name + "/") + label.name + ": " + label.text);
        }
        // If no battime object exists, ?. yields null, and concatenation prints null as empty
        // text.
        Console.WriteLine("battime: " + GameObject.Find("battime")?.GetComponent<UIProgressBar>().value);
        Vector3? bill = GameObject.Find("bill")?.transform.position;
        Console.WriteLine("bill: " + (bill == null ? "" : bill.Value.x + ", " + bill.Value.y + ", " + bill.Value.z));
        Console.WriteLine("level: " + Application.loadedLevel);
    }

    /// <summary>
    /// A name that no object has prints a line and does not throw. Otherwise OnClick goes to each
    /// component of the first object with that name.
    /// </summary>
    public static void Click(string name) {
        GameObject target = GameObject.Find(name);
        if (target == null)
            Console.WriteLine("no object " + name);
        else
            target.SendMessage("OnClick");
    }

    public static void BuildLevel(int level) {
        // Only level 0 gets objects, so loading any other level, such as 5, leaves the scene
        // empty.
        if (level != 0)
            return;
        Label("money", PlayerPrefs.GetString("money"));
        Label("coins", PlayerPrefs.GetString("coins"));
        // GetInt gives 0 for a missing value or one that is not a number, so the label then shows
        // "$0".
        Label("value", "$" + PlayerPrefs.GetInt("value"));
        new GameObject("convert").AddComponent<convert>();
        foreach (string asset in new[] { "server", "botnet", "manipulate" })
            Label("price", "").transform.parent = new GameObject(asset).AddComponent<assetItem>().transform;
        foreach (string extra in new[] { "ads", "offlineMining" }) {
            Transform button = new GameObject(extra).AddComponent<extrasButton>().transform;
            foreach (string child in new[] { "actLevel", "nextLevel", "price" })
                Label(child, "").transform.parent = button;
        }
        new GameObject("bill").AddComponent<freeBill>();
        new GameObject("battime").AddComponent<UIProgressBar>();
        new GameObject("leaderboard").AddComponent<leaderboard>();
        new GameObject("adTest").AddComponent<adTest>();
    }

    /// <summary>
    /// The label is created at the top level of the scene; callers set its parent afterwards when
    /// they need one.
    /// </summary>
    static UILabel Label(string name, string text) {
        UILabel label = new GameObject(name).AddComponent<UILabel>();
        label.text = text;
        return label;
    }
}
