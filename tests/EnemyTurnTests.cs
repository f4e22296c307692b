/*
 * Runs enemy turns on small grids and checks each enemy's dest (printed as -1 when it stays), the
 * enemys marks the cache moves between tiles, and the patrol counters in the save. Each Load
 * replaces the shared cache's tiles, and Enemy marks its tile on whatever is loaded, so Load comes
 * before Enemy in every test. Successive calls on one cache continue from the marks the last turn
 * left.
 */
using System.Collections.Generic;
using DataSet;
using Xunit;
using static Maps;

public class EnemyTurnTests
{
	static int[] Dests(List<MapScene.MapDataCachesEnemyData> turn)
	{
		return turn.ConvertAll(e => e.dest == null ? -1 : e.dest.id).ToArray();
	}

	[Fact]
	public void TurnMovesThePatrolAndKeepsTheResult()
	{
		var cache = Load(Grid(1, 4));
		var el = new List<MapEnemyBaseDataSet> { Enemy(1, 10101, 1, 1, 10101, 10102), Enemy(2, 10104, 0, 1) };
		el[1].structure = 5;
		UserDataSet.Save.mapData.enemyMove = new List<int> { 0, 0 };
		// Taken before the turn; afterwards it still shows dest null, from 10101 and enemy 2's
		// structure 5.
		var before = cache.GetEnemyMapBaseDataSet(el);
		cache.SetInnerEnemyMapBaseDataSetMove(el, 10103);
		Assert.Equal(new[] { 10102, -1 }, Dests(cache.enemyDataList));
		Assert.Equal(10101, cache.enemyDataList[0].from.id);
		Assert.Equal(1, cache.GetMapData(10102).enemys);
		Assert.Equal(-1, cache.GetMapData(10101).enemys);
		Assert.Equal(new[] { 1, 2 }, before.ConvertAll(e => e.id).ToArray());
		Assert.Equal(10101, before[0].from.id);
		Assert.Equal(5, before[1].structure);
		Assert.Null(before[0].dest);
	}

	[Fact]
	public void StillEnemiesStayAndADisabledOneLeavesItsTile()
	{
		var cache = Load(Grid(1, 5));
		var el = new List<MapEnemyBaseDataSet> { Enemy(1, 10101, 0, 1), Enemy(2, 10103, 1, 1, 10103, 10104), Enemy(3, 10105, 0, 1) };
		el[2].enable = false;
		UserDataSet.Save.mapData.enemyMove = new List<int> { 0, 0, 0 };
		// With a third argument of 2 the patrol stays too and its counter stays 0. The disabled
		// enemy is left out of the turn and its mark is cleared.
		var turn = cache.SetEnemyMapBaseDataSetMove(el, 10102, 2);
		Assert.Equal(new[] { 1, 2 }, turn.ConvertAll(e => e.id).ToArray());
		Assert.Equal(new[] { -1, -1 }, Dests(turn));
		Assert.Equal(-1, cache.GetMapData(10105).enemys);
		Assert.Equal(0, UserDataSet.Save.mapData.enemyMove[1]);
	}

	[Fact]
	public void PatrolStepsAlongMapsRetriesABlockedStepAndWraps()
	{
		var cache = Load(Grid(1, 4));
		var el = new List<MapEnemyBaseDataSet> { Enemy(1, 10102, 1, 1, 10102, 10103, 10104) };
		var save = UserDataSet.Save.mapData;
		save.enemyMove = new List<int> { 0 };
		// The player on 10103 blocks the step, so the counter stays 0 and the step is tried again.
		// Later calls move the counter from 0 to 1 to 2, then wrap it to 0 back on 10102.
		Assert.Equal(new[] { -1 }, Dests(cache.SetEnemyMapBaseDataSetMove(el, 10103)));
		Assert.Equal(0, save.enemyMove[0]);
		Assert.Equal(new[] { 10103 }, Dests(cache.SetEnemyMapBaseDataSetMove(el, 10101)));
		Assert.Equal(new[] { 10104 }, Dests(cache.SetEnemyMapBaseDataSetMove(el, 10101)));
		Assert.Equal(new[] { 10102 }, Dests(cache.SetEnemyMapBaseDataSetMove(el, 10101)));
		Assert.Equal(0, save.enemyMove[0]);
	}

	[Fact]
	public void ChaserFollowsThePathWithinPlayAndInsideMaps()
	{
		// The centre tile has four neighbours; the path to 10101 goes up through 10102.
		var cache = Load(Grid(3, 3));
		var chaser = Enemy(1, 10202, 2, 3, 10202);
		Assert.Equal(new[] { 10102 }, Dests(cache.SetEnemyMapBaseDataSetMove(new() { chaser }, 10101)));

		cache = Load(Grid(3, 3));
		chaser = Enemy(1, 10202, 2, 3, 10202, 10201);
		// With 10201 also in maps, the chaser goes left instead of up.
		Assert.Equal(new[] { 10201 }, Dests(cache.SetEnemyMapBaseDataSetMove(new() { chaser }, 10101)));

		// Out of range, at the end of a row, the one neighbour is taken.
		cache = Load(Grid(1, 5));
		chaser = Enemy(1, 10105, 2, 1, 10105);
		Assert.Equal(new[] { 10104 }, Dests(cache.SetEnemyMapBaseDataSetMove(new() { chaser }, 10101)));
	}

	[Fact]
	public void NoEnemyStepsOntoThePlayerOrAnotherEnemy()
	{
		var cache = Load(Grid(1, 3));
		var el = new List<MapEnemyBaseDataSet> { Enemy(1, 10101, 2, 3, 10101), Enemy(2, 10103, 1, 1, 10103, 10102) };
		UserDataSet.Save.mapData.enemyMove = new List<int> { 0, 0 };
		// Both would step onto the player at 10102, so neither moves.
		Assert.Equal(new[] { -1, -1 }, Dests(cache.SetEnemyMapBaseDataSetMove(el, 10102)));

		cache = Load(Grid(1, 4));
		el = new List<MapEnemyBaseDataSet> { Enemy(1, 10101, 2, 3, 10101), Enemy(2, 10103, 1, 1, 10103, 10102) };
		// Enemy 1 moves first and takes 10102, so enemy 2, whose route leads there, stays.
		Assert.Equal(new[] { 10102, -1 }, Dests(cache.SetEnemyMapBaseDataSetMove(el, 10104)));
		Assert.Equal(1, cache.GetMapData(10102).enemys);
	}
}
