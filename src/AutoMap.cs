/*
 * Paints one floor of tile data into a 500×500 texture shown by a RawImage, one 5×5 pixel square
 * per tile, and moves a content rect to line up with a tile. Start creates and clears the texture,
 * so SetMapBaseDraw needs Start to have run first. Each call to SetMapBaseDraw repaints the whole
 * image only when the floor changes, and otherwise repaints one tile over what is already there.
 * Drawing and positioning both read a tile's grid row and column from its id in the same way.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace MapScene
{
	public class AutoMap : MonoBehaviour
	{
		[SerializeField]
		RectTransform _Content;
		[SerializeField]
		GameObject _block;
		[SerializeField]
		RawImage _baseImage;
		[SerializeField]
		RenderTexture _rendImage;
		[SerializeField]
		AutoMapPrefabObject _autoImage;
		[SerializeField]
		Color32[] _rootColor;
		Texture2D _mapsImage;

		void Start()
		{
			// 500 pixels per side fit 100 tiles of 5 pixels, which matches the 0–99 row and column
			// held in a tile id. With no mipmaps, only level 0 needs writing.
			_mapsImage = new Texture2D(500, 500, TextureFormat.RGBA32, false);
			_mapsImage.name = "maps";
			// GetPixelData returns a view onto the texture's own CPU buffer, so writes go straight
			// into the texture and Apply then uploads them.
			var _imageBase = _mapsImage.GetPixelData<Color32>(0);
			for (int i = 0; i < _imageBase.Length; i++) _imageBase[i] = new Color32(0, 0, 0, 0);
			_mapsImage.Apply();
			_baseImage.texture = _mapsImage;
		}

		void Update()
		{

		}

		List<GameObject> _blockList = new List<GameObject>();

		/// <summary>
		/// Destroys every tracked block and empties the list, so SetMapBaseUpdate has no destroyed
		/// objects left to touch.
		/// </summary>
		public void ListDestroy()
		{
			for (int i = 0; i < _blockList.Count; i++) {
				GameObject.Destroy(_blockList[i]);
			}
			_blockList.Clear();
		}

		/// <summary>
		/// Starts at -99 so the first SetMapBaseDraw call always does a full repaint.
		/// </summary>
		int _nowfloor = -99;
		public void SetMapBaseDraw(List<DataSet.MapData> m, int fl, int on)
		{
			CDebug.Logx(CDEnum.MAP, "SetMapBaseDraw({0})= {1},{2}", m, fl, on);
			var _imageBase = _mapsImage.GetPixelData<Color32>(0);
			// A new floor wipes the texture and draws every shown tile of that floor. On the same
			// floor, earlier pixels are kept.
			if (_nowfloor != fl) {
				_nowfloor = fl;
				for (int i = 0; i < _imageBase.Length; i++) _imageBase[i] = new Color32(0, 0, 0, 0);
				for (int i = 0; i < m.Count; i++) {
					var d = m[i];
					if (d.idfloor == _nowfloor) {
						// A tile is shown only when admin is above 0 and dominion is 0 or more.
						// admin also indexes the colour table.
						if (d.admin > 0 && d.dominion > -1) {
							// Example: id 10305 gives 305, so row mx is 3 and column my is 5, and
							// the box starts at pixel (25,15). Columns map to x and rows to y.
							// Both are at most 99, so a box never starts past 495.
							int mx = d.id % 10000 / 100;
							int my = d.id % 10000 % 100;
							int dx = my * 5;
							int dy = mx * 5;
							DrawBox(_imageBase, _autoImage.colors[d.admin], dx, dy, 500, 5);
							// Each side whose link is -1 gets an edge line.
							for (int r = 0; r < 4; r++) {
								if (d.link[r] == -1) {
									DrawLine(_imageBase, dx, dy, r, 500, 5);
								}
							}
						}
					}
				}
			}
			// Repaints tile on over the current image, using the same show rules, even when the
			// floor did not change.
			for (int i = 0; i < m.Count; i++) {
				var d = m[i];
				if (d.id == on) {
					if (d.idfloor == _nowfloor) {
						if (d.admin > 0 && d.dominion > -1) {
							int mx = d.id % 10000 / 100;
							int my = d.id % 10000 % 100;
							int dx = my * 5;
							int dy = mx * 5;
							DrawBox(_imageBase, _autoImage.colors[d.admin], dx, dy, 500, 5);
							for (int r = 0; r < 4; r++) {
								if (d.link[r] == -1) {
									DrawLine(_imageBase, dx, dy, r, 500, 5);
								}
							}
						}
					}
				}
			}
			// Without Apply, the RawImage keeps showing the last uploaded pixels.
			_mapsImage.Apply();
		}

		private void DrawBox(Unity.Collections.NativeArray<Color32> p, Color32 co, int x, int y, int ln = 500, int n = 5)
		{
			// Row-major fill. With n=5, i=7 gives column 2 and row 1, so for (25,15) the index is
			// 27+16*500=8027. No bounds check is done here; callers keep x and y at most 495.
			for (int i = 0; i < n * n; i++) {
				int nm = x + i % n + (y + i / n) * ln;
				p[nm] = co;
			}
		}
		/// <summary>
		/// Directions 0 to 3 draw the row before, the column after, the row after and the column
		/// before the box. These pixels lie just outside the box, so an edge past the texture's
		/// border is not drawn.
		/// </summary>
		private void DrawLine(Unity.Collections.NativeArray<Color32> p, int x, int y, int rt, int ln = 500, int n = 5)
		{
			// Example for direction 2: y=495 gives 500*500, which equals the buffer length, so
			// that line is skipped.
			if ((rt == 0 && y < 1) || (rt == 1 && x + n >= ln) || (rt == 2 && (y + n) * ln >= p.Length) || (rt == 3 && x < 1)) return;
			for (int i = 0; i < n; i++) {
				int nm = 0;
				switch (rt) {
				case 0:	nm = x + i + (y - 1) * ln;		break;
				case 1:	nm = (x + n) + (y + i) * ln;	break;
				case 2:	nm = x + i + (y + n) * ln;		break;
				case 3:	nm = (x - 1) + (y + i) * ln;	break;
				}
				// Half-transparent white.
				p[nm] = new Color32(255, 255, 255, 128);
			}
		}

		public void SetMapBaseUpdate(List<DataSet.MapData> m)
		{
			// Each block's name must parse as an integer tile id. A block with no matching tile
			// keeps its state; the rest are shown only when dominion is 0 or more.
			for (int i = 0; i < _blockList.Count; i++) {
				var md = m.Find(a => { return a.id == int.Parse(_blockList[i].name); });
				if (md != null) _blockList[i].SetActive(md.dominion >= 0);
			}
		}

		public void SetMapPosition(int id)
		{
			// Each tile is 15 units, and half is 7 by integer division. For id 305: x = -5*15-7 =
			// -82 and y = 3*15+7 = 52, so higher columns move the content left and higher rows
			// move it up.
			int size = 1500 / 100;
			int sizeHalf = size / 2;
			int mx = id % 10000 / 100;
			int my = id % 10000 % 100;
			_Content.anchoredPosition = new Vector2(my * -size - sizeHalf, mx * size + sizeHalf);
		}
	}
}
