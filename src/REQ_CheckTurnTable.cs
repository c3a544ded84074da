/*
 * Request message, nMsgID 10560, that carries a single 64-bit user number. Save writes the ID and
 * then nUserNo. Load reads them back in the same order and rejects a stream whose leading ID
 * differs. GetLength adds up the bytes of those same items. The sub-message flag is read by all
 * three methods, so it must hold the same value when a message is measured, written and read.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_CheckTurnTable : IMessage
{
    public const int nMsgID = 10560;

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
        // With the flag set, no ID header is counted, matching Save and Load, which also skip it.
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(REQ_CheckTurnTable.nMsgID);

        nLength += Serializer.GetLongLength(this.nUserNo);

        return nLength;
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The raw int is converted from network (big-endian) byte order to host order before
            // it is compared with nMsgID.
            Int32 nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCheckID != REQ_CheckTurnTable.nMsgID)
                throw new RENVIVIAException("REQ_CheckTurnTable.Load() - Invalid message identifier");
        }

        this.nUserNo = Serializer.LoadLong(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            Serializer.SaveInt(stream, REQ_CheckTurnTable.nMsgID);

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
