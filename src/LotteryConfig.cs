/*
 * Holds a fixed eight-row reward table that a lazily created shared instance splits into a jagged
 * string array. Besides name-based cell access like the other tables, getRandIndex draws a row at
 * random, with each row's chance proportional to its probability column. It sums that column,
 * picks a point in thousandths below the total and returns the row whose cumulative range holds
 * it.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;

public class LotteryConfig : csvDataParent
{
    private static volatile LotteryConfig _instance = null;
    private static readonly object lockHelper = new object();

    /// <summary>
    /// The probability column (index 5) weights the draws in getRandIndex; the eight weights here
    /// add up to 1.
    /// </summary>
    private const string _csvAllKey = "id|name|icon|leftAngle|rightAngle|probability|rewardId|count|xishu";
    private List<string> _AllKey;
    private string[][] _DataArray;
    private string[] _csvDataArray = new string[]{
        "1|炸弹|UI_Icon_Apple|0|-43|0.035|40000|1|0.1"
        ,
        "2|材料1|icon_jinzhan|-46|-88|0.195|50002|2|0.8"
        ,
        "3|体力1|icon_tili|-92|-133|0.1|55001|3|0.6"
        ,
        "4|冰冻炸弹|UI_Icon_Apple_bing|-137|-178|0.075|40001|1|0.1"
        ,
        "5|材料2|icon_yuancheng|177|137|0.195|50003|2|0.8"
        ,
        "6|钻石|icon_13|133|92|0.01|50000|20|0.56"
        ,
        "7|金币|icon_jinbi|90|47|0.195|50001|9|0.57"
        ,
        "8|材料3|icon_rou|44|2|0.195|50004|2|0.8"
    };

    private LotteryConfig()
    {
        _AllKey = new List<string>(_csvAllKey.Split('|'));
        int total = _csvDataArray.Length;

        _DataArray = new string[total][];

        for (int i = 0; i < total; i++)
        {
            _DataArray[i] = _csvDataArray[i].Split('|');
        }
    }

    public static LotteryConfig Instance()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new LotteryConfig();
                }
            }
        }

        return _instance;
    }

    public override void print()
    {
        int row = _DataArray.Length;
        int cell = _DataArray[0].Length;
        for (int i = 0; i < row; i++)
        {
            string temp = i + "row: ";
            for (int j = 0; j < cell; j++)
            {
                temp += _DataArray[i][j] + " ";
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

    /// <summary>
    /// Linear scan with the same result as IndexOf: exact, case-sensitive match, -1 if absent.
    /// </summary>
    private int getTypeNum(string typeName)
    {
        for (int i = 0; i < keynum(); i++)
        {
            if (_AllKey[i] == typeName)
            {
                return i;
            }
        }
        return -1;
    }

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

    /// <summary>
    /// Total of the probability column over all rows; float.Parse throws if any cell is not a
    /// number.
    /// </summary>
    private float arraySum()
    {
        int type = getTypeNum("probability");

        float sum = 0f;
        for (int i = 0; i < _DataArray.Length; i++)
        {
            sum += float.Parse(_DataArray[i][type], CultureInfo.InvariantCulture);
        }

        return sum;
    }

    /// <summary>
    /// Sums column type over the first num rows, so takeSum(0, t) is 0 and takeSum(i + 1, t) minus
    /// takeSum(i, t) is row i's value.
    /// </summary>
    private float takeSum(int num, int type)
    {
        float sum = 0f;
        for (int i = 0; i < num; i++)
        {
            sum += float.Parse(_DataArray[i][type], CultureInfo.InvariantCulture);
        }

        return sum;
    }

    /// <summary>
    /// A single shared generator, so repeated draws continue one sequence instead of reseeding on
    /// each call.
    /// </summary>
    static System.Random rand = new System.Random();
    public int getRandIndex()
    {
        int index = 0;
        // Weights are scaled to thousandths and truncated, so draws resolve only to 0.001.
        // rand.Next excludes its upper bound, so rate lies in [0, allSum / 1000).
        int allSum = (int)(arraySum() * 1000);
        float rate = (float)rand.Next(0, allSum) / 1000;

        int type = getTypeNum("probability");
        // Row i covers [sum of earlier weights, that sum plus its own weight). Example: a draw of
        // 250 gives rate 0.25; rows 0 and 1 end at 0.035 and 0.23, and row 2 covers [0.23, 0.33),
        // so the index is 2.
        for (int i = 0; i < _DataArray.Length; i++)
        {
            float start = takeSum(i, type);
            float end = takeSum(i + 1, type);

            if (rate >= start && rate < end)
            {
                index = i;
                break;
            }
        }

        // If no range holds rate, as can happen through float rounding at the top end, the index
        // stays 0.
        return index;
    }
}
