/*
 * Sets AutoMap's private fields and calls Start by reflection, as Unity would, then checks the
 * texture Start gives the RawImage. Tiles fill 5 pixel boxes in their admin colour, and empty
 * boxes beside drawn tiles get edge lines. Unexplored tiles and other floors are not painted, edge
 * lines never wrap across the border, and SetMapPosition places the content.
 */
using System.Collections.Generic;
using System.Reflection;
using DataSet;
using MapScene;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Maps;

public class AutoMapTests
{
	static readonly Color32 Clear = new Color32(0, 0, 0, 0);
	static readonly Color32 Edge = new Color32(255, 255, 255, 128);
	static readonly Color32 Town = new Color32(255, 0, 0, 255);
	static readonly Color32 Field = new Color32(0, 255, 0, 255);

	[Fact]
	public void FloorIsPaintedIntoTheTextureAndTheContentFollowsTheTile()
	{
		var map = new AutoMap();
		var image = new RawImage();
		var content = new RectTransform();
		foreach (var (name, value) in new (string, object)[] { ("_Content", content), ("_baseImage", image), ("_autoImage", new AutoMapPrefabObject { colors = new[] { Clear, Field, Town } }) }) {
			typeof(AutoMap).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(map, value);
		}
		typeof(AutoMap).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(map, null);
		var pixels = ((Texture2D)image.texture).GetPixelData<Color32>(0);
		Assert.Equal(500 * 500, pixels.Length);
		// Pixels run row after row, 500 to a row, so (x, y) is x + y * 500.
		Color32 At(int x, int y) => pixels[x + y * 500];
		for (int i = 0; i < pixels.Length; i++) Assert.Equal(Clear, pixels[i]);

		// 10101 at x 5 to 9, y 5 to 9; 10102 to its right; 10201 below it; 20101 on floor 2.
		var tiles = Grid(2, 2);
		tiles[0].admin = 2;
		tiles[3].dominion = -1;
		tiles.Add(new MapData { id = 20101, idfloor = 2, admin = 1 });
		map.SetMapBaseDraw(tiles, 1, 10101);
		Assert.Equal(Town, At(5, 5));
		Assert.Equal(Town, At(9, 9));
		Assert.Equal(Field, At(10, 5));
		Assert.Equal(Field, At(5, 10));
		Assert.Equal(Clear, At(10, 10));
		// The edge line runs along the side of the empty box next to a tile: row 4 above 10101,
		// column 4 left of it, column 15 right of 10102.
		Assert.Equal(Edge, At(5, 4));
		Assert.Equal(Edge, At(9, 4));
		Assert.Equal(Edge, At(4, 9));
		Assert.Equal(Edge, At(15, 5));
		Assert.Equal(Clear, At(15, 10));

		tiles[0].admin = 1;
		tiles[1].admin = 2;
		tiles[3].dominion = 0;
		// A second draw turns 10102 red but leaves 10101 red and 10202 clear, though their data
		// changed.
		map.SetMapBaseDraw(tiles, 1, 10102);
		Assert.Equal(Town, At(5, 5));
		Assert.Equal(Town, At(10, 5));
		Assert.Equal(Clear, At(10, 10));

		// Walls on the texture's border are not drawn, nor wrapped onto the next or last row.
		var corners = new List<MapData>();
		foreach (int id in new[] { 30000, 30599, 39999 }) corners.Add(new MapData { id = id, idfloor = 3, admin = 1 });
		map.SetMapBaseDraw(corners, 3, 30000);
		Assert.Equal(Field, At(0, 0));
		Assert.Equal(Field, At(499, 499));
		Assert.Equal(Edge, At(494, 25));
		// An edge line at x -1 or x 500 would land, by x + y * 500, on (499, 0) beside 30000 or on
		// (0, 26) beside 30599.
		Assert.Equal(Clear, At(499, 0));
		Assert.Equal(Clear, At(0, 26));

		map.SetMapPosition(10305);
		Assert.Equal((-82f, 52f), (content.anchoredPosition.x, content.anchoredPosition.y));
	}
}
