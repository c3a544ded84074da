namespace UnityJson
{
	/// <summary>
	/// Reads one native reply: set jsonString, then makeReader. GetVal gives a top-level value as
	/// text (an object as its JSON, a missing key as string.Empty); GetValJsonNode gives it as a node.
	/// </summary>
	public class ZaldaTraJSONUtil
	{
		public string jsonString;
		private JSONNode mRoot;

		public ZaldaTraJSONUtil ()
		{
		}

		public void makeReader()
		{
			mRoot = JSONNode.Parse (jsonString);
		}

		public string GetVal(string aKey)
		{
			JSONNode node = GetValJsonNode (aKey);
			if ((object)node == null)
			{
				return string.Empty;
			}
			return node.Value;
		}

		public JSONNode GetValJsonNode(string aKey)
		{
			if ((object)mRoot == null)
			{
				return null;
			}
			return mRoot[aKey];
		}
	}
}
