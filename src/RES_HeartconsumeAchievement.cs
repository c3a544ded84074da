/*
 * Carries one integer result code as a response message. Save writes an optional message
 * identifier and then resultCode. Load checks the identifier and reads resultCode back, and
 * GetLength adds up the same parts. The sub-message flag, set before any of these calls, decides
 * whether the identifier is included. It must match on the sending and receiving sides.
 */
using System.IO;

// ReSharper disable once CheckNamespace
public sealed class RES_HeartconsumeAchievement : RENVIVIA.IMessage
{
    public const int nMsgID = 143077018;
    private bool bSubMessageFlag;

    public int resultCode;

    public RES_HeartconsumeAchievement()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 143077018;
    }

    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += RENVIVIA.Translator.Serializer.GetIntLength(143077018);
        }

        // resultCode is measured through the Serializer, the same helper Save and Load use, so the
        // counted length follows whatever width it writes.
        length += RENVIVIA.Translator.Serializer.GetIntLength(this.resultCode);
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(143077018));
        }

        RENVIVIA.Translator.Serializer.SaveInt(stream, this.resultCode);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong identifier throws before resultCode is read, leaving the previous resultCode
            // unchanged.
            if (nMsgId != 143077018)
            {
                throw new RENVIVIA.RENVIVIAException("RES_HeartconsumeAchievement.Load() - Invalid message identifier");
            }
        }

        this.resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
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
