using UnityEngine;

namespace MapScene
{
	public class AutoMapPrefabObject : ScriptableObject
	{
		/// <summary>
		/// The map colour of each admin value.
		/// </summary>
		public Color32[] colors;
	}
}
