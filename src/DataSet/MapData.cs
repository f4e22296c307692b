namespace DataSet
{
	/// <summary>
	/// One tile. id is floor * 10000 + row * 100 + column.
	/// </summary>
	public class MapData
	{
		public int id;
		public int idfloor;
		/// <summary>
		/// 1 is a field with random encounters, 2 the start town.
		/// </summary>
		public int admin;
		/// <summary>
		/// -1 while the tile is not yet explored.
		/// </summary>
		public int dominion;
		/// <summary>
		/// The id of the enemy standing here, -1 for none.
		/// </summary>
		public int enemys = -1;
		/// <summary>
		/// Tile ids, -1 where there is none: 0 up, 1 right, 2 down, 3 left, then 4 and 5.
		/// </summary>
		public int[] link = { -1, -1, -1, -1, -1, -1 };
	}
}
