namespace ZaldaTra
{
	/// <summary>
	/// One request to the native side; ZaldaTraController.call writes every member out as JSON.
	/// </summary>
	public class ZaldaTraRequestDataModel
	{
		public ZaldaTraRequestDataModel ()
		{
		}

		public string serviceId { get; set; }

		public string transactionId { get; set; }

		public string request { get; set; }

		public string callbackName { get; set; }

		public string gameObjectName { get; set; }

		public long registTime { get; set; }
	}
}
