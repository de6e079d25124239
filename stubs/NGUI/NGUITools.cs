// Stand-in for NGUI: the helpers the code calls (NGUIText.ParseColor, NGUIMath.ConvertToTexCoords, NGUITools.ApplyPMA) and RealTime.
using UnityEngine;

public static class NGUIText
{
	// RrGgBb hex at offset; a character that is not a hex digit counts as F.
	public static Color ParseColor(string text, int offset = 0)
	{
		return new Color(Byte(text, offset) / 255f, Byte(text, offset + 2) / 255f, Byte(text, offset + 4) / 255f);
	}

	static int Byte(string s, int i) { return Digit(s[i]) << 4 | Digit(s[i + 1]); }

	static int Digit(char c)
	{
		int v = "0123456789abcdef".IndexOf(char.ToLowerInvariant(c));
		return v < 0 ? 0xF : v;
	}
}

public static class NGUIMath
{
	// Pixels (origin top-left) to texture coordinates (origin bottom-left).
	public static Rect ConvertToTexCoords(Rect rect, int width, int height)
	{
		if (width == 0 || height == 0)
			return rect;
		return new Rect(rect.x / width, 1f - (rect.y + rect.height) / height, rect.width / width, rect.height / height);
	}
}

public static class NGUITools
{
	public static Color ApplyPMA(Color c)
	{
		if (c.a != 1f)
		{
			c.r *= c.a;
			c.g *= c.a;
			c.b *= c.a;
		}
		return c;
	}
}

// Frame time that ignores Time.timeScale.
public static class RealTime
{
	public static float time { get { return Time.unscaledTime; } }
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
