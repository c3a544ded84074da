/*
 * Carries a list of bytes after the DataValue fields, saved as an int count followed by one byte
 * per entry in index order.
 */
using System.Collections.Generic;
using System.IO;
using RENVIVIA.Translator;

public class BonusLEvelRewardStatus : DataValue
{
    public List<byte> value;

    public BonusLEvelRewardStatus()
    {
        // Created here so Load can append to it without a null check.
        value = new List<byte>();
    }

    public override int GetLength()
    {
        int nLength = base.GetLength();
        for (int i = 0, ni = value.Count; i < ni; i++)
        {
            nLength += Serializer.GetByteLength(value[i]);
        }
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        int ni = value.Count;
        Serializer.SaveInt(stream, ni);
        for (int i = 0; i < ni; i++)
        {
            Serializer.SaveByte(stream, value[i]);
        }
    }

    public override void Load(BinaryReader stream)
    {
        base.Load(stream);
        // The count read here sets how many bytes follow; zero or a negative count reads none and
        // leaves the list as it was.
        int ni = Serializer.LoadInt(stream);
        for (int i = 0; i < ni; i++)
        {
            // Entries go after any already in the list, so loading into a used instance keeps the
            // earlier bytes first.
            value.Add(Serializer.LoadByte(stream));
        }
    }
}
