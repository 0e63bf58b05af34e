using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Rows of one tab-separated data file. The first line names the fields of T, each later non-empty
/// line is a row.
/// </summary>
public class StaticDataTable<T> where T : new()
{
    public List<T> Data = new List<T>();

    /// <summary>
    /// Reads Resources/&lt;name&gt;.txt. An empty cell leaves a string field "" and any other field at
    /// its default.
    /// </summary>
    public StaticDataTable(string name)
    {
        string[] lines = Resources.Load<TextAsset>(name).text.Split('\n');
        string[] header = lines[0].TrimEnd('\r').Split('\t');
        for (int l = 1; l < lines.Length; l++)
        {
            string line = lines[l].TrimEnd('\r');
            if (line.Trim().Length == 0)
            {
                continue;
            }
            string[] cells = line.Split('\t');
            T row = new T();
            for (int i = 0; i < header.Length; i++)
            {
                FieldInfo field = typeof(T).GetField(header[i]);
                string cell = i < cells.Length ? cells[i] : "";
                if (cell.Length == 0 && field.FieldType != typeof(string))
                {
                    continue;
                }
                field.SetValue(row, Convert.ChangeType(cell, field.FieldType, CultureInfo.InvariantCulture));
            }
            Data.Add(row);
        }
    }
}
