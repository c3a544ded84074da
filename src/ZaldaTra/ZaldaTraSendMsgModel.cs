namespace ZaldaTra
{
	/// <summary>
	/// One named part of a channel message; ZaldaTraChannelModel writes it as {name: valueStr}.
	/// </summary>
	public class ZaldaTraSendMsgModel
	{
		public ZaldaTraSendMsgModel ()
		{
		}

		public string name { get; set; }

		public string valueStr { get; set; }
	}
}
