/*
 * Declares a utility class holding only an empty nested ParseData class.
 */
namespace MapScene
{
	public class MapDataUtility
	{
		public class ParseData
		{
		}
	}
}
