using UnityEngine;
using System;
using System.Globalization;
public class StaminaConfig : csvDataParent
{
    #region csv文件全部字段
/// <summary>
/// Column names in order; a name's position here is the column index used by every lookup, so
/// reordering names without reordering each data row breaks get().
/// </summary>
private const string _csvAllKey = "max|recover|buyCount|lotteryTime|staminaCount";       //CSV 文件中所有的名称
private string[] _AllKey;                                            //数组，对应CSV文件中所有名称
private string[][] _DataArray;
/// <summary>
/// A single row, so the one-row get(typeName) and getInt(typeName) overloads read row 0; "max"
/// parses as 60 and "recover" as 6.
/// </summary>
private string[] _csvDataArray = new string[]{"60|6|1|20|30"};  //CSV 文件中所有数据
    #endregion
        #region   初始化读入数据 - 将string转译成string[][]  
        /// <summary>
        /// Private so that Instance() is the only way to build the table.
        /// </summary>
        private  StaminaConfig()  //构造函数
        {
            //1.读Key
            _AllKey = _csvAllKey.Split('|');  //用|进行分割
            //2.读入数据
            int n;
            n = _csvDataArray.Length;
            _DataArray = new string[n][];
            for(int i=0;i<n;i++){//_csvDataArray[i]，第一个[]是行数，第二个[],是第几列。n行 _csvAllKey.Lenth 列
				// Each row is split independently; nothing checks its column count against
				// _AllKey, so a short row throws IndexOutOfRangeException on lookup.
				_DataArray[i] = _csvDataArray[i].Split('|');
			}
        }
        /// <summary>
        /// 输出到屏幕:调试用
        /// </summary>
  		public override void print()
		{
			int rownum=_DataArray.Length;//取第一行的列长度，其实是一样长的
            // Takes the column count from row 0 only, so every row is assumed to be as long as the
            // first.
            int lienum = _DataArray[0].Length;
			for(int i=0;i<rownum;i++){
                string s = i+"row: ";
                for(int j=0;j<lienum;j++) {
                    s+=_DataArray[i][j]+" ";
                 }
				Debug.Log(s);
			}
		}
        #endregion
        #region 单例
		//双重锁，要instace=new ()，赋值之前加锁，只能有一个赋值。然后再判空，防止插队进来的进程。
		private static volatile StaminaConfig _instance = null;
		private static readonly object lockHelper = new object();

		public static StaminaConfig Instance()
		{
			if (_instance == null)
			{
				lock (lockHelper)
				{
				    // Second check inside the lock: a thread that waited on the lock sees the
				    // instance the first thread built and does not build another.
				    if (_instance == null)
					    _instance = new StaminaConfig();
				}
			}
			return _instance;
		}
    #endregion
        #region 取值
		/// <summary>
		/// 返回该列的所有key名字符串数组
		/// </summary>
		/// <returns>The key array.</returns>
     	public override string[] getKeyArray() 
		{
			return _AllKey;
		}
		/// <summary>
		/// 二维数据表
		/// </summary>
		/// <returns>The data array.</returns>
		public override string[][] getDataArray()
		{
			return _DataArray;
		}
		/// <summary>
		/// Return num,返回csv 的总行数
		/// </summary>
		public override int num()
		{
			return _DataArray.Length;
		}
		/// <summary>
		/// csv 的一行 key的总数，即列数
		/// </summary>
		public override int keynum()
		{
			return _AllKey.Length;
		}

		/// <summary>
		/// 查找该typenam的数据列数
		/// </summary>
		/// <returns>The type number.</returns>
		/// <param name="typeName">Type name.</param>
		private int getTypeNum(string typeName)
		{ 
			for(int i = 0; i<keynum(); i++){
				if(_AllKey[i] == typeName){
					return i;
				}
			}
			// -1 means the name is not a column; callers test for it.
			return -1;
		}
		/// <summary>
		/// 可以通过数值查找key
		/// </summary>
		/// <returns>The key from data.</returns>
		/// <param name="_data">Data.</param>
		public override string getKeyFromData(string _data)
		{
			int rown = _DataArray.Length;
			int column = _DataArray[0].Length;
			for(int i = 0;i<rown;i++){
				for(int j = 0; j < column;j++){
					// Returns the column name of the first cell that matches anywhere in the
					// table, scanning row by row, so a value repeated in two columns always yields
					// the earlier column.
					if(_DataArray[i][j].Equals(_data)){
						return _AllKey[j];
					}
				}
			}
			return string.Empty;

		}
		/// <summary>
		/// 在csv文件的第num行，查找某个key的值，也就是说，这是一个二维表
		/// </summary>
		/// <returns>The.</returns>
		/// <param name="num">Number.</param>
		/// <param name="typeName">Type name.</param>
		public override string get(int num, string typeName)
		{
			int n = getTypeNum(typeName);
			if (n == -1)
            {
                Debug.Log(typeName + "   " + num + "  " + "error");
                // An unknown column yields the string "-1", which getInt and getFloat then parse
                // as -1 rather than failing.
                return "-1";
            }
			// num is not range-checked; a row outside 0..num()-1 throws IndexOutOfRangeException.
			return _DataArray[num][n];
			
		}
       //只有一行时，就不带num，直接返回这个值
        /// <summary>
        /// 如果只有一行数据，那么就只需要typeName即可。
        /// </summary>
        /// <returns>The.</returns>
        /// <param name="typeName">Type name.</param>
		public  string get(string typeName)
		{
			int n = getTypeNum(typeName);
			if (n == -1)
            {
               
                return "-1";
            }
            // Row 0 only; unlike get(int, string), an unknown name is not logged.
            return _DataArray[0][n];
		}
        /// <summary>
        /// 返回类型为整型
        /// </summary>
        /// <returns>The int.</returns>
        /// <param name="num">Number.</param>
        /// <param name="typeName">Type name.</param>
		public override int getInt(int num, string typeName)
		{
			string s = get(num, typeName);
			// int.Parse throws FormatException on a non-integer cell.
			return int.Parse(s);
		}
        /// <summary>
        /// 如果只有一行数据，那么就只需要typeName即可。返回整型
        /// </summary>
        /// <returns>The int.</returns>
        /// <param name="typeName">Type name.</param>
		public int getInt(string typeName)
		{
			string s = get(0,typeName);
			return int.Parse(s);
		}
        /// <summary>
        /// 类型为浮点型
        /// </summary>
        /// <returns>The float.</returns>
        /// <param name="num">Number.</param>
        /// <param name="typeName">Type name.</param>
		public override float getFloat(int num, string typeName)
		{
			string s = get(num,typeName);
			return float.Parse(s, CultureInfo.InvariantCulture);
		}
        #endregion


}
