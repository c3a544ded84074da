/*
 * Serializes the product ids with UnityJson's JsonWriter into a StringBuilder, so that one object
 * holding a single productIds array comes back as text.
 */
using System.Collections;
using System.Text;
using UnityJson;

namespace ZaldaTra
{
	/// <summary>
	/// The product ids a product-info request asks about, written as {"productIds":[...]}.
	/// </summary>
	public class ZaldaTraPurchaseProductsModel
	{
		public ZaldaTraPurchaseProductsModel ()
		{
		}

		public ArrayList productIds { get; set; }

		public string ToJson()
		{
			StringBuilder builder = new StringBuilder ();
			JsonWriter writer = new JsonWriter (builder);

			writer.WriteObjectStart ();

			writer.WritePropertyName ("productIds");
			writer.WriteArrayStart ();
			// A null list still writes an empty array, giving {"productIds":[]}.
			if (productIds != null)
			{
				foreach (object productId in productIds)
				{
					writer.Write (productId);
				}
			}
			writer.WriteArrayEnd ();

			writer.WriteObjectEnd ();
			// The text is complete only after WriteObjectEnd has closed the object.
			return builder.ToString ();
		}
	}
}
