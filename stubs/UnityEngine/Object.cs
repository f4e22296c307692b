// Plain stand-in for the Unity engine, so that the game's scripts build and run without Unity.
namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// There is no scene here to take the object out of.
		/// </summary>
		public static void Destroy(Object obj)
		{
		}
	}
}
