/*
 * Declares an empty data class with no fields or members yet.
 */
namespace DataSet
{
	public class UnitData
	{
	}
}
