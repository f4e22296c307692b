/*
 * One enemy party, whose index and stage become a battle's index and field.
 */
namespace DataSet
{
	public class EnemyPartyDataSet
	{
		public string id;
		public int index;
		public string stage;
	}
}
