/*
 * Bitwise enum flag tests made by unboxing both operands to int; any exception is logged and
 * answered with false.
 */
using System;

public static class ExtensionMethods
{
	public static bool IsOneOf<T>(this Enum type, T value) {
		try
		{
			// Any shared bit suffices: 6 and 2 give true.
			return ((int)(object)type & (int)(object)value) != 0;
		}
		catch (Exception ex)
		{
			Logger.LogWarning(ex.StackTrace);
			Logger.LogError(ex.Message);
			return false;
		}
	}

	public static bool HasFlag<T>(this Enum type, T value)
	{
		try
		{
			return ((int)(object)type & (int)(object)value) == (int)(object)value;
		}
		catch (Exception ex)
		{
			Logger.LogWarning(ex.StackTrace);
			Logger.LogError(ex.Message);
			return false;
		}
	}
}
