/*
 * Request message, nMsgID 10570, whose only payload is a 64-bit user number. GetLength, Save and
 * Load all treat the message ID as an optional header in front of nUserNo. That header is present
 * only while the sub-message flag is false. Because Load checks the header against nMsgID, a
 * stream written with the flag cleared must be read with the flag cleared too.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_GetTurnTableInfo : IMessage
{
    public const int nMsgID = 10570;

    bool bSubMessageFlag = false;

    //==========================================================================================
    // Members
    //==========================================================================================

    public Int64 nUserNo;

    //==========================================================================================
    // RENVIVIA Methods
    //==========================================================================================

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;
        // A set sub-message flag drops the ID from the size, leaving only the user number's
        // length.
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(REQ_GetTurnTableInfo.nMsgID);

        nLength += Serializer.GetLongLength(this.nUserNo);

        return nLength;
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCheckID != REQ_GetTurnTableInfo.nMsgID)
                throw new RENVIVIAException("REQ_GetTurnTableInfo.Load() - Invalid message identifier");
        }

        // When the flag is set, the stream must already be positioned on the user number, since
        // nothing is verified first.
        this.nUserNo = Serializer.LoadLong(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            Serializer.SaveInt(stream, REQ_GetTurnTableInfo.nMsgID);

        Serializer.SaveLong(stream, this.nUserNo);
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
