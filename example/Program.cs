/*
 * Builds a three by five floor with one wall, an unexplored tile and a link to a second floor,
 * loads it into the shared MapDataCache, and prints lookups, a path and one enemy turn with its
 * battle checks. It then sets up AutoMap by reflection and prints the painted texture as text.
 * Order matters: the parties and save fields must be set before the turn, the cache must be loaded
 * before any query, and Start must run before drawing because it gives the RawImage its texture.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DataSet;
using MapScene;
using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part and the map scene's other scripts' part: builds a small map, feeds
// MapDataCache, runs one enemy turn, and creates AutoMap as Unity would.
//
// Floor 1, rows 1 to 3, columns 1 to 5 (T start town, # wall, ? unexplored, the rest field);
// tile 10305 leads through link 4 to tile 20305 on floor 2.
//   T . . . .
//   . . # . .
//   . . . . ?
var tiles = new List<MapData>();
for (int row = 1; row <= 3; row++) {
	for (int col = 1; col <= 5; col++) {
		// Leaves a gap at 10203, which the link loop then treats as a wall.
		if (row == 2 && col == 3) continue;
		tiles.Add(new MapData { id = 10000 + row * 100 + col, idfloor = 1, admin = 1 });
	}
}
tiles.Add(new MapData { id = 20305, idfloor = 2, admin = 1 });
tiles.Find(t => t.id == 10101).admin = 2;
tiles.Find(t => t.id == 10305).dominion = -1;
int[] step = { -100, 1, 100, -1 };
foreach (var t in tiles) {
	for (int r = 0; r < 4; r++) {
		// Links a neighbour only where it exists on the same floor, in step's order, so links 0 to
		// 3 are up, right, down and left; 10102 gets -1, 10103, 10202, 10101.
		if (tiles.Exists(n => n.id == t.id + step[r] && n.idfloor == t.idfloor)) t.link[r] = t.id + step[r];
	}
}
tiles.Find(t => t.id == 10305).link[4] = 20305;
tiles.Find(t => t.id == 20305).link[5] = 10305;

var enemies = new List<MapEnemyBaseDataSet> {
	new MapEnemyBaseDataSet { id = 1, mode = 1, play = 1, maps = new List<int> { 10104, 10103 }, enable = true, visible = true, enemy = "guard" },
	new MapEnemyBaseDataSet { id = 2, mode = 2, play = 5, maps = new List<int> { 10301 }, enable = true, visible = true, enemy = "wolf" },
	new MapEnemyBaseDataSet { id = 3, mode = 3, play = 10, enable = true, visible = true, enemy = "slime" },
};
LDEnemyPartyDataSet.Instance.Add(new EnemyPartyDataSet { id = "guard", index = 0, stage = "road" });
LDEnemyPartyDataSet.Instance.Add(new EnemyPartyDataSet { id = "wolf", index = 1, stage = "forest" });
LDEnemyPartyDataSet.Instance.Add(new EnemyPartyDataSet { id = "slime", index = 2, stage = "field" });
tiles.Find(t => t.id == 10104).enemys = 1;
tiles.Find(t => t.id == 10301).enemys = 2;
int player = 10102;
UserDataSet.Save.mapData.StayPlyerIndex = player;
UserDataSet.Save.mapData.enemyMove = new List<int> { 0, 0, 0 };

string Ids(IEnumerable<MapData> l)
{
	var ids = new List<string>();
	foreach (var m in l) ids.Add(m == null ? "-" : m.id.ToString());
	return string.Join(" ", ids);
}

var cache = MapDataCache.Instance;
cache.SetMapDataCache(tiles);
Console.WriteLine("start town: " + cache.GetStartTownId());
Console.WriteLine("player on: " + cache.GetStayMapData().id);
Console.WriteLine("around the player (up right down left): " + Ids(cache.GetMoveArrayMapDataRound(player)));
var lines = cache.GetMoveMapDataRoundLine(player);
// Straight lines stop after 10 tiles, as the tile tests show; here up is empty, right is 10103 to
// 10105, down is 10202 and 10302, and left is 10101.
for (int r = 0; r < 4; r++) Console.WriteLine("line " + r + " from the player: " + Ids(lines[r]));
Console.WriteLine("path from enemy 2 to the player: " + Ids(cache.MapDikstra(10301, player, 1, 1)));

// Enemy 1 stands on the first tile of its route, so it steps to 10103, beside the player, and the
// move-end check after it finds guard on stage road.
cache.SetInnerEnemyMapBaseDataSetMove(enemies, player);
foreach (var e in cache.enemyDataList) {
	Console.WriteLine("enemy " + e.id + " moved from " + e.from.id + " to " + (e.dest == null ? "nowhere" : e.dest.id.ToString()));
}
cache.AddInnerBattleEnemyMoveEnd(enemies, player);
foreach (var b in cache.battleDataList) Console.WriteLine("battle with the enemy next to the player: " + b.enemy + " on " + b.field);
// Cleared so the next print shows only what the random check adds.
cache.ClearInnerBattleEnemyMoveEnd();
// As in the battle tests, 100 on a field tile with a mode 3 enemy of weight above 0 gives a
// battle: here the slime.
cache.AddInnerBattleEnemyRandomEnd(enemies, player, 100);
foreach (var b in cache.battleDataList) Console.WriteLine("random encounter: " + b.enemy + " on " + b.field);

var autoMap = new AutoMap();
var content = new RectTransform();
var image = new RawImage();
// Indexed by admin value, so each printed digit is the tile's admin.
var prefab = new AutoMapPrefabObject { colors = new[] { new Color32(0, 0, 0, 255), new Color32(0, 160, 0, 255), new Color32(200, 0, 0, 255) } };
void SetField(string name, object value)
{
	typeof(AutoMap).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(autoMap, value);
}
SetField("_Content", content);
SetField("_baseImage", image);
SetField("_autoImage", prefab);
typeof(AutoMap).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(autoMap, null);
autoMap.SetMapBaseDraw(cache.GetMapData(), 1, player);
autoMap.SetMapPosition(player);

// One character a tile, by the colour at the middle of its box: the admin value, '.' for nothing.
var pixels = ((Texture2D)image.texture).GetPixelData<Color32>(0);
for (int row = 0; row <= 4; row++) {
	var text = "";
	for (int col = 0; col <= 6; col++) {
		// Boxes are 5 pixels and texture rows 500, so row r, column c reads pixel 5c + 2 + (5r +
		// 2) * 500, the box's middle; row 1, column 1 is 10101, the town, and prints 2.
		var c = pixels[col * 5 + 2 + (row * 5 + 2) * 500];
		text += c.a == 0 ? "." : Array.IndexOf(prefab.colors, c).ToString();
	}
	Console.WriteLine("auto map: " + text);
}
Console.WriteLine("content at: (" + content.anchoredPosition.x + ", " + content.anchoredPosition.y + ")");
