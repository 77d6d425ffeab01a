/*
 * Reads and writes saved values through PlayerPrefs under the constant keys below; a key that was
 * never set reads as 0 or as an empty string.
 */
using UnityEngine;

/// <summary>
/// Saved game values, kept in PlayerPrefs under the keys below.
/// </summary>
public static class GameConfiguration
{
    /// <summary>
    /// These strings are the storage keys; a value saved under a key is only found again under the
    /// same string.
    /// </summary>
    public const string gameCashKey = "GameCash";
    public const string grenadeAmo = "GrenadeAmo";
    public const string selectedWeapon = "SelectedWeapon";
    public const string selectedSecondaryWeapon = "SelectedSecondaryWeapon";
    public const string selectedLastWeaponTypeKey = "SelectedLastWeaponType";
    public const string selectedLastPrimaryWeaponKey = "SelectedLastPrimaryWeapon";
    public const string selectedLastSecondaryWeaponKey = "SelectedLastSecondaryWeapon";
    public const string zombiesModeKey = "ZombiesMode";

    public static int GetIntegerGameKeyValue(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static void SetIntegerGameKeyValue(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetStringGameKeyValue(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void SetStringGameKeyValue(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// Adds amount to the stored integer; a negative amount takes it off.
    /// </summary>
    public static void SetVariableIntegerGameKeyValue(string key, int amount)
    {
        // Reads, adds and writes back, so a cash of 1500 with an amount of -500 becomes 1000;
        // nothing keeps the total from going below zero.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + amount);
    }

    public static void SetGameObjectStatus(GameObject go, bool value)
    {
        go.SetActive(value);
    }
}
