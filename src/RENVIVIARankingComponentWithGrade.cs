/*
 * Writes two longs and an int grade, optionally preceded by a big-endian nMsgID header controlled
 * by the sub-message flag. GetLength, Save and Load apply the same header condition and field
 * order, id, scoreValue, grade. The flag therefore has to match on the writing and reading side,
 * and be set before serializing.
 */
using RENVIVIA;

/// <summary>
/// Same layout as RENVIVIARankingComponent plus a trailing int grade; the distinct nMsgID lets a reader
/// reject one form sent as the other.
/// </summary>
public sealed class RENVIVIARankingComponentWithGrade : IMessage
{
    public const int nMsgID = 180220858;

    private bool bSubMessageFlag = false;

    public long id;
    public long scoreValue;
    public int grade;


    public RENVIVIARankingComponentWithGrade()
    {
        
    }


    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int len = 0;

        // The header is counted only when it will be written, as in Save and Load.
        if (!this.bSubMessageFlag)
            len += Translator.Serializer.GetIntLength(nMsgID);

        

        len += Translator.Serializer.GetLongLength(this.id);
        
        len += Translator.Serializer.GetLongLength(this.scoreValue);
        
        // grade is the only term beyond the two longs, and it is counted, written and read last.
        len += Translator.Serializer.GetIntLength(this.grade);
        

        return len;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        
        Translator.Serializer.SaveLong(stream, this.id);
        
        Translator.Serializer.SaveLong(stream, this.scoreValue);
        
        Translator.Serializer.SaveInt(stream, this.grade);
        
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The local id is only the header value; the long field is set through this.id
            // afterwards.
            int id = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // On a wrong identifier the exception is thrown before id, scoreValue or grade are
            // touched.
            if (id != nMsgID)
                throw new RENVIVIAException("RENVIVIARankingComponentWithGrade.Load() - Invalid message identifier");
        }

        

        this.id = Translator.Serializer.LoadLong(stream);

        this.scoreValue = Translator.Serializer.LoadLong(stream);

        this.grade = Translator.Serializer.LoadInt(stream);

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
