// Stand-in for Unity's JsonUtility and ISerializationCallbackReceiver: JSON of the fields Unity's serializer keeps
// (public, or marked SerializeField; not static, readonly or NonSerialized) of numbers, bools, strings, enums, lists,
// arrays and [Serializable] classes and structs. Fields of any other type are left out, as Unity leaves them out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();

		void OnAfterDeserialize();
	}

	public static class JsonUtility
	{
		public static string ToJson(object obj)
		{
			if (obj == null) return string.Empty;
			var stream = new MemoryStream();
			using (var writer = new Utf8JsonWriter(stream))
			{
				WriteObject(writer, obj);
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		public static T FromJson<T>(string json)
		{
			if (string.IsNullOrEmpty(json)) return default(T);
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return (T)ReadObject(document.RootElement, typeof(T));
			}
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool kept = field.IsPublic || field.IsDefined(typeof(SerializeField), true);
					if (kept && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(field.FieldType)) yield return field;
				}
			}
		}

		static bool Serializable(Type type)
		{
			if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return true;
			if (type.IsArray) return type.GetArrayRank() == 1 && Serializable(type.GetElementType());
			// Nested lists and arrays of arrays pass this check, so they are written and read in
			// this stub, where Unity skips fields of such types.
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(type.GetGenericArguments()[0]);
			// Vector3, Color and the other math structs of these stubs carry no [Serializable], so
			// fields of those types are dropped here, where Unity writes each one as an object of
			// its components.
			return type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && !typeof(IEnumerable).IsAssignableFrom(type);
		}

		static void WriteObject(Utf8JsonWriter writer, object obj)
		{
			var receiver = obj as ISerializationCallbackReceiver;
			if (receiver != null) receiver.OnBeforeSerialize();
			writer.WriteStartObject();
			foreach (FieldInfo field in Fields(obj.GetType()))
			{
				writer.WritePropertyName(field.Name);
				WriteValue(writer, field.GetValue(obj), field.FieldType);
			}
			writer.WriteEndObject();
		}

		static void WriteValue(Utf8JsonWriter writer, object value, Type type)
		{
			if (type == typeof(string))
			{
				writer.WriteStringValue((string)value ?? string.Empty);
			}
			else if (type == typeof(bool))
			{
				writer.WriteBooleanValue((bool)value);
			}
			else if (type.IsEnum)
			{
				writer.WriteNumberValue(Convert.ToInt64(value));
			}
			else if (type.IsPrimitive)
			{
				writer.WriteRawValue(Convert.ToString(value is char ? (int)(char)value : value, System.Globalization.CultureInfo.InvariantCulture));
			}
			else if (type.IsArray || typeof(IList).IsAssignableFrom(type))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				writer.WriteStartArray();
				if (value != null)
				{
					foreach (object item in (IList)value) WriteValue(writer, item, element);
				}
				writer.WriteEndArray();
			}
			else
			{
				WriteObject(writer, value ?? New(type));
			}
		}

		static object New(Type type)
		{
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
		}

		static object ReadObject(JsonElement json, Type type)
		{
			object obj = New(type);
			if (json.ValueKind == JsonValueKind.Object)
			{
				foreach (FieldInfo field in Fields(type))
				{
					JsonElement value;
					if (json.TryGetProperty(field.Name, out value)) field.SetValue(obj, ReadValue(value, field.FieldType));
				}
			}
			var receiver = obj as ISerializationCallbackReceiver;
			if (receiver != null) receiver.OnAfterDeserialize();
			return obj;
		}

		static object ReadValue(JsonElement json, Type type)
		{
			if (type == typeof(string)) return json.ValueKind == JsonValueKind.String ? json.GetString() : string.Empty;
			if (type == typeof(bool)) return json.ValueKind == JsonValueKind.True;
			if (type.IsEnum) return Enum.ToObject(type, json.ValueKind == JsonValueKind.Number ? json.GetInt64() : 0L);
			if (type.IsPrimitive)
			{
				if (json.ValueKind != JsonValueKind.Number) return Activator.CreateInstance(type);
				object number = type == typeof(float) || type == typeof(double) ? json.GetDouble() : json.GetInt64();
				return Convert.ChangeType(number, type, System.Globalization.CultureInfo.InvariantCulture);
			}
			if (type.IsArray || typeof(IList).IsAssignableFrom(type))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				var items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
				if (json.ValueKind == JsonValueKind.Array)
				{
					foreach (JsonElement item in json.EnumerateArray()) items.Add(ReadValue(item, element));
				}
				if (!type.IsArray) return items;
				Array array = Array.CreateInstance(element, items.Count);
				items.CopyTo(array, 0);
				return array;
			}
			return ReadObject(json, type);
		}
	}
}
