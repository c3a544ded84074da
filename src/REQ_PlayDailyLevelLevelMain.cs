/*
 * Serializes a message with no payload. With the sub-message flag clear it is just the big-endian
 * message ID, which Load verifies. With the flag set, Save writes nothing, Load reads nothing and
 * GetLength returns zero.
 */
using UnityEngine;

public sealed class REQ_PlayDailyLevelLevelMain : RENVIVIA.IMessage
{
	public const int nMsgID = 10906;

	private bool bSubMessageFlag;

	public REQ_PlayDailyLevelLevelMain()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		return num + 0;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Load throws RENVIVIAException on any other ID, so a misrouted stream fails here.
			if (num != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_PlayDailyLevelLevelMain.Load() - Invalid message identifier");
			}
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
