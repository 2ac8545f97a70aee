using System.Globalization;
using UnityEngine;

public static class Utility
{
    /// <summary>
    /// "rrggbb" to an opaque colour.
    /// </summary>
    public static Color HexToColor (string hex)
    {
        int rgb = int.Parse(hex, NumberStyles.HexNumber);
        return new Color((rgb >> 16 & 255) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f);
    }
}
