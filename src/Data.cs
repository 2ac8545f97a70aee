using UnityEngine;

public static class Data
{
    public static bool HasKey (string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static int LoadInt (string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SaveInt (string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static float LoadFloat (string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    public static void SaveFloat (string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static unlimited LoadUnlimited (string key)
    {
        return new unlimited(LoadFloat(key + "_value", 0), LoadInt(key + "_scale", 0));
    }

    public static void SaveUnlimited (string key, unlimited amount)
    {
        SaveFloat(key + "_value", amount.value);
        SaveInt(key + "_scale", amount.scale);
    }
}
