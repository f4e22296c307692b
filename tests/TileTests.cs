/*
 * Checks the cache's tile lookups: the list it holds, lookups by id and by enemy, the explored
 * filter, the start town, the stay tile from the save, neighbours, links 4 and 5, and straight
 * lines with their direction.
 */
using System.Collections.Generic;
using DataSet;
using MapScene;
using Xunit;
using static Maps;

public class TileTests
{
	[Fact]
	public void CacheHoldsTheTilesItIsGiven()
	{
		Load(Grid(3, 3));
		var tiles = Grid(2, 2);
		tiles[1].dominion = -1;
		tiles[2].enemys = 7;
		var cache = Load(tiles);
		Assert.Same(cache, MapDataCache.CheckInstance());
		Assert.Equal(tiles, cache.GetMapData());
		Assert.Same(tiles[3], cache.GetMapData(10202));
		Assert.Null(cache.GetMapData(10303));
		// 10102 has dominion -1, so it is left out.
		Assert.Equal(new[] { 10101, 10201, 10202 }, Ids(cache.GetMapDataDominion()));
		Assert.Same(tiles[2], cache.GetMapDataEnemy(7));
		Assert.Null(cache.GetMapDataEnemy(-1));
		var extra = new MapData { id = 10301 };
		// Writing index 0 leaves indices 0 and 1 as they were; the new tile shows up at index 4.
		cache[0] = extra;
		Assert.Same(tiles[1], cache[1]);
		Assert.Same(tiles[0], cache[0]);
		Assert.Same(extra, cache[4]);
	}

	[Fact]
	public void StartTownIsTheFirstAdmin2TileAndStayTileComesFromTheSave()
	{
		var tiles = Grid(1, 3);
		var cache = Load(tiles);
		Assert.Equal(-1, cache.GetStartTownId());
		Assert.Null(cache.GetStartTownMapData());
		// These are set after loading and are still seen, since the cache holds these same
		// objects; the first admin 2 tile in list order wins.
		tiles[1].admin = 2;
		tiles[2].admin = 2;
		Assert.Equal(10102, cache.GetStartTownId());
		Assert.Same(tiles[1], cache.GetStartTownMapData());
		UserDataSet.Save.mapData.StayPlyerIndex = 10103;
		Assert.Same(tiles[2], cache.GetStayMapData());
	}

	[Fact]
	public void NeighboursAreFourWithNullAtAWallAndWHReadsLinks4And5()
	{
		var tiles = Grid(2, 3, 10202);
		tiles[0].link[5] = 10103;
		var cache = Load(tiles);
		// Up and down from 10102 have no tile, down being the wall 10202.
		Assert.Equal(new[] { -1, 10103, -1, 10101 }, Ids(cache.GetMoveArrayMapDataRound(10102)));
		Assert.Equal(new[] { -1, 10103, -1, 10101 }, Ids(cache.GetMoveMapDataRound(10102)));
		Assert.Equal(new[] { 10103 }, Ids(cache.GetMoveMapDataWH(10101)));
		tiles[0].link[4] = 10201;
		Assert.Equal(new[] { 10201, 10103 }, Ids(cache.GetMoveMapDataWH(10101)));
	}

	[Fact]
	public void StraightLinesRunToTheEndOfEachDirection()
	{
		var cache = Load(Grid(2, 12));
		// Runs right to the end of the row, then down, then left; up has nothing.
		Assert.Equal(new[] { 10103, 10104, 10105, 10106, 10107, 10108, 10109, 10110, 10111, 10112, 10202, 10101 }, Ids(cache.GetMoveMapDataXY(10102)));
		Assert.Equal(new[] { 10102 }, Ids(cache.GetMoveMapDataXY(10202, 0)));
		Assert.Equal(new[] { 10203, 10202, 10201 }, Ids(cache.GetMoveMapDataXY(10203, 3, true)));
		Assert.True(cache.IsMoveMapDataXY(10112, 10101));
		Assert.False(cache.IsMoveMapDataXY(10202, 10101));

		// Right from 10101 stops at 10111, ten tiles, though 10112 exists.
		var round = cache.GetMoveMapDataRoundLine(10101);
		Assert.Equal(new[] { 0, 10, 1, 0 }, round.ConvertAll(l => l.Count).ToArray());
		Assert.Equal(10111, round[1][9].id);

		// Gives the direction and the tiles to the target, with the start included when the third
		// argument is true, and -1 with no tiles when the target is off every line.
		var xyr = cache.GetMoveMapDataXYR(10203, 10201);
		Assert.Equal(3, xyr[0]);
		Assert.Equal(new[] { 10202, 10201 }, Ids((List<MapData>)xyr[1]));
		xyr = cache.GetMoveMapDataXYR(10203, 10103, true);
		Assert.Equal(0, xyr[0]);
		Assert.Equal(new[] { 10203, 10103 }, Ids((List<MapData>)xyr[1]));
		xyr = cache.GetMoveMapDataXYR(10203, 10101);
		Assert.Equal(-1, xyr[0]);
		Assert.Empty((List<MapData>)xyr[1]);
	}
}
