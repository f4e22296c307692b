/*
 * Checks MapDikstra's routes and what a chaser does when the route comes back empty.
 */
using Xunit;
using static Maps;

public class PathTests
{
	[Fact]
	public void PathIsTheShortestOnOneFloor()
	{
		var cache = Load(Grid(3, 3, 10202));
		// Goes around the centre wall: four steps, both ends included.
		Assert.Equal(new[] { 10101, 10102, 10103, 10203, 10303 }, Ids(cache.MapDikstra(10101, 10303, 1, 1)));
		Assert.Empty(cache.MapDikstra(10101, 10303, 1, 2));
		Assert.Empty(cache.MapDikstra(10101, 10101, 1, 1));
	}

	[Fact]
	public void UnreachedTargetGivesNoPathAndTheChaserMovesToANeighbour()
	{
		var tiles = Grid(1, 5);
		tiles.Add(new DataSet.MapData { id = 10301, idfloor = 1, admin = 1 });
		var cache = Load(tiles);
		// 10301 has no links, since it is added after Grid linked the row.
		Assert.Empty(cache.MapDikstra(10101, 10301, 1, 1));
		var turn = cache.SetEnemyMapBaseDataSetMove(new() { Enemy(1, 10101, 2, 3, 10101) }, 10301);
		Assert.Equal(10102, turn[0].dest.id);

		cache = Load(Grid(1, 40));
		// A target 39 steps away also gives an empty route.
		Assert.Empty(cache.MapDikstra(10101, 10140, 1, 1));
		turn = cache.SetEnemyMapBaseDataSetMove(new() { Enemy(1, 10101, 2, 3, 10101) }, 10140);
		Assert.Equal(10102, turn[0].dest.id);
	}
}
