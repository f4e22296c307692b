/*
 * Holds the loaded map's tiles in a lazily created shared instance and answers queries on them:
 * tile by id, start town, the player's tile, neighbours and straight runs along each tile's link
 * array, and shortest paths on one floor. An enemy stands on a tile through that MapData's enemys
 * field. The enemy move pass rewrites those fields on the same MapData objects every other query
 * hands out. Battle checks then compare enemy tiles with the player's tile and queue entries in
 * battleDataList, which stays filled until ClearInnerBattleEnemyMoveEnd.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;

namespace MapScene
{
	public class MapDataCache
	{
		/// <summary>
		/// Instance and CheckInstance both create it on first use; nothing here resets it.
		/// </summary>
		static MapDataCache _instance;
		public static MapDataCache Instance {
			get {
				if (_instance == null) _instance = new MapDataCache();
				return _instance;
			}
		}
		public static MapDataCache CheckInstance()
		{
			if (_instance == null) _instance = new MapDataCache();
			return _instance;
		}

		/// <summary>
		/// Lookups are linear Find scans by id that take the first match, so tile ids are expected
		/// to be unique.
		/// </summary>
		List<MapDataCaches> _dat;
		public UIMapData UIDatas;

		/// <summary>
		/// The getter reads by load position; the setter appends a new wrapper whatever index is
		/// given.
		/// </summary>
		public MapData this[int index] {
			get { return _dat[index].mapdata; }
			set { _dat.Add(new MapDataCaches(value)); }
		}

		public MapDataCache()
		{
			_dat = new List<MapDataCaches>();
			UIDatas = new UIMapData();
			enemyDataList = new MapDataCachesEnemyDataList();
			battleDataList = new MapDataCachesBattleDataList();
		}

		public void SetMapDataCache(List<MapData> m)
		{
			// Clearing first keeps tiles from an earlier load out of the new list; UIDatas is
			// reset along with it.
			_dat.Clear();
			foreach (var g in m) {
				_dat.Add(new MapDataCaches(g));
			}
			UIDatas.Reset();
		}

		/// <summary>
		/// Each call builds a new list, but it holds the cached MapData objects themselves, so
		/// changes made through them reach the cache.
		/// </summary>
		public List<MapData> GetMapData()
		{
			List<MapData> ret = new List<MapData>();
			for (int i = 0; i < _dat.Count; i++) {
				ret.Add(_dat[i].mapdata);
			}
			return ret;
		}

		/// <summary>
		/// Uses the same dominion rule AutoMap uses when showing blocks.
		/// </summary>
		public List<MapData> GetMapDataDominion()
		{
			List<MapData> ret = new List<MapData>();
			for (int i = 0; i < _dat.Count; i++) {
				if (_dat[i].mapdata.dominion >= 0) {
					ret.Add(_dat[i].mapdata);
				}
			}
			return ret;
		}

		public List<Vector3> GetMapDataPosition()
		{
			List<Vector3> ret = new List<Vector3>();
			return ret;
		}

		public int GetStartTownId()
		{
			// Stays -1 when no tile has admin 2.
			int ret = -1;
			MapData v = GetStartTownMapData();
			if (v != null) {
				ret = v.id;
			}
			return ret;
		}

		/// <summary>
		/// スタート町
		/// </summary>
		public MapData GetStartTownMapData()
		{
			// First tile with admin 2, in load order.
			MapDataCaches v = _dat.Find(a => { return a.mapdata.admin == 2; });
			CDebug.Logx(CDEnum.MAP, "GetStartTownMapData({0})= {1}", _dat.Count, v);
			return v != null ? v.mapdata : null;
		}

		public MapData GetStayMapData()
		{
			MapData ret = null;
			// Matches the saved StayPlyerIndex against tile ids; null when no loaded tile has that
			// id.
			MapDataCaches v = _dat.Find(a => { return a.mapdata.id == UserDataSet.Save.mapData.StayPlyerIndex; });
			if (v != null) {
				ret = v.mapdata;
			}
			return ret;
		}

		public MapDataUtility.ParseData GetStayMapDataOption()
		{
			return null;
		}

		public MapDataUtility.ParseData GetStayMapDataOption2()
		{
			return null;
		}

		/// <summary>
		/// 指定の物
		/// </summary>
		public MapData GetMapData(int id)
		{
			MapData ret = null;
			var v = _dat.Find(a => { return a.mapdata.id == id; });
			if (v != null) {
				ret = v.mapdata;
			}
			return ret;
		}

		public MapData GetMapDataEnemy(int id)
		{
			MapData ret = null;
			// enemys holds the id of the enemy on the tile, or -1 for none. The first test stops
			// an id of -1 from matching every empty tile.
			var v = _dat.Find(a => { return a.mapdata.enemys != -1 && a.mapdata.enemys == id; });
			if (v != null) {
				ret = v.mapdata;
			}
			return ret;
		}

		/// <summary>
		/// Always returns four entries, one per link 0–3, with null where the link is -1, so list
		/// position equals direction. The tile id must be loaded, and so must each linked id.
		/// </summary>
		public List<MapData> GetMoveArrayMapDataRound(int id)
		{
			List<MapData> ret = new List<MapData>();
			MapDataCaches mc = _dat.Find(a => { return a.mapdata.id == id; });
			for (int i = 0; i < 4; i++) {
				var lk = mc.mapdata.link[i];
				if (lk != -1) {
					MapDataCaches r = _dat.Find(a => { return a.mapdata.id == lk; });
					ret.Add(r.mapdata);
				}
				else {
					ret.Add(null);
				}
			}
			return ret;
		}

		/// <summary>
		/// Builds the same four-slot list as GetMoveArrayMapDataRound.
		/// </summary>
		public List<MapData> GetMoveMapDataRound(int id)
		{
			List<MapData> ret = new List<MapData>();
			MapDataCaches mc = _dat.Find(a => { return a.mapdata.id == id; });
			for (int i = 0; i < 4; i++) {
				var lk = mc.mapdata.link[i];
				if (lk != -1) {
					MapDataCaches r = _dat.Find(a => { return a.mapdata.id == lk; });
					ret.Add(r.mapdata);
				}
				else {
					ret.Add(null);
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns four lists, one per direction 0–3. Each follows that direction's links for at
		/// most 10 tiles, leaves out the start tile, and ends early when no loaded tile matches the
		/// next link. An unknown start id gives four empty lists.
		/// </summary>
		public List<List<MapData>> GetMoveMapDataRoundLine(int id)
		{
			List<List<MapData>> ret = new List<List<MapData>>();
			for (int i = 0; i < 4; i++) {
				MapDataCaches md = _dat.Find(a => { return a.mapdata.id == id; });
				List<MapData> l = new List<MapData>();
				if (md != null) {
					for (int j = 0; j < 10; j++) {
						// The lambda reads md when Find runs, before md is reassigned, so each
						// step follows the previous tile's link.
						md = _dat.Find(a => { return a.mapdata.id == md.mapdata.link[i]; });
						if (md == null) break;
						l.Add(md.mapdata);
					}
				}
				ret.Add(l);
			}
			return ret;
		}

		public object[] GetMoveMapDataXYR(int sid, int id, bool b = false)
		{
			List<MapData> rs = new List<MapData>();
			int a = -1;
			for (int i = 0; i < 4; i++) {
				List<MapData> rtn = GetMoveMapDataXY(sid,  i, b);
				List<MapData> rn = new List<MapData>();
				for (int j = 0; j < rtn.Count; j++) {
					if (rtn[j].id == id) {
						rn.Add(rtn[j]);
						rs.AddRange(rn);
						a = i;
						break;
					}
					else {
						rn.Add(rtn[j]);
					}
				}
				if (rs.Count > 0) break;
			}

			return new object[2] { a, rs };
		}

		/// <summary>
		/// Joins all four straight lines from sid in direction order; sid itself is left out.
		/// </summary>
		public List<MapData> GetMoveMapDataXY(int sid)
		{
			List<MapData> ret = new List<MapData>();
			for (int i = 0; i < 4; i++) {
				List<MapData> rtn = GetMoveMapDataXY(sid, i, false);
				ret.AddRange(rtn);
			}
			return ret;
		}

		/// <summary>
		/// Follows link[ws] tile by tile until a -1 link, for at most 99 steps. sid and every tile
		/// reached must be loaded.
		/// </summary>
		public List<MapData> GetMoveMapDataXY(int sid, int ws, bool b = false)
		{
			List<MapData> ret = new List<MapData>();
			MapDataCaches md = _dat.Find(a => { return a.mapdata.id == sid; });
			if (b) ret.Add(md.mapdata);
			for (int i = 0; i < 99; i++) {
				if (md.mapdata.link[ws] == -1) break;
				MapDataCaches mn = _dat.Find(a => { return a.mapdata.id == md.mapdata.link[ws]; });
				ret.Add(mn.mapdata);
				md = mn;
			}
			return ret;
		}

		/// <summary>
		/// Reads only links 4 and 5 and skips any that are -1, so the result holds 0 to 2 tiles.
		/// </summary>
		public List<MapData> GetMoveMapDataWH(int sid)
		{
			List<MapData> ret = new List<MapData>();
			MapDataCaches md = _dat.Find(a => { return a.mapdata.id == sid; });
			for (int i = 4; i < 6; i++) {
				if (md.mapdata.link[i] != -1) {
					MapDataCaches r = _dat.Find(a => { return a.mapdata.id == md.mapdata.link[i]; });
					ret.Add(r.mapdata);
				}
			}
			return ret;
		}

		/// <summary>
		/// True when id lies on any straight line from sid.
		/// </summary>
		public bool IsMoveMapDataXY(int id, int sid)
		{
			var keys = GetMoveMapDataXY(sid);
			var v = keys.Find(a => { return a.id == id; });
			return v != null;
		}

		/// <summary>
		/// EnemyMapBaseDataSetからMapDataCachesEnemyDataListを作成
		/// </summary>
		public MapDataCachesEnemyDataList GetEnemyMapBaseDataSet(List<MapEnemyBaseDataSet> el)
		{
			// An enemy whose id no tile's enemys field holds is left out.
			MapDataCachesEnemyDataList ret = new MapDataCachesEnemyDataList();
			foreach (var d in el) {
				MapData mp = GetMapDataEnemy(d.id);
				if (mp != null) {
					MapDataCachesEnemyData ec = new MapDataCachesEnemyData(mp, d);
					ret.Add(ec);
				}
			}
			return ret;
		}

		/// <summary>
		/// Replaces enemyDataList with the result of a new move pass. pl is the player's tile id,
		/// and the enemy with id ea stays in place.
		/// </summary>
		public void SetInnerEnemyMapBaseDataSetMove(List<MapEnemyBaseDataSet> el, int pl, int ea = -1)
		{
			enemyDataList = SetEnemyMapBaseDataSetMove(el, pl, ea);
		}

		public MapDataCachesEnemyDataList enemyDataList;
		public MapDataCachesBattleDataList battleDataList;

		/// <summary>
		/// Runs one move step for each enemy that some tile's enemys field names. A disabled enemy
		/// is taken off its tile. An enabled enemy acts by mode: 0 stays, 1 follows its maps route,
		/// 2 chases the player or wanders. A move needs a target with no enemy that is not the
		/// player's tile. It updates enemys on both tiles at once, so a later enemy in the same
		/// pass cannot take a tile already claimed. pl must be a loaded id.
		/// </summary>
		public MapDataCachesEnemyDataList SetEnemyMapBaseDataSetMove(List<MapEnemyBaseDataSet> el, int pl, int ea = -1)
		{
        	MapDataCachesEnemyDataList ret = new MapDataCachesEnemyDataList();
			int ff = GetMapData(pl).idfloor;
			for (int index = 0; index < el.Count; index++) {
				var m = el[index];
				MapData enemyMap = GetMapDataEnemy(m.id);
				if (enemyMap != null) {
					if(m.enable) {
						MapDataCachesEnemyData ec = new MapDataCachesEnemyData(enemyMap, m);
						int mode = m.mode;
						if (m.id == ea) mode = 0;
						switch (mode) {
						case 0:
							ret.Add(ec);
							break;
						case 1:
							// enemyMove is indexed by position in el, so it must follow el's
							// order. It holds the enemy's current index into maps: with 3 route
							// entries, a saved 2 wraps to 0; otherwise it steps up by one.
							int mp = UserDataSet.Save.mapData.enemyMove[index];
							if (mp == m.maps.Count - 1) {
								mp = 0;
							} else {
								mp++;
							}
							int k = m.maps[mp];
							MapData dest = GetMapData(k);
							if (dest.enemys == -1 && dest.id != pl) {
								ec.dest = dest;
								enemyMap.enemys = -1;
								dest.enemys = m.id;
								// The saved step advances only when the move happens, so a blocked
								// enemy tries the same target on the next pass.
								UserDataSet.Save.mapData.enemyMove[index] = mp;
							}
							ret.Add(ec);
							break;
						case 2:
							MapData dest2 = null;
							//player~enemy dikstra
							List<MapData> dikstraMaps = MapDikstra(enemyMap.id, pl, enemyMap.idfloor, ff);
							// The path runs from the enemy's tile to the player's, both ends
							// included, and is searched on the enemy's floor only; index 1 is the
							// enemy's next step. Different floors give an empty path.
							if (m.play != 0) {
								// The enemy chases only when the path has at most play tiles.
								// Example: play 3 and path [enemy, a, player] has 3 tiles, so it
								// steps to a. That step must also be in maps unless maps has a
								// single entry.
								if (dikstraMaps.Count > 0 && dikstraMaps.Count < m.play + 1) {
									if (m.maps.Count == 1 || m.maps.Contains(dikstraMaps[1].id)) {
										dest2 = dikstraMaps[1];
									}
								}
							}
							if (dest2 == null) {
								// Otherwise the enemy picks a random neighbour over links 0–3,
								// limited by maps in the same way.
								List<int> rk = new List<int>();
								for (int h = 0; h < 4; h++) {
									int ns = enemyMap.link[h];
									if (ns != -1) {
										if (m.maps.Count == 1 || m.maps.Contains(ns)) {
											rk.Add(ns);
										}
									}
								}
								int ms = UnityEngine.Random.Range(0, rk.Count);
								dest2 = GetMapData(rk[ms]);
							}
							if (dest2 != null && dest2.enemys == -1 && dest2.id != pl) {
								ec.dest = dest2;
								enemyMap.enemys = -1;
								dest2.enemys = m.id;
							}
							ret.Add(ec);
							break;
						}
					}
					else {
						enemyMap.enemys = -1;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Queues a battle for each enemy with play other than 0 whose tile links directly (0–3) to
		/// the player's tile. The entry has state 1 and from set to the player's tile. A party name
		/// already in ret is not queued twice. The party must exist in LDEnemyPartyDataSet, because
		/// its index and stage are copied.
		/// </summary>
		public void GetBattleEnemyMoveEnd(MapDataCachesBattleDataList ret, List<MapEnemyBaseDataSet> el, int pl)
		{
			foreach (var m in el) {
				MapData mp = GetMapDataEnemy(m.id);
				if (mp != null) {
					MapData mpc = GetMapData(pl);
					if (m.play != 0) {
						for (int i = 0; i < 4; i++) {
							int n = mp.link[i];
							if (n != -1) {
								if (n == mpc.id) {
									if (ret.Find(a => a.enemy == m.enemy) == null) {
										MapData m2 = GetMapData(n);
										EnemyPartyDataSet e = LDEnemyPartyDataSet.Instance.Find(a => { return a.id == m.enemy; });
										MapDataCachesBattleData md = new MapDataCachesBattleData();
										Debug.Log("LDEnemyPartyDataSet = " + LDEnemyPartyDataSet.Instance.Count.ToString());
										Debug.Log("m.id = " + m.id.ToString());
										Debug.Log("m.enemy = " + m.enemy);
										Debug.Log("bt = " + e);
										md.id = m.id;
										md.enemy = m.enemy;
										md.index = e.index;
										md.field = e.stage;
										md.events = false;
										md.state = 1;
										md.from = m2;
										ret.Add(md);
										break;
									}
								}
							}
						}
					}
				}
			}
		}

	
		/// <summary>
		/// Adds at most one random battle to battleDataList, and only when it is empty.
		/// </summary>
		public void AddInnerBattleEnemyRandomEnd(List<MapEnemyBaseDataSet> el, int pl, int par)
		{
			GetBattleEnemyRandom2(battleDataList, el, pl, par);
		}

		/// <summary>
		/// Runs only when ret is empty and the player's tile has admin 1. Each mode-3 enemy with
		/// play above 0 fills play slots, then 100 empty slots follow, and a slot from 0 to 99 is
		/// drawn. Example: with play 5 and play 3, the first 8 slots name those two enemies, so a
		/// draw of 0–7 picks one of them; any other draw picks at random among mode-3 enemies with
		/// play 0 or less, if there are any.
		/// </summary>
		public void GetBattleEnemyRandom(MapDataCachesBattleDataList ret, List<MapEnemyBaseDataSet> el, int pl, int par = 20)
		{
			if (ret.Count == 0) {
				MapData mm = GetMapData(pl);
				if (mm.admin == 1) {
					int random = UnityEngine.Random.Range(0, 100);
					// Example: with par 20, draws of 21 to 99 go on to pick an enemy.
					if (par < random) {
						List<MapEnemyBaseDataSet> ra = new List<MapEnemyBaseDataSet>();
						List<MapEnemyBaseDataSet> ele = new List<MapEnemyBaseDataSet>();
						foreach (var m in el) {
							if (m.mode == 3) {
								if (m.play > 0) {
									for (int i = 0; i < m.play; i++) {
										ele.Add(m);
									}
								}
								else {
									ra.Add(m);
								}
							}
						}
						for (int i = 0; i < 100; i++) {
							ele.Add(null);
						}
						int ns = UnityEngine.Random.Range(0, 100);
						if (ele[ns] != null) {
							var m = ele[ns];
							EnemyPartyDataSet e = LDEnemyPartyDataSet.Instance.Find (a => { return a.id == m.enemy; });
							MapDataCachesBattleData md = new MapDataCachesBattleData();
							md.id = m.id;
							md.enemy = m.enemy;
							md.index = e.index;
							md.field = e.stage;
							md.events = false;
							md.state = 1;
							md.from = mm;
							ret.Add(md);
						}
						else {
							if (ra.Count > 0) {
								int nw = UnityEngine.Random.Range(0, ra.Count);
								var m = ra[nw];
								EnemyPartyDataSet e = LDEnemyPartyDataSet.Instance.Find (a => { return a.id == m.enemy; });
								MapDataCachesBattleData md = new MapDataCachesBattleData();
								md.id = m.id;
								md.enemy = m.enemy;
								md.index = e.index;
								md.field = e.stage;
								md.events = false;
								md.state = 1;
								md.from = mm;
								ret.Add(md);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same gate as GetBattleEnemyRandom, but the draw must be below par, so par works
		/// as a percent: par 20 passes on draws 0–19. The enemy is then picked with weight play
		/// among mode-3 enemies with play above 0; if there are none, no battle is queued.
		/// </summary>
		public void GetBattleEnemyRandom2(MapDataCachesBattleDataList ret, List<MapEnemyBaseDataSet> el, int pl, int par = 20)
		{
			if (ret.Count == 0) {
				MapData mm = GetMapData(pl);
				if (mm.admin == 1) {
					int random = UnityEngine.Random.Range(0, 100);
					if (random < par) {
						List<MapEnemyBaseDataSet> ele = new List<MapEnemyBaseDataSet>();
						foreach (var m in el) {
							if (m.mode == 3) {
								if (m.play > 0) {
									for (int i = 0; i < m.play; i++) {
										ele.Add(m);
									}
								}
							}
						}
						if (ele.Count > 0) {
							int nw = UnityEngine.Random.Range(0, ele.Count);
							var m = ele[nw];
							EnemyPartyDataSet e = LDEnemyPartyDataSet.Instance.Find (a => { return a.id == m.enemy; });
							MapDataCachesBattleData md = new MapDataCachesBattleData();
							md.id = m.id;
							md.enemy = m.enemy;
							md.index = e.index;
							md.field = e.stage;
							md.events = false;
							md.state = 1;
							md.from = mm;
							ret.Add(md);
						}
					}
				}
			}
		}

		/// <summary>
		/// Queues a battle with state 0 for the enemy standing on tile mb. mb.enemys must name an
		/// enemy in el whose party exists in LDEnemyPartyDataSet.
		/// </summary>
		public void PlayerInnerBattleEnemyMoveEnd(List<MapEnemyBaseDataSet> el, MapData mb)
		{
			var m = el.Find(a => { return a.id == mb.enemys; });
			EnemyPartyDataSet e = LDEnemyPartyDataSet.Instance.Find(a => { return a.id == m.enemy; });
			MapDataCachesBattleData md = new MapDataCachesBattleData();
			md.id = m.id;
			md.enemy = m.enemy;
			md.index = e.index;
			md.field = e.stage;
			md.events = false;
			md.state = 0;
			md.from = mb;
			battleDataList.Add(md);
		}

		public void ClearInnerBattleEnemyMoveEnd()
		{
			battleDataList.Clear();
		}

		/// <summary>
		/// True while any battle is queued; entries stay until ClearInnerBattleEnemyMoveEnd runs.
		/// </summary>
		public bool IsInnerBattleEnemyMoveEnd
		{
			get {
				return battleDataList.Count > 0;
			}
		}
		public void AddInnerBattleEnemyMoveEnd(List<MapEnemyBaseDataSet> el, int pl)
		{
			GetBattleEnemyMoveEnd(battleDataList, el, pl);
		}

		/// <summary>
		/// Builds the search graph only from tiles on floor pfl, so links to tiles on other floors
		/// are never followed.
		/// </summary>
		public List<MapData> MapDikstra(int pm, int em, int pfl, int efl)
		{
			Dictionary<int, MapData> smap = new Dictionary<int, MapData>();
			foreach (var m in _dat) {
				if (m.mapdata.idfloor == pfl) smap.Add(m.mapdata.id, m.mapdata);
			}

			return Dikstra(smap, pm, em, pfl, efl);
		}
		/// <summary>
		/// Breadth-first search: d[i] holds the tiles i steps from pm, up to 30 layers. Both ids
		/// must be keys in smap. Empty when em is not reached within 30 layers.
		/// </summary>
		public List<MapData> Dikstra(Dictionary<int, MapData> smap, int pm, int em, int pfl, int efl)
		{
			List<MapData> l = new List<MapData>();
			// The same id, or different floors, returns an empty path before any dictionary
			// lookup.
			if (pm != em) {
				if (pfl == efl) {
					MapData p = smap[pm];
					MapData e = smap[em];
					if (p != null && e != null) {
						List<int> k = new List<int>();
						Dictionary<int, List<MapData>> d = new Dictionary<int, List<MapData>>();
						d.Add(0, new List<MapData>() { p });
						k.Add(p.id);
						bool cok = false;
						// The layer loop stops after 30 layers, when a layer has no next layer, or
						// once em is found.
						for (int i = 0; i < 30 && d.ContainsKey(i); i++) {
							var md = d[i];
							for (int j = 0; j < md.Count; j++) {
								for (int w = 0; w < 4; w++) {
									int ln = md[j].link[w];
									if (ln != -1) {
										if (smap.ContainsKey(ln)) {
											// k holds every id already placed, so each tile joins
											// only one layer, the one at its fewest steps from pm.
											if (k.FindIndex(a => { return a == ln; }) == -1) {
												if (!d.ContainsKey(i + 1)) d.Add(i + 1, new List<MapData>());
												d[i + 1].Add(smap[ln]);
												k.Add(smap[ln].id);

												if (ln == em) {
													cok = true;
													// This break ends only the direction loop; cok then
													// stops the layer loop.
													break;
												}

											}
										}
									}
								}
							}

							if(cok) {
								break;
							}

						}
						if (!cok) return l;
						l.Add(e);
						// em sits in the last layer, c. Walking from layer c-1 down to 0, each
						// step takes the first tile in that layer linked from the current tile, so
						// the path gains one tile per layer and begins with p. Example: p in layer
						// 0, a in layer 1 and em in layer 2 give [p, a, em].
						int c = d.Count - 1;
						var f = e;
						for (int i = c - 1; i >= 0; i--) {
							var lm = d[i];
							for (int j = 0; j < 4; j++) {
								int k1 = f.link[j];
								if (k1 != -1) {
									var found = lm.Find(a => { return a.id == k1; });
									if (found != null) {
										l.Insert(0, found);
										f = found;
										break;
									}
								}
							}
						}
					}
				}
			}

			return l;
		}
	}

	/// <summary>
	/// Wraps one tile; divs and units start empty, and nothing here fills them.
	/// </summary>
	public class MapDataCaches
	{	
		public MapData mapdata;
		public List<DivisionData> divs;
		public List<UnitData> units;

		public MapDataCaches()
		{
			mapdata = null;
			divs = new List<DivisionData>();
			units = new List<UnitData>();
		}

		public MapDataCaches(MapData m)
		{
			mapdata = m;
			divs = new List<DivisionData>();
			units = new List<UnitData>();
		}
	}

	/// <summary>
	/// Copies an enemy's base data together with its tile (from). The move pass sets dest when a
	/// move happens; battle is left null.
	/// </summary>
	public class MapDataCachesEnemyData
	{	
		public int id = -1;
		public int structure = -1;
		public bool enable = true;
		public bool visible = true;
		public DataSet.MapData from;
		public DataSet.MapData dest;
		public DataSet.MapData battle;


		public MapDataCachesEnemyData()
		{}

		public MapDataCachesEnemyData(MapData mp, MapEnemyBaseDataSet m)
		{
			id = m.id;
			structure = m.structure;
			enable = m.enable;
			visible = m.visible;
			from = mp;
			dest = null;
			battle = null;
		}
	}

	public class MapDataCachesEnemyDataList : List<MapDataCachesEnemyData>
	{
		public MapDataCachesEnemyDataList()
		{}
	}

	/// <summary>
	/// id is the enemy's base id and enemy its party id; index and field are copied from the
	/// party's index and stage. state is 1 for battles queued by adjacency or chance, and 0 for
	/// those from PlayerInnerBattleEnemyMoveEnd.
	/// </summary>
	public class MapDataCachesBattleData
	{	
		public int id = -1;
		public int index = -1;
		public string enemy = "";
		public string field = "";
		public bool events = false;
		public int state;
		public DataSet.MapData from;

		public MapDataCachesBattleData()
		{}
	}

	public class MapDataCachesBattleDataList : List<MapDataCachesBattleData>
	{
		public MapDataCachesBattleDataList()
		{}
	}
}
