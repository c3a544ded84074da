/*
 * Request message that sends two long event keys, discountEventKey and chanceEventKey, and
 * implements RENVIVIA.IMessage by writing and reading them through RENVIVIA.Translator.Serializer.
 * GetLength, Save and Load must walk the fields in the same order: the message id first unless the
 * sub-message flag is set, then the discount key, then the chance key. If one method changes order
 * or adds a field, the others must change with it.
 */
using System.IO;
using UnityEngine;


using System.Xml.Serialization;

public sealed class REQ_OneKeyTreasureBoxOpen : RENVIVIA.IMessage
{
    public const int nMsgID = 11150;

    public long discountEventKey;

    public long chanceEventKey;

    /// <summary>
    /// When true, the id prefix is left out of GetLength, Save and Load alike. It starts false and
    /// changes only through SetSubMessageFlag.
    /// </summary>
    private bool bSubMessageFlag;

    public REQ_OneKeyTreasureBoxOpen()
    {
        bSubMessageFlag = false;
    }
    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(discountEventKey);
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(chanceEventKey);

        return nLength;
    }

    public override void Save(BinaryWriter SaveStream)
    {
        if (!bSubMessageFlag)
        {
            RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nMsgID);
        }

        RENVIVIA.Translator.Serializer.SaveLong(SaveStream, discountEventKey);
        RENVIVIA.Translator.Serializer.SaveLong(SaveStream, chanceEventKey);
    }

    public override void Load(BinaryReader LoadStream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
            // On a mismatch the id has already been consumed from the stream, and neither key is
            // assigned.
            if (nMessageID != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_OneKeyTreasureBoxOpen.Load() - Invalid message identifier");
            }
        }

        discountEventKey = RENVIVIA.Translator.Serializer.LoadLong(LoadStream);
        chanceEventKey = RENVIVIA.Translator.Serializer.LoadLong(LoadStream);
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
