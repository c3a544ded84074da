public static class MUtilUnity
{
	/// <summary>
	/// True for null and for a Unity object that has been destroyed.
	/// </summary>
	public static bool IsNullOrDestroyed(this object obj)
	{
		if (ReferenceEquals(obj, null))
		{
			return true;
		}
		UnityEngine.Object unityObject = obj as UnityEngine.Object;
		if (!ReferenceEquals(unityObject, null))
		{
			return unityObject == null;
		}
		return false;
	}
}
