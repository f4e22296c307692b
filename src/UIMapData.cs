namespace MapScene
{
	/// <summary>
	/// The map screen's own data, which SetMapDataCache resets. It holds nothing yet.
	/// </summary>
	public class UIMapData
	{
		public void Reset()
		{
		}
	}
}
