// Stand-in for SimpleJSON (JSONNode, JSONArray, JSONClass, JSONData), which the LINE SDK wrapper in src/
// uses under the namespace UnityJson (LineSDKController.cs writes UnityJson.JSONArray). Written from those
// callers: Parse reads JSON text, a node is indexed by key or position, a missing key gives null, a value
// converts to its text with (string), and ToString() writes the node back as JSON.
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace UnityJson
{
	public abstract class JSONNode
	{
		public virtual JSONNode this[string key]
		{
			get { return null; }
			set { }
		}

		public virtual JSONNode this[int index]
		{
			get { return null; }
			set { }
		}

		public virtual int Count
		{
			get { return 0; }
		}

		public virtual IEnumerable<JSONNode> Childs
		{
			get { yield break; }
		}

		public virtual string Value
		{
			get { return ToString(); }
		}

		public static implicit operator string(JSONNode node)
		{
			return (object)node == null ? null : node.Value;
		}

		public static JSONNode Parse(string json)
		{
			return FromObject(MiniJSON.Json.Deserialize(json));
		}

		internal static JSONNode FromObject(object value)
		{
			if (value is Dictionary<string, object>)
			{
				JSONClass node = new JSONClass();
				foreach (KeyValuePair<string, object> e in (Dictionary<string, object>)value)
					node[e.Key] = FromObject(e.Value);
				return node;
			}
			if (value is List<object>)
			{
				JSONArray node = new JSONArray();
				foreach (object item in (List<object>)value)
					node.Add(FromObject(item));
				return node;
			}
			if (value == null)
				return null;
			return new JSONData(value);
		}

		internal abstract object ToObject();

		public override string ToString()
		{
			return MiniJSON.Json.Serialize(ToObject());
		}
	}

	public class JSONArray : JSONNode, IEnumerable
	{
		readonly List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < items.Count ? items[index] : null; }
			set
			{
				if (index >= 0 && index < items.Count)
					items[index] = value;
				else
					items.Add(value);
			}
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override IEnumerable<JSONNode> Childs
		{
			get { return items; }
		}

		public void Add(JSONNode item)
		{
			items.Add(item);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		internal override object ToObject()
		{
			List<object> list = new List<object>();
			foreach (JSONNode item in items)
				list.Add(item == null ? null : item.ToObject());
			return list;
		}
	}

	public class JSONClass : JSONNode, IEnumerable
	{
		readonly Dictionary<string, JSONNode> fields = new Dictionary<string, JSONNode>();
		readonly List<string> order = new List<string>();

		public override JSONNode this[string key]
		{
			get
			{
				JSONNode node;
				// A missing key gives a real null here; SimpleJSON instead returns a placeholder
				// node that only compares equal to null.
				return fields.TryGetValue(key, out node) ? node : null;
			}
			set
			{
				if (!fields.ContainsKey(key))
					order.Add(key);
				fields[key] = value;
			}
		}

		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < order.Count ? fields[order[index]] : null; }
			set
			{
				if (index >= 0 && index < order.Count)
					fields[order[index]] = value;
			}
		}

		public override int Count
		{
			get { return order.Count; }
		}

		public override IEnumerable<JSONNode> Childs
		{
			get
			{
				foreach (string key in order)
					yield return fields[key];
			}
		}

		public IEnumerator GetEnumerator()
		{
			foreach (string key in order)
				yield return new KeyValuePair<string, JSONNode>(key, fields[key]);
		}

		internal override object ToObject()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			foreach (string key in order)
				dict[key] = fields[key] == null ? null : fields[key].ToObject();
			return dict;
		}
	}

	public class JSONData : JSONNode
	{
		readonly object data;

		public JSONData(object value)
		{
			data = value;
		}

		public override string Value
		{
			get
			{
				if (data is bool)
					return (bool)data ? "true" : "false";
				if (data is string)
					return (string)data;
				return MiniJSON.Json.Serialize(data);
			}
		}

		internal override object ToObject()
		{
			return data;
		}
	}
}
