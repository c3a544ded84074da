using UnityJson;

namespace ZaldaTra
{
	/// <summary>
	/// One reply from the native side, as LineSDKController.getResponseModel reads it.
	/// </summary>
	public class ZaldaTraResponseModel
	{
		public ZaldaTraResponseModel ()
		{
		}

		public int status { get; set; }

		public short command { get; set; }

		public string serviceId { get; set; }

		public string transactionId { get; set; }

		public JSONNode RstMsg { get; set; }
	}
}
