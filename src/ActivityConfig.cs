/*
 * Holds a fixed table of activity levels and parses it once into a two-level lookup, keyed first
 * by levelType (column 0) and then by difficultId (column 3); each entry keeps the full split row.
 * Callers get the shared object through Instance(), which builds it on first use. They read cells
 * with get, getInt or getFloat(levelType, difficultId, columnName), where the column name becomes
 * an index through the header string. Cells holding several values joined with '<' come back
 * unsplit, so callers split them. The single-index overrides from csvDataParent return no row
 * data; a whole levelType group is read through getDataArray(int).
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;

public class ActivityConfig : csvDataParent
{
    /// <summary>
    /// Marked volatile so that a thread seeing a non-null reference outside the lock in Instance()
    /// also sees the fully constructed object.
    /// </summary>
    private static volatile ActivityConfig _instance = null;
    private static readonly object lockHelper = new object();        
    /// <summary>
    /// Column names in row order. Their positions are the indexes getTypeNum returns, so reordering
    /// them without reordering every row shifts every lookup.
    /// </summary>
    private const string _csvAllKey = "levelType|mapId|explain|difficultId|lockCondition1|lockCondition2|stuffReward|goldReward|onePercent|twoPercent|stamina|staminaByWin|icon";
    private List<string> _AllKey;
    /// <summary>
    /// Maps levelType to (difficultId to split row); for example _DataMap[71000][3] is the row
    /// whose goldReward cell is "432".
    /// </summary>
    private Dictionary<int, Dictionary<int, string[]>> _DataMap;
    private string[] _csvDataArray = new string[]{
		"70000|5001<5002<5003<5004<5005<5006<5007<5008<5009<5010<5011<5012<5013<5014<5015<5016<5017<5018<5019<5020|难度I|1|-1|-1|50002<61|324|0.4|0.7|2|4|jinzhanIcon"         
		, "70000|5101<5102<5103<5104<5105<5106<5107<5108<5109<5110<5111<5112<5113<5114<5115<5116<5117<5118<5119<5120|难度II|2|1<1<3|2<1009<0|50002<71|380|0.4|0.7|2|4|jinzhanIcon"        
		, "70000|5201<5202<5203<5204<5205<5206<5207<5208<5209<5210<5211<5212<5213<5214<5215<5216<5217<5218<5219<5220|难度III|3|1<2<3|2<1019<0|50002<81|432|0.4|0.7|2|4|jinzhanIcon"      
		, "70000|5301<5302<5303<5304<5305<5306<5307<5308<5309<5310<5311<5312<5313<5314<5315<5316<5317<5318<5319<5320|难度IV|4|1<3<3|2<1029<0|50002<100|530|0.4|0.7|2|4|jinzhanIcon"     
		, "70000|5401<5402<5403<5404<5405<5406<5407<5408<5409<5410<5411<5412<5413<5414<5415<5416<5417<5418<5419<5420|难度V|5|1<4<3|2<1039<0|50002<121|645|0.4|0.7|2|4|jinzhanIcon"        
		, "71000|6001<6002<6003<6004<6005<6006<6007<6008<6009<6010<6011<6012<6013<6014<6015<6016<6017<6018<6019<6020|难度I|1|-1|-1|50003<61|324|0.4|0.7|2|4|yuanchengIcon"           
		, "71000|6101<6102<6103<6104<6105<6106<6107<6108<6109<6110<6111<6112<6113<6114<6115<6116<6117<6118<6119<6120|难度II|2|1<1<3|2<1009<0|50003<71|380|0.4|0.7|2|4|yuanchengIcon"      
		, "71000|6201<6202<6203<6204<6205<6206<6207<6208<6209<6210<6211<6212<6213<6214<6215<6216<6217<6218<6219<6220|难度III|3|1<2<3|2<1019<0|50003<81|432|0.4|0.7|2|4|yuanchengIcon"     
		, "71000|6301<6302<6303<6304<6305<6306<6307<6308<6309<6310<6311<6312<6313<6314<6315<6316<6317<6318<6319<6320|难度IV|4|1<3<3|2<1029<0|50003<100|530|0.4|0.7|2|4|yuanchengIcon"      
		, "71000|6401<6402<6403<6404<6405<6406<6407<6408<6409<6410<6411<6412<6413<6414<6415<6416<6417<6418<6419<6420|难度V|5|1<4<3|2<1039<0|50003<121|645|0.4|0.7|2|4|yuanchengIcon"       
		, "72000|7001<7002<7003<7004<7005<7006<7007<7008<7009<7010<7011<7012<7013<7014<7015<7016<7017<7018<7019<7020|难度I|1|-1|-1|50004<61|324|0.4|0.7|2|4|fangyuIcon"           
		, "72000|7101<7102<7103<7104<7105<7106<7107<7108<7109<7110<7111<7112<7113<7114<7115<7116<7117<7118<7119<7120|难度II|2|1<1<3|2<1009<0|50004<71|380|0.4|0.7|2|4|fangyuIcon"      
		, "72000|7201<7202<7203<7204<7205<7206<7207<7208<7209<7210<7211<7212<7213<7214<7215<7216<7217<7218<7219<7220|难度III|3|1<2<3|2<1019<0|50004<81|432|0.4|0.7|2|4|fangyuIcon"     
		, "72000|7301<7302<7303<7304<7305<7306<7307<7308<7309<7310<7311<7312<7313<7314<7315<7316<7317<7318<7319<7320|难度IV|4|1<3<3|2<1029<0|50004<100|530|0.4|0.7|2|4|fangyuIcon"      
		, "72000|7401<7402<7403<7404<7405<7406<7407<7408<7409<7410<7411<7412<7413<7414<7415<7416<7417<7418<7419<7420|难度V|5|1<4<3|2<1039<0|50004<121|645|0.4|0.7|2|4|fangyuIcon"        
		
    };

    private ActivityConfig()
	{
        _AllKey = new List<string>(_csvAllKey.Split('|'));
        int total = _csvDataArray.Length;
        _DataMap = new Dictionary<int, Dictionary<int, string[]>>();
        int key = 0;

        for (int i = 0; i < total; i++)
		{
            // Each row splits into 13 cells, one per header name.
            string[] arr = _csvDataArray[i].Split('|');
            // A new inner map starts only when levelType differs from the previous row's, so rows
            // of one levelType must be contiguous, and a levelType that reappears later replaces
            // its earlier group. Because key starts at 0, the first row's levelType must be
            // nonzero for its map to exist. Here the five 70000 rows share one map and the sixth
            // row (71000) opens the next.
            if (key != int.Parse(arr[0]))
            {
                key = int.Parse(arr[0]);
                _DataMap[key] = new Dictionary<int, string[]>();
            }

            // Add throws ArgumentException on a duplicate difficultId within one levelType, and
            // int.Parse throws on a non-numeric column 0 or 3; both surface in the first
            // Instance() call.
            _DataMap[key].Add(int.Parse(arr[3]), arr);
		}
	}

    /// <summary>
    /// Double-checked locking: the outer test skips the lock once the object is built, and the
    /// inner test stops two threads that both saw null from each constructing one.
    /// </summary>
    public static ActivityConfig Instance()
	{
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new ActivityConfig();
                }
            }
        }

        return _instance;
	}

    public override void print()
	{
	}

    public override string[] getKeyArray()
	{
        return _AllKey.ToArray();
	}
    
    public override string[][] getDataArray()
    {
        return null;
    }

    public override int num()
	{
		return 0;
	}

    public override int keynum()
    {
        return _AllKey.Count;
    }

    /// <summary>
    /// Exact, case-sensitive match against the header names; -1 for an unknown name.
    /// </summary>
    public int getTypeNum(string typeName)
    {
        return _AllKey.IndexOf(typeName);
    }

    public override string getKeyFromData(string _data)
    {
        return string.Empty;
    }

    public override string get(int num, string typeName)
    {
        int type = getTypeNum(typeName);
        if (type == -1)
        {
            Debug.Log(typeName + "   " + num + "  error");
            return "-1";
        }

        return string.Empty;
    }

    /// <summary>
    /// Resolves the column name first, then levelType, then difficultId. An unknown column is
    /// logged and gives "-1"; a missing level or difficulty gives an empty string. Example:
    /// get(71000, 3, "goldReward") resolves to column 7 and returns "432".
    /// </summary>
    public string get(int levelType, int difficultId, string typeName)
    {
        int type = getTypeNum(typeName);
        if (type == -1)
        {
            Debug.Log(typeName + "   " + levelType + "  error");
            return "-1";
        }

        if (!_DataMap.ContainsKey(levelType))
        {
            return string.Empty;
        }

        if (!_DataMap[levelType].ContainsKey(difficultId))
        {
            return string.Empty;
        }

        return _DataMap[levelType][difficultId][type];
    }
    
    public override int getInt(int num, string typeName)
    {
        string result = get(num, typeName);
        return int.Parse(result);
    }

    /// <summary>
    /// int.Parse turns the "-1" of an unknown column into -1. It throws FormatException on the
    /// empty string from a missing level or difficulty, and on multi-value cells such as
    /// "50002&lt;61".
    /// </summary>
    public int getInt(int levelType, int difficultId, string typeName)
    {
        string result = get(levelType, difficultId, typeName);
        return int.Parse(result);
    }

    public override float getFloat(int num, string typeName)
    {
        string result = get(num, typeName);
        return float.Parse(result, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// InvariantCulture makes "0.4" parse with a dot whatever the device locale; the failure cases
    /// are the same as getInt's.
    /// </summary>
    public float getFloat(int levelType, int difficultId, string typeName)
    {
        string result = get(levelType, difficultId, typeName);
        return float.Parse(result, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Returns the shared inner map keyed by difficultId, so changes made by a caller alter the
    /// table for everyone; returns null for an unknown levelType.
    /// </summary>
    public Dictionary<int, string[]> getDataArray(int type)
    {
        if (!_DataMap.ContainsKey(type))
        {
            return null;
        }

        return _DataMap[type];
    }
}
