/*
 * Keeps the loaded enemy parties in one list, created on first use and shared by every caller
 * through Instance.
 */
using System.Collections.Generic;

namespace DataSet
{
	/// <summary>
	/// The loaded enemy parties.
	/// </summary>
	public class LDEnemyPartyDataSet : List<EnemyPartyDataSet>
	{
		static LDEnemyPartyDataSet _instance;
		public static LDEnemyPartyDataSet Instance {
			get {
				if (_instance == null) _instance = new LDEnemyPartyDataSet();
				return _instance;
			}
		}
	}
}
