// Plain stand-in for the Unity engine, so that the game's scripts build and run without Unity.
using Unity.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Holds its pixels as Color32, row after row, whatever the format.
	/// </summary>
	public class Texture2D : Texture
	{
		Color32[] _pixels;

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			_pixels = new Color32[width * height];
		}

		/// <summary>
		/// The array is the texture's own, so writes land in the texture. T must be Color32.
		/// </summary>
		public NativeArray<T> GetPixelData<T>(int mipLevel) where T : struct
		{
			return new NativeArray<T>((T[])(object)_pixels);
		}

		/// <summary>
		/// There is no graphics card here to upload the pixels to.
		/// </summary>
		public void Apply()
		{
		}
	}
}
