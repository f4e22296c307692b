using System.Collections.Generic;
using DataSet;
using MapScene;
using Xunit;

// MapDataCache.Instance and UserDataSet.Save are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Maps
{
	/// <summary>
	/// Explored field tiles on floor 1, rows 1 to rows and columns 1 to cols but the walls, linked
	/// both ways.
	/// </summary>
	public static List<MapData> Grid(int rows, int cols, params int[] walls)
	{
		var tiles = new List<MapData>();
		for (int r = 1; r <= rows; r++) {
			for (int c = 1; c <= cols; c++) {
				int id = 10000 + r * 100 + c;
				if (System.Array.IndexOf(walls, id) == -1) tiles.Add(new MapData { id = id, idfloor = 1, admin = 1 });
			}
		}
		int[] step = { -100, 1, 100, -1 };
		foreach (var t in tiles) {
			for (int w = 0; w < 4; w++) {
				if (tiles.Exists(n => n.id == t.id + step[w])) t.link[w] = t.id + step[w];
			}
		}
		return tiles;
	}

	public static MapDataCache Load(List<MapData> tiles)
	{
		MapDataCache.Instance.SetMapDataCache(tiles);
		return MapDataCache.Instance;
	}

	/// <summary>
	/// An enabled enemy of party "p" + id, standing on tile at.
	/// </summary>
	public static MapEnemyBaseDataSet Enemy(int id, int at, int mode, int play, params int[] maps)
	{
		if (at != -1) MapDataCache.Instance.GetMapData(at).enemys = id;
		return new MapEnemyBaseDataSet { id = id, mode = mode, play = play, maps = new List<int>(maps), enable = true, visible = true, enemy = "p" + id };
	}

	public static int[] Ids(List<MapData> l)
	{
		return l.ConvertAll(m => m == null ? -1 : m.id).ToArray();
	}
}
