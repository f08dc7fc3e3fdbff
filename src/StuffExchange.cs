using UnityEngine;
using System;
using System.Globalization;
using System.Collections.Generic;
public class StuffExchange : csvDataParent
{
    #region csv文件全部字段
/// <summary>
/// Same layout as the stamina table; the column named "int" holds the display text, not a number.
/// </summary>
private const string _csvAllKey = "id|ratio|icon|attackIcon|int";       //CSV 文件中所有的名称
private List<string> _AllKey;                                            //数组，对应CSV文件中所有名称
private string[][] _DataArray;
/// <summary>
/// Four rows, one per item id; for example get(0, "ratio") is "0.0189" and get(1, "ratio") is
/// "0.0755". Row 0 stores "-1" as its attackIcon.
/// </summary>
private string[] _csvDataArray = new string[]{"50001|0.0189|icon_jinbi|-1|金币","50002|0.0755|icon_jinzhan|icon_jinzhan1|材料1","50003|0.0755|icon_yuancheng|icon_yuancheng1|材料2","50004|0.0755|icon_rou|icon_rou1|材料3"};  //CSV 文件中所有数据
    #endregion
        #region   初始化读入数据 - 将string转译成string[][]  
        private  StuffExchange()  //构造函数
        {
            //1.读Key
            _AllKey = new List<string>(_csvAllKey.Split('|'));  //用|进行分割
            //2.读入数据
            int n;
            n = _csvDataArray.Length;
            _DataArray = new string[n][];
            for(int i=0;i<n;i++){//_csvDataArray[i]，第一个[]是行数，第二个[],是第几列。n行 _csvAllKey.Lenth 列
				_DataArray[i] = _csvDataArray[i].Split('|');
			}
        }
        /// <summary>
        /// 输出到屏幕:调试用
        /// </summary>
  		public override void print()
		{
			int rownum=_DataArray.Length;//取第一行的列长度，其实是一样长的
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
		private static volatile StuffExchange _instance = null;
		private static readonly object lockHelper = new object();

		public static StuffExchange Instance()
		{
			if (_instance == null)
			{
				lock (lockHelper)
				{
				    // Second check inside the lock keeps a waiting thread from building a second
				    // instance.
				    if (_instance == null)
					    _instance = new StuffExchange();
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
			// Returns a new array on each call, so changing it does not change the column names.
			return _AllKey.ToArray();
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
			return _AllKey.Count;
		}

		/// <summary>
		/// 查找该typenam的数据列数
		/// </summary>
		/// <returns>The type number.</returns>
		/// <param name="typeName">Type name.</param>
		private int getTypeNum(string typeName)
		{ 
			return _AllKey.IndexOf(typeName);
		}
		/// <summary>
		/// 可以通过数值查找key
		/// </summary>
		/// <returns>The key from data.</returns>
		/// <param name="_data">Data.</param>
		public override string getKeyFromData(string _data)
		{
			int rown = _DataArray.Length;
			// Width comes from row 0; rows are assumed to be equally long.
			int column = _DataArray[0].Length;
			for(int i = 0;i<rown;i++){
				for(int j = 0; j < column;j++){
					// The first match wins, row by row; a cell equal to "-1" in attackIcon makes
					// "-1" map to that column.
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
                // An unknown name gives the string "-1", so getInt returns -1 and getFloat returns
                // -1.0.
                return "-1";
            }
			return _DataArray[num][n];
			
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
			// The point is the decimal separator whatever the device's culture, so "0.0189" reads
			// the same everywhere.
			return float.Parse(s, CultureInfo.InvariantCulture);
		}
        #endregion
}
