using System;
using UnityEngine;

/// <summary>
/// A colour as hue, saturation and brightness (all 0 to 1) plus alpha, used to dim or restore
/// widget colours without changing their hue.
/// </summary>
public struct HSBColor
{
    public float h;
    public float s;
    public float b;
    public float a;

    public static HSBColor FromColor(Color c)
    {
        float max = Math.Max(c.r, Math.Max(c.g, c.b));
        float min = Math.Min(c.r, Math.Min(c.g, c.b));
        float delta = max - min;

        float hue = 0f;
        if (delta > 0f)
        {
            if (max == c.r)
            {
                hue = (c.g - c.b) / delta;
            }
            else if (max == c.g)
            {
                hue = (c.b - c.r) / delta + 2f;
            }
            else
            {
                hue = (c.r - c.g) / delta + 4f;
            }
            hue /= 6f;
            if (hue < 0f)
            {
                hue += 1f;
            }
        }

        HSBColor result = new HSBColor();
        result.h = hue;
        result.s = max > 0f ? delta / max : 0f;
        result.b = max;
        result.a = c.a;
        return result;
    }

    /// <summary>
    /// A copy with the given brightness.
    /// </summary>
    public HSBColor B(float b)
    {
        HSBColor copy = this;
        copy.b = b;
        return copy;
    }

    public Color ToColor()
    {
        if (s <= 0f)
        {
            return new Color(b, b, b, a);
        }

        // The hue circle is cut into six sectors; f is the position inside the sector.
        float sector = (h - (float)Math.Floor(h)) * 6f;
        int i = (int)sector;
        float f = sector - i;
        float p = b * (1f - s);
        float q = b * (1f - s * f);
        float t = b * (1f - s * (1f - f));

        switch (i)
        {
            case 0:
                return new Color(b, t, p, a);
            case 1:
                return new Color(q, b, p, a);
            case 2:
                return new Color(p, b, t, a);
            case 3:
                return new Color(p, q, b, a);
            case 4:
                return new Color(t, p, b, a);
            default:
                return new Color(b, p, q, a);
        }
    }
}
