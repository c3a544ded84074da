/*
 * Removes from a SortedList every entry that matches a predicate.
 */
using System;
using System.Collections.Generic;

public static class SortedListExtension
{
	public static void RemoveIf<K, V>(this SortedList<K, V> records, Predicate<KeyValuePair<K, V>> predicate)
	{
		// The matching keys are collected first, because removing from a SortedList while looping
		// over it throws.
		List<K> keys = new List<K>();
		foreach (KeyValuePair<K, V> item in records)
		{
			if (predicate(item))
			{
				keys.Add(item.Key);
			}
		}
		foreach (K item2 in keys)
		{
			records.Remove(item2);
		}
	}
}
