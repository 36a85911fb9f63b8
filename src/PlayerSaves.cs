/*
 * Static helpers save ints, longs, floats, strings, bools and 2D or 3D vectors in PlayerPrefs,
 * each stored as text. A setter turns the value into a string with ToString, passes both key and
 * text through Encrypt, and writes them with PlayerPrefs.SetString. The matching getter builds the
 * same key, reads the text, runs Decrypt and parses it back. Vectors take one entry per component.
 * Encrypt and Decrypt return their argument unchanged, so entries hold the plain key and text.
 */
using UnityEngine;

public class PlayerSaves : MonoBehaviour {
    public static void SetInt(string key, int value) {
        PlayerPrefs.SetString(Encrypt(key), Encrypt(value.ToString()));
    }

    public static int GetInt(string key) {
        // A key that was never saved reads as an empty string, which int.Parse rejects with a
        // FormatException; the other numeric getters parse the same way.
        return int.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key))));
    }

    public static void SetLong(string key, long value) {
        PlayerPrefs.SetString(Encrypt(key), Encrypt(value.ToString()));
    }

    public static long GetLong(string key) {
        return long.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key))));
    }

    public static void SetFloat(string key, float value) {
        PlayerPrefs.SetString(Encrypt(key), Encrypt(value.ToString()));
    }

    public static float GetFloat(string key) {
        return float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key))));
    }

    public static void SetString(string key, string value) {
        PlayerPrefs.SetString(Encrypt(key), Encrypt(value.ToString()));
    }

    public static string GetString(string key) {
        return Decrypt(PlayerPrefs.GetString(Encrypt(key)));
    }

    public static void SetVector2(string key, Vector2 value) {
        // Components go under suffixed keys: "pos" becomes "pos-x" and "pos-y". SetVector3 uses
        // the same suffixes, so GetVector2 on a key saved as a Vector3 returns its x and y.
        PlayerPrefs.SetString(Encrypt(key + "-x"), Encrypt(value.x.ToString()));
        PlayerPrefs.SetString(Encrypt(key + "-y"), Encrypt(value.y.ToString()));
    }

    public static Vector2 GetVector2(string key) {
        return new Vector2(
            float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key + "-x")))),
            float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key + "-y")))));
    }
    public static void SetVector3(string key, Vector3 value)
    {
        PlayerPrefs.SetString(Encrypt(key + "-x"), Encrypt(value.x.ToString()));
        PlayerPrefs.SetString(Encrypt(key + "-y"), Encrypt(value.y.ToString()));
        PlayerPrefs.SetString(Encrypt(key + "-z"), Encrypt(value.z.ToString()));
    }

    public static Vector3 GetVector3(string key)
    {
        return new Vector3(
            float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key + "-x")))),
            float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key + "-y")))),
            float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key + "-z")))));
    }
    public static void SetBool(string key, bool value) {
        PlayerPrefs.SetString(Encrypt(key), Encrypt(value.ToString()));
    }

    public static bool GetBool(string key) {
        // bool.ToString gives "True" for true, so only that exact text reads as true; a missing
        // key or any other text gives false.
        return Decrypt(PlayerPrefs.GetString(Encrypt(key))) == "True";
    }

    /// <summary>
    /// Getters rely on Decrypt undoing this for the same input, because keys are looked up by their
    /// Encrypt result.
    /// </summary>
    private static string Encrypt(string clearText) {
        return clearText;
    }

    private static string Decrypt(string cipherText) {
        return cipherText;
    }
}
