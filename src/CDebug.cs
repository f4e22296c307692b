using UnityEngine;

public static class CDebug
{
	/// <summary>
	/// Logs the formatted message behind its category.
	/// </summary>
	public static void Logx(CDEnum category, string format, params object[] args)
	{
		Debug.Log("[" + category + "] " + string.Format(format, args));
	}
}
