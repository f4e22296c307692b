// Plain stand-in for the Unity engine, so that the game's scripts build and run without Unity.
namespace UnityEngine
{
	public enum TextureFormat
	{
		RGBA32,
	}
}
