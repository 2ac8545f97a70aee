using System;
using System.Globalization;

/// <summary>
/// A number as value × 1000^scale. From scale 1 up, the value stays from 1 to below 1000.
/// </summary>
public struct unlimited
{
    private static readonly string[] UNITS = { "", "K", "M", "B", "T" };

    public float value;
    public int scale;

    public unlimited (float value) : this(value, 0)
    {
    }

    public unlimited (float value, int scale)
    {
        this.value = value;
        this.scale = scale;

        while (this.value >= 1000)
        {
            this.value *= .001f;
            this.scale++;
        }
        while (this.value < 1 && this.scale > 0)
        {
            this.value *= 1000;
            this.scale--;
        }
    }

    private float At (int s)
    {
        return value * MathF.Pow(1000, scale - s);
    }

    public static unlimited operator + (unlimited a, unlimited b)
    {
        int s = Math.Max(a.scale, b.scale);
        return new unlimited(a.At(s) + b.At(s), s);
    }

    public static unlimited operator - (unlimited a, unlimited b)
    {
        int s = Math.Max(a.scale, b.scale);
        return new unlimited(a.At(s) - b.At(s), s);
    }

    public static unlimited operator * (unlimited a, float f)
    {
        return new unlimited(a.value * f, a.scale);
    }

    public static bool operator >= (unlimited a, unlimited b)
    {
        return (a - b).value >= 0;
    }

    public static bool operator <= (unlimited a, unlimited b)
    {
        return b >= a;
    }

    // Two decimals at most, then "", K, M, B, T, then aa, ab, ...
    public override string ToString ()
    {
        int n = scale - UNITS.Length;
        string unit = n < 0 ? UNITS[scale] : string.Concat((char) ('a' + n / 26), (char) ('a' + n % 26));
        return value.ToString("0.##", CultureInfo.InvariantCulture) + unit;
    }
}
