// Stand-in for the LitJson writer and mapper that the LINE SDK wrapper in src/ uses under the namespace
// UnityJson (UnityJson.cs holds the rest of that file: the ExporterFunc delegates). Written from the callers
// (LineSDKController, ZaldaTra models): JsonWriter writes objects, arrays, property names and values into a
// StringBuilder; JsonMapper.ToJson writes an object's public fields and properties.
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UnityJson
{
	public class JsonWriter
	{
		readonly StringBuilder sb;
		// Per open object or array: whether it already holds an item.
		readonly Stack<bool> filled = new Stack<bool>();
		bool afterName;

		public JsonWriter(StringBuilder sb)
		{
			this.sb = sb;
		}

		void BeforeValue()
		{
			if (afterName)
			{
				afterName = false;
				return;
			}
			if (filled.Count > 0)
			{
				if (filled.Peek())
					sb.Append(',');
				filled.Pop();
				filled.Push(true);
			}
		}

		public void WriteObjectStart()
		{
			BeforeValue();
			sb.Append('{');
			filled.Push(false);
		}

		public void WriteObjectEnd()
		{
			filled.Pop();
			sb.Append('}');
		}

		public void WriteArrayStart()
		{
			BeforeValue();
			sb.Append('[');
			filled.Push(false);
		}

		public void WriteArrayEnd()
		{
			filled.Pop();
			sb.Append(']');
		}

		public void WritePropertyName(string name)
		{
			BeforeValue();
			sb.Append(MiniJSON.Json.Serialize(name)).Append(':');
			afterName = true;
		}

		public void Write(object value)
		{
			BeforeValue();
			sb.Append(MiniJSON.Json.Serialize(value));
		}
	}

	public static class JsonMapper
	{
		public static string ToJson(object obj)
		{
			if (obj == null)
				return "null";
			return JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions { IncludeFields = true });
		}
	}
}
