/*
 * Checks how battles are collected: from enemies beside the player after their turn, from the
 * player stepping onto an enemy, and from random encounters. The shared cache's battle list and
 * the party table are reset before each test. Parties p1 to p4 get index 10 times their number and
 * stage s plus their number, so each result traces back to one party.
 */
using System.Collections.Generic;
using DataSet;
using MapScene;
using Xunit;
using static Maps;

public class BattleTests
{
	static MapDataCache LoadWithParties(List<MapData> tiles)
	{
		var cache = Load(tiles);
		cache.ClearInnerBattleEnemyMoveEnd();
		LDEnemyPartyDataSet.Instance.Clear();
		for (int i = 1; i <= 4; i++) LDEnemyPartyDataSet.Instance.Add(new EnemyPartyDataSet { id = "p" + i, index = i * 10, stage = "s" + i });
		return cache;
	}

	static string[] Parties(List<MapDataCachesBattleData> battles)
	{
		return battles.ConvertAll(b => b.enemy).ToArray();
	}

	[Fact]
	public void EnemyNextToThePlayerStartsOneBattleAParty()
	{
		var cache = LoadWithParties(Grid(2, 3));
		// Around 10102, enemies 1 and 3 are beside it and share party p1 after the rename, enemy 2
		// is beside it with play 0, and enemy 4 is diagonal. Only one battle comes out, carrying
		// enemy 1's id.
		var el = new List<MapEnemyBaseDataSet> { Enemy(1, 10101, 0, 1), Enemy(2, 10103, 0, 0), Enemy(3, 10202, 0, 1), Enemy(4, 10201, 0, 1) };
		el[2].enemy = "p1";
		cache.AddInnerBattleEnemyMoveEnd(el, 10102);
		Assert.True(cache.IsInnerBattleEnemyMoveEnd);
		var b = Assert.Single(cache.battleDataList);
		Assert.Equal((1, "p1", 10, "s1", false, 1, 10102), (b.id, b.enemy, b.index, b.field, b.events, b.state, b.from.id));

		cache.ClearInnerBattleEnemyMoveEnd();
		Assert.False(cache.IsInnerBattleEnemyMoveEnd);
		// Stepping onto enemy 2's tile gives its battle with state 0, where the move-end battle
		// had 1.
		cache.PlayerInnerBattleEnemyMoveEnd(el, cache.GetMapData(10103));
		b = Assert.Single(cache.battleDataList);
		Assert.Equal((2, "p2", 20, "s2", 0, 10103), (b.id, b.enemy, b.index, b.field, b.state, b.from.id));
	}

	[Fact]
	public void RandomEncounterFiresAboveParWithWeightedPicksFirst()
	{
		var tiles = Grid(1, 2);
		tiles[1].admin = 2;
		var cache = LoadWithParties(tiles);
		var ret = new MapDataCachesBattleDataList();
		var el = new List<MapEnemyBaseDataSet> { Enemy(1, -1, 3, 0), Enemy(2, -1, 0, 0) };
		// A fourth argument of 99 gives nothing, and so does the town tile 10102. Then -1 on the
		// field tile gives p1 with state 1, and a second call adds nothing.
		cache.GetBattleEnemyRandom(ret, el, 10101, 99);
		cache.GetBattleEnemyRandom(ret, el, 10102, -1);
		Assert.Empty(ret);
		cache.GetBattleEnemyRandom(ret, el, 10101, -1);
		Assert.Equal(new[] { "p1" }, Parties(ret));
		Assert.Equal((1, 10101), (ret[0].state, ret[0].from.id));
		cache.GetBattleEnemyRandom(ret, el, 10101, -1);
		Assert.Single(ret);

		ret.Clear();
		// With weights 3 and 100 the test expects the heavier p3.
		el.Add(Enemy(3, -1, 3, 100));
		cache.GetBattleEnemyRandom(ret, el, 10101, -1);
		Assert.Equal(new[] { "p3" }, Parties(ret));
	}

	[Fact]
	public void SecondRandomEncounterFiresBelowParWeightedByPlay()
	{
		var tiles = Grid(1, 2);
		tiles[1].admin = 2;
		var cache = LoadWithParties(tiles);
		// Only a mode 2 enemy and a mode 3 enemy of weight 0 at first, so there is no battle even
		// at 100.
		var el = new List<MapEnemyBaseDataSet> { Enemy(1, -1, 3, 0), Enemy(2, -1, 2, 5) };
		cache.AddInnerBattleEnemyRandomEnd(el, 10101, 100);
		Assert.Empty(cache.battleDataList);
		el.Add(Enemy(3, -1, 3, 5));
		cache.AddInnerBattleEnemyRandomEnd(el, 10101, 0);
		cache.AddInnerBattleEnemyRandomEnd(el, 10102, 100);
		Assert.Empty(cache.battleDataList);
		cache.AddInnerBattleEnemyRandomEnd(el, 10101, 100);
		Assert.Equal(new[] { "p3" }, Parties(cache.battleDataList));
		Assert.Equal((1, 30, "s3", 10101), (cache.battleDataList[0].state, cache.battleDataList[0].index, cache.battleDataList[0].field, cache.battleDataList[0].from.id));
		cache.AddInnerBattleEnemyRandomEnd(el, 10101, 100);
		Assert.Single(cache.battleDataList);
	}
}
