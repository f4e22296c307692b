// Plain stand-in for the Unity engine, so that the game's scripts build and run without Unity.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random _random = new System.Random();

		/// <summary>
		/// From min up to but not including max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return _random.Next(min, max);
		}
	}
}
