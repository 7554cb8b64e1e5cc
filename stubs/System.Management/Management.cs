// Stand-in for System.Management (WMI), which Mono does not implement. Only the members the Toolkit
// calls: a query "select * from <Class>" answers with the rows of the table file <Class>.txt that
// lies beside this assembly (first line: property names, then one object a line, '|' between fields).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class ManagementObjectSearcher : IDisposable
	{
		private readonly string _query;

		public ManagementObjectSearcher(string queryString)
		{
			_query = queryString;
		}

		public ManagementObjectCollection Get()
		{
			Match m = Regex.Match(_query, @"^\s*select\s+\*\s+from\s+(\w+)\s*$", RegexOptions.IgnoreCase);
			if (!m.Success)
				throw new ManagementException("Invalid query: " + _query);
			string file = Path.Combine(Path.GetDirectoryName(typeof(ManagementObjectSearcher).Assembly.Location), m.Groups[1].Value + ".txt");
			if (!File.Exists(file))
				throw new ManagementException("Invalid class: " + m.Groups[1].Value);

			List<ManagementObject> rows = new List<ManagementObject>();
			string[] names = null;
			foreach (string line in File.ReadAllLines(file))
			{
				if (line.Trim().Length == 0 || line.StartsWith("#"))
					continue;
				string[] fields = line.Split('|');
				if (names == null)
				{
					names = fields;
					continue;
				}
				PropertyDataCollection props = new PropertyDataCollection();
				for (int i = 0; i < names.Length; i++)
					props.Add(names[i].Trim(), i < fields.Length ? fields[i].Trim() : null);
				rows.Add(new ManagementObject(props));
			}
			return new ManagementObjectCollection(rows);
		}

		public void Dispose()
		{
		}
	}

	public class ManagementObjectCollection : IEnumerable, IDisposable
	{
		private readonly List<ManagementObject> _rows;

		internal ManagementObjectCollection(List<ManagementObject> rows)
		{
			_rows = rows;
		}

		public int Count
		{
			get { return _rows.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _rows.GetEnumerator();
		}

		public void Dispose()
		{
		}
	}

	public class ManagementObject : IDisposable
	{
		private readonly PropertyDataCollection _properties;

		internal ManagementObject(PropertyDataCollection properties)
		{
			_properties = properties;
		}

		public PropertyDataCollection Properties
		{
			get { return _properties; }
		}

		public void Dispose()
		{
		}
	}

	public class PropertyDataCollection
	{
		private readonly Dictionary<string, PropertyData> _items = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

		internal void Add(string name, object value)
		{
			_items[name] = new PropertyData(name, value);
		}

		public PropertyData this[string propertyName]
		{
			get
			{
				PropertyData p;
				if (!_items.TryGetValue(propertyName, out p))
					throw new ManagementException("Not found: " + propertyName);
				return p;
			}
		}
	}

	public class PropertyData
	{
		internal PropertyData(string name, object value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }

		public object Value { get; private set; }
	}

	public class ManagementException : SystemException
	{
		public ManagementException(string message) : base(message)
		{
		}
	}
}
