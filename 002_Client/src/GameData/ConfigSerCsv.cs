using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// A config table as rows of T. The table is tab-separated text: a header row naming T's public fields, then one
    /// row a line; a string[] field is split at '|'. Rows are keyed by their first column, as int or as string; a
    /// missing key gives null. load reads the table at once, otherwise on first use.
    /// </summary>
    public class ConfigSerCsv<T> : IEnumerable<T>, IDisposable where T : ConfigBase, new()
    {
        private string _name;
        private List<T> _rows;
        private Dictionary<string, T> _keyed;

        public ConfigSerCsv(string name, bool load)
        {
            _name = name;
            if (load)
            {
                Load();
            }
        }

        public T this[int key]
        {
            get { return this[key.ToString()]; }
        }

        public T this[string key]
        {
            get
            {
                T row;
                return Loaded()._keyed.TryGetValue(key, out row) ? row : null;
            }
        }

        public bool ContainsKey(int key)
        {
            return Loaded()._keyed.ContainsKey(key.ToString());
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Loaded()._rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            _rows = null;
            _keyed = null;
        }

        private ConfigSerCsv<T> Loaded()
        {
            if (_rows == null)
            {
                Load();
            }
            return this;
        }

        private void Load()
        {
            _rows = new List<T>();
            _keyed = new Dictionary<string, T>();
            string text;
            if (!ConfigManager.tables.TryGetValue(_name, out text))
            {
                Debug.LogError("Config table missing: " + _name);
                return;
            }
            string[] lines = text.Replace("\r", string.Empty).Split('\n');
            FieldInfo[] fields = Array.ConvertAll(lines[0].Split('\t'), header => typeof(T).GetField(header));
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Length == 0)
                {
                    continue;
                }
                string[] cells = lines[i].Split('\t');
                T row = new T();
                for (int j = 0; j < fields.Length && j < cells.Length; j++)
                {
                    if (fields[j] != null)
                    {
                        fields[j].SetValue(row, fields[j].FieldType == typeof(string[]) ? cells[j].Split('|') : Convert.ChangeType(cells[j], fields[j].FieldType, CultureInfo.InvariantCulture));
                    }
                }
                _rows.Add(row);
                _keyed[cells[0]] = row;
            }
        }
    }
}
