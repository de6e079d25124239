// Stand-in for the GIF decoder: decode2Texture2D hands the bytes to Texture2D.LoadImage (StbImageSharp), which keeps the first frame.
using UnityEngine;

public class GifDecoder
{
	public Texture2D decode2Texture2D(byte[] gifBytes)
	{
		Texture2D tex = new Texture2D(2, 2);
		tex.LoadImage(gifBytes);
		return tex;
	}
}
