namespace DataSet
{
	/// <summary>
	/// The save, filled by whoever loads it.
	/// </summary>
	public class UserDataSet
	{
		public static UserDataSet Save = new UserDataSet();

		public UserMapDataSet mapData = new UserMapDataSet();
	}
}
