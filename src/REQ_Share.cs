/*
 * Encodes a share request that carries only the user number, with the message identifier in front
 * unless the sub-message flag is set. GetLength, Save and Load follow that same layout, so a
 * change to one must be made in all three.
 */
using System.IO;
using System.Net;

using RENVIVIA;
using RENVIVIA.Translator;


#region Messages




public sealed class REQ_Share : RENVIVIA.IMessage
{
    public const int nMsgID = 10310;
    private bool bSubMessageFlag = false;

    public long userNo;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nCount = 0;

        if (bSubMessageFlag == false)
            nCount += Serializer.GetIntLength(nMsgID);
        nCount += Serializer.GetLongLength(userNo);

        return nCount;
    }

    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveLong(stream, userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTmpID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Throws before userNo is touched when the header is not 10310, so a failed Load
            // leaves the previous userNo in place.
            if (nTmpID != nMsgID)
            {
                throw new RENVIVIAException("REQ_Share.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

#endregion
