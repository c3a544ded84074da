/*
 * Lets JsonUtility handle collections it cannot serialize directly. The list wrapper stores the
 * list in a serialized field. The dictionary wrapper copies entries into parallel key and value
 * lists before serializing, and rebuilds the dictionary from them after deserializing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Serialization<T>
{
	[SerializeField]
	private List<T> target;
	public Serialization(List<T> target)
	{
		this.target = target;
	}
	public List<T> ToList()
	{
		return target;
	}
}

[Serializable]
public class Serialization<TKey, TValue> : ISerializationCallbackReceiver
{
	[SerializeField]
	private List<TKey> keys;
	[SerializeField]
	private List<TValue> values;

	private Dictionary<TKey, TValue> target;
	public Serialization(Dictionary<TKey, TValue> target)
	{
		this.target = target;
	}
	public Dictionary<TKey, TValue> ToDictionary()
	{
		return target;
	}

	public void OnBeforeSerialize()
	{
		// A Dictionary enumerates Keys and Values in matching order, so index i in both lists
		// belongs to the same entry.
		keys = new List<TKey>(target.Keys);
		values = new List<TValue>(target.Values);
	}

	public void OnAfterDeserialize()
	{
		// Pairs entries only up to the shorter list; for example, 3 keys and 2 values give 2
		// entries. A repeated key makes Add throw.
		var count = Math.Min(keys.Count, values.Count);
		target = new Dictionary<TKey, TValue>(count);
		for (var i = 0; i < count; ++i)
		{
			target.Add(keys[i], values[i]);
		}
	}
}
