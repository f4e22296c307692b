// Plain stand-in for the Unity engine, so that the game's scripts build and run without Unity.
namespace UnityEngine
{
	public class GameObject : Object
	{
		/// <summary>
		/// There is no scene here to show or hide the object in.
		/// </summary>
		public void SetActive(bool value)
		{
		}
	}
}
