/*
 * Checks that PlayerSaves reads back each value type it writes, and checks its rules for numbers
 * never saved, for bool text and for vector keys that share names. The constructor clears
 * PlayerPrefs before each test, so no test sees keys that another test wrote.
 */
using System;
using UnityEngine;
using Xunit;

// PlayerPrefs and the scene are static: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerSavesTests {
    /// <summary>
    /// xUnit makes a new instance for each test, so this clear runs before every fact.
    /// </summary>
    public PlayerSavesTests() => PlayerPrefs.DeleteAll();

    [Fact]
    public void EachTypeIsSavedAndReadBack() {
        PlayerSaves.SetInt("i", -7);
        // 5000000000 is more than int.MaxValue (2147483647), so this value checks that longs keep
        // their full range.
        PlayerSaves.SetLong("l", 5000000000L);
        PlayerSaves.SetFloat("f", 1.5f);
        PlayerSaves.SetString("s", "gold");
        PlayerSaves.SetVector2("v2", new Vector2(1, 2));
        PlayerSaves.SetVector3("v3", new Vector3(3, 4, 5));
        PlayerSaves.SetBool("b", true);

        Assert.Equal(-7, PlayerSaves.GetInt("i"));
        Assert.Equal(5000000000L, PlayerSaves.GetLong("l"));
        Assert.Equal(1.5f, PlayerSaves.GetFloat("f"));
        Assert.Equal("gold", PlayerSaves.GetString("s"));
        Vector2 v2 = PlayerSaves.GetVector2("v2");
        Assert.Equal((1f, 2f), (v2.x, v2.y));
        Vector3 v3 = PlayerSaves.GetVector3("v3");
        Assert.Equal((3f, 4f, 5f), (v3.x, v3.y, v3.z));
        Assert.True(PlayerSaves.GetBool("b"));
    }

    [Fact]
    public void NumbersNeverSavedThrow() {
        // PlayerPrefs.GetInt gives 0 for a missing key, but these getters are expected to throw
        // FormatException.
        Assert.Throws<FormatException>(() => PlayerSaves.GetInt("none"));
        Assert.Throws<FormatException>(() => PlayerSaves.GetLong("none"));
        Assert.Throws<FormatException>(() => PlayerSaves.GetFloat("none"));
    }

    [Fact]
    public void BoolIsTrueOnlyForTrueText() {
        // The text "true" written with SetString is expected to read back as false, and a key
        // never saved also reads false.
        PlayerSaves.SetString("b", "true");
        Assert.False(PlayerSaves.GetBool("b"));
        Assert.False(PlayerSaves.GetBool("never saved"));
    }

    [Fact]
    public void Vector2AndVector3ShareTheirXAndYKeys() {
        // After the Vector2 write, z still reads 3 while x and y read 4 and 5, which shows that
        // both types store x and y under the same keys.
        PlayerSaves.SetVector3("p", new Vector3(1, 2, 3));
        PlayerSaves.SetVector2("p", new Vector2(4, 5));
        Vector3 v = PlayerSaves.GetVector3("p");
        Assert.Equal((4f, 5f, 3f), (v.x, v.y, v.z));
    }
}
