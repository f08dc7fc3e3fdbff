using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Core.CSV;
using UnityEngine;

/// <summary>
/// Writes edited data back. A castle map saved by the editor takes the place of the row with its
/// id in the loaded table, or joins it, and the whole table is written as CSV (a header of its
/// fields, then a row a map) to TemplateCastleMap.csv in the data folder.
/// </summary>
public class ToolFile
{
	public static void SaveDataToCSV(ref TemplateCastleMap map)
	{
		Dictionary<object, TemplateCastleMap> table = CSVManager.GetInstance().GetCsv<TemplateCastleMap>();
		table[map.id] = map;
		FieldInfo[] fields = typeof(TemplateCastleMap).GetFields();
		StringBuilder csv = new StringBuilder();
		for (int i = 0; i < fields.Length; i++)
		{
			csv.Append(i == 0 ? string.Empty : ",").Append(fields[i].Name);
		}
		csv.AppendLine();
		foreach (TemplateCastleMap row in table.Values)
		{
			for (int i = 0; i < fields.Length; i++)
			{
				csv.Append(i == 0 ? string.Empty : ",").Append(Convert.ToString(fields[i].GetValue(row)));
			}
			csv.AppendLine();
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "TemplateCastleMap.csv"), csv.ToString());
	}
}
