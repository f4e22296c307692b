using System.Collections.Generic;

namespace DataSet
{
	/// <summary>
	/// An enemy placed on the map.
	/// </summary>
	public class MapEnemyBaseDataSet
	{
		public int id;
		public int structure;
		/// <summary>
		/// 0 stays, 1 patrols maps in order, 2 chases or wanders, 3 random encounter.
		/// </summary>
		public int mode;
		/// <summary>
		/// The chase range, or the weight of a random encounter.
		/// </summary>
		public int play;
		/// <summary>
		/// The patrol route, or the tiles the enemy keeps to.
		/// </summary>
		public List<int> maps;
		public bool enable;
		public bool visible;
		/// <summary>
		/// The id of its party.
		/// </summary>
		public string enemy;
	}
}
