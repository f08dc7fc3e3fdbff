/*
 * Holds a fixed six-row table with columns id, itemId, icon and count, split once into a jagged
 * string array by a lazily created shared instance. get, getInt and getFloat read cells by
 * zero-based row position and column name. getKeyFromData works the other way, from a cell value
 * to the name of its column.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;

public class FirstRechargeConfig : csvDataParent
{
    private static volatile FirstRechargeConfig _instance = null;
    private static readonly object lockHelper = new object();        
    private const string _csvAllKey = "id|itemId|icon|count";
    private List<string> _AllKey;
    /// <summary>
    /// Row i is the i-th string split on '|'. get's num indexes this row position, not the id
    /// column: num 0 is the row with id "1".
    /// </summary>
    private string[][] _DataArray;
    private string[] _csvDataArray = new string[]{
		"1|40000|UI_Icon_Apple|3"         
		, "2|40001|UI_Icon_Apple_bing|3"        
		, "3|50001|icon_jinbi|7200"      
		, "4|50002|icon_jinzhan|660"     
		, "5|50003|icon_yuancheng|660"        
		, "6|50004|icon_rou|660"           
    };

    private FirstRechargeConfig()
	{
        _AllKey = new List<string>(_csvAllKey.Split('|'));
        int total = _csvDataArray.Length;

        _DataArray = new string[total][];

        for (int i = 0; i < total; i++)
		{
            _DataArray[i] = _csvDataArray[i].Split('|');
		}
	}

    public static FirstRechargeConfig Instance()
	{
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new FirstRechargeConfig();
                }
            }
        }

        return _instance;
	}

    public override void print()
	{
		// Takes the width of row 0 for every row, so it needs at least one row and assumes all
		// rows are equally wide.
		int row = _DataArray.Length;
        int cell = _DataArray[0].Length;
		for(int i=0;i<row;i++){
			string temp = i+"row: ";
			for(int j=0;j<cell;j++){
				temp+=_DataArray[i][j]+" ";
			}
			Debug.Log(temp);
		}
	}

    public override string[] getKeyArray()
	{
        return _AllKey.ToArray();
	}
    
    public override string[][] getDataArray()
    {
        return _DataArray;
    }

    public override int num()
	{
		return _DataArray.Length;
	}

    public override int keynum()
    {
        return _AllKey.Count;
    }

    private int getTypeNum(string typeName)
    {
        return _AllKey.IndexOf(typeName);
    }

    /// <summary>
    /// Scans row by row, left to right, and returns the column of the first exact match; "660"
    /// first appears in row 3, column 3, giving "count". Returns empty when no cell matches.
    /// </summary>
    public override string getKeyFromData(string _data)
    {
        int row = _DataArray.Length;
        int cell = _DataArray[0].Length;
        for (int i = 0; i < row; i++)
        {
            for (int j = 0; j < cell; j++)
            {
                if (_DataArray[i][j].Equals(_data))
                {
                    return _AllKey[j];
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// An unknown column name is logged and gives "-1", which getInt turns into -1; an out-of-range
    /// num throws IndexOutOfRangeException.
    /// </summary>
    public override string get(int num, string typeName)
    {
        int type = getTypeNum(typeName);
        if (type == -1)
        {
            Debug.Log(typeName + "   " + num + "  error");
            return "-1";
        }

        return _DataArray[num][type];
    }
    
    public override int getInt(int num, string typeName)
    {
        string result = get(num, typeName);
        return int.Parse(result);
    }

    public override float getFloat(int num, string typeName)
    {
        string result = get(num, typeName);
        return float.Parse(result, CultureInfo.InvariantCulture);
    }
}
