// Plain stand-in for the Unity engine, so that the game's scripts build and run without Unity.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute
	{
	}
}
