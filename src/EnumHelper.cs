/*
 * Parses a string into a value of the given enum type, logging failures and returning int.MinValue
 * instead.
 */
using System;

public static class EnumHelper {
	public static object Parse(Type type, string val) { 
		try {
			return System.Enum.Parse (type, val);
		} catch (Exception e) {
			Logger.LogError (e);
		}
		return int.MinValue;
	}
}
