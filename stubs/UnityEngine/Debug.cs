// Plain stand-in for the Unity engine, so that the game's scripts build and run without Unity.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}
}
