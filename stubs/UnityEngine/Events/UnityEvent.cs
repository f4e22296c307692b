// Plain stand-in for the Unity engine, so that the game's scripts build and run without Unity.
namespace UnityEngine.Events
{
	/// <summary>
	/// Empty: the scripts only name this namespace.
	/// </summary>
	public class UnityEvent
	{
	}
}
