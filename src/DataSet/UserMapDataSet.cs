using System.Collections.Generic;

namespace DataSet
{
	/// <summary>
	/// The map part of the save.
	/// </summary>
	public class UserMapDataSet
	{
		/// <summary>
		/// The id of the tile the player stands on.
		/// </summary>
		public int StayPlyerIndex;
		/// <summary>
		/// Each patrolling enemy's place in its route, by its position in the enemy list.
		/// </summary>
		public List<int> enemyMove = new List<int>();
	}
}
