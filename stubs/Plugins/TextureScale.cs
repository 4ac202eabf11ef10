// Replacement of the TextureScale plug-in: resizes a texture in place, bilinear.
using UnityEngine;

public static class TextureScale
{
	/// <summary>
	/// Scales in one pass on the calling thread, whereas the common TextureScale script splits the
	/// rows among worker threads.
	/// </summary>
	public static void Bilinear(Texture2D texture, int newWidth, int newHeight)
	{
		Color[] source = texture.GetPixels();
		int width = texture.width, height = texture.height;
		Color[] result = new Color[newWidth * newHeight];
		for (int y = 0; y < newHeight; y++)
		{
			float fy = newHeight > 1 ? y * (height - 1f) / (newHeight - 1f) : 0f;
			int y0 = (int)fy, y1 = System.Math.Min(y0 + 1, height - 1);
			for (int x = 0; x < newWidth; x++)
			{
				float fx = newWidth > 1 ? x * (width - 1f) / (newWidth - 1f) : 0f;
				int x0 = (int)fx, x1 = System.Math.Min(x0 + 1, width - 1);
				Color top = Lerp(source[y1 * width + x0], source[y1 * width + x1], fx - x0);
				Color bottom = Lerp(source[y0 * width + x0], source[y0 * width + x1], fx - x0);
				result[y * newWidth + x] = Lerp(bottom, top, fy - y0);
			}
		}
		texture.Resize(newWidth, newHeight);
		texture.SetPixels(result);
		texture.Apply();
	}

	static Color Lerp(Color a, Color b, float t)
	{
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}
