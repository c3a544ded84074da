/*
 * Holds one friend's mid, picture URL and display name. ToJson writes them as a flat JSON object
 * whose keys match the property names.
 */
using UnityJson;
using System.Text;

namespace ZaldaTra
{
	public class ZaldaTraFriendModel
	{
		public ZaldaTraFriendModel ()
		{
		}

		public string mid { get; set; }

		public string pictureUrl { get; set; }

		public string displayName { get; set; }

		public string ToJson()
		{
			StringBuilder builder = new StringBuilder ();
			JsonWriter writer = new JsonWriter (builder);

			writer.WriteObjectStart ();

			writer.WritePropertyName ("mid");
			writer.Write (mid);

			writer.WritePropertyName ("pictureUrl");
			writer.Write (pictureUrl);

			writer.WritePropertyName ("displayName");
			writer.Write (displayName);

			writer.WriteObjectEnd ();
			return builder.ToString ();
		}
	}
}
