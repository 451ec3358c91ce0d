using UnityEngine;

/// <summary>
/// Flags kept in the device's storage, as 1 and 0.
/// </summary>
public static class LocalSave
{
    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
