/*
 * Response message, nMsgID 10561, carrying an int error code and a boolean enable value. Save and
 * Load handle the items in the same order: ID, nErrCode, enable. GetLength sums those same three
 * items. A field added to one of these methods must therefore be added to all three at the same
 * position. With the sub-message flag set, the ID is neither counted, written nor expected.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_CheckTurnTable : IMessage
{
    public const int nMsgID = 10561;

    bool bSubMessageFlag = false;

    //==========================================================================================
    // Members
    //==========================================================================================

    public Int32 nErrCode;
    public Boolean enable;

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
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(RES_CheckTurnTable.nMsgID);

        nLength += Serializer.GetIntLength(this.nErrCode);
        nLength += Serializer.GetBooleanLength(this.enable);

        return nLength;
    }

    public override void Save(BinaryWriter Stream)
    {
        if (!this.bSubMessageFlag)
            Serializer.SaveInt(Stream, RES_CheckTurnTable.nMsgID);

        Serializer.SaveInt(Stream, this.nErrCode);
        Serializer.SaveBoolean(Stream, this.enable);
    }

    public override void Load(BinaryReader Stream)
    {
        // If the flag is set, the reader is assumed to sit directly on nErrCode, with no
        // identifier check.
        if (!this.bSubMessageFlag)
        {
            // Throws RENVIVIAException if the stream holds another message's ID, so the fields are
            // never misread.
            Int32 nCheckID = IPAddress.NetworkToHostOrder(Stream.ReadInt32());
            if (nCheckID != RES_CheckTurnTable.nMsgID)
                throw new RENVIVIAException("RES_CheckTurnTable.Load() - Invalid message identifier");
        }

        // Reads follow exactly the order Save wrote the values; swapping these two lines would
        // misalign both fields.
        this.nErrCode = Serializer.LoadInt(Stream);
        this.enable = Serializer.LoadBoolean(Stream);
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
