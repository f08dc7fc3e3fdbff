using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace Core.CSV
{
	/// <summary>
	/// Holds the Template* tables, each read from Resources/CSV/&lt;Template&gt;.csv: a header row of
	/// field names, then one row a record keyed by its first column. A key may be asked for as an
	/// int or as a string.
	/// </summary>
	public class CSVManager
	{
		private static CSVManager _instance;

		private Dictionary<Type, object> _tables = new Dictionary<Type, object>();

		public static CSVManager GetInstance()
		{
			if (_instance == null)
			{
				_instance = new CSVManager();
			}
			return _instance;
		}

		public Dictionary<object, T> GetCsv<T>() where T : BaseTemplate
		{
			object table;
			if (_tables.TryGetValue(typeof(T), out table))
			{
				return (Dictionary<object, T>)table;
			}
			return null;
		}

		public T GetData<T>(object key) where T : BaseTemplate
		{
			Dictionary<object, T> table = GetCsv<T>();
			T row;
			if (table != null && key != null && table.TryGetValue(key, out row))
			{
				return row;
			}
			return null;
		}

		public void Load<T>() where T : BaseTemplate, new()
		{
			TextAsset asset = Resources.Load<TextAsset>("CSV/" + typeof(T).Name);
			Dictionary<object, T> table = new Dictionary<object, T>(new KeyComparer());
			List<string[]> rows = ParseRows(asset.text);
			string[] header = rows[0];
			for (int r = 1; r < rows.Count; r++)
			{
				T row = new T();
				for (int c = 0; c < header.Length && c < rows[r].Length; c++)
				{
					FieldInfo field = typeof(T).GetField(header[c].Trim());
					if (field != null)
					{
						field.SetValue(row, ParseValue(rows[r][c], field.FieldType));
					}
				}
				table[rows[r][0]] = row;
			}
			_tables[typeof(T)] = table;
		}

		private static object ParseValue(string text, Type type)
		{
			if (type == typeof(int))
			{
				return text.Length == 0 ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
			}
			if (type == typeof(float))
			{
				return text.Length == 0 ? 0f : float.Parse(text, CultureInfo.InvariantCulture);
			}
			return text;
		}

		/// <summary>
		/// Splits the text into rows of comma-separated cells, leaving out empty lines.
		/// </summary>
		private static List<string[]> ParseRows(string text)
		{
			List<string[]> rows = new List<string[]>();
			foreach (string line in text.Split('\n'))
			{
				string row = line.TrimEnd('\r');
				if (row.Length > 0)
				{
					rows.Add(row.Split(','));
				}
			}
			return rows;
		}

		/// <summary>
		/// Keys compare by their text, so 1000 and "1000" find the same row.
		/// </summary>
		private class KeyComparer : IEqualityComparer<object>
		{
			public new bool Equals(object a, object b)
			{
				return a.ToString() == b.ToString();
			}

			public int GetHashCode(object key)
			{
				return key.ToString().GetHashCode();
			}
		}
	}
}
