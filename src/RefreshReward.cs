/*
 * Holds a pack item's type as a 16-bit short and its amount as an int, serialized in that order
 * with no message identifier and no sub-message flag. Callers must expect exactly these two fields
 * in that order.
 */
using System.IO;

public sealed class RefreshReward
{
    public short packItemType;
    public int packItemAmount;

    public RefreshReward()
    {
    }

    public int GetLength()
    {
        int nLength = 0;

        nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.packItemType);
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(this.packItemAmount);

        return nLength;
    }

    public void Load(BinaryReader stream)
    {
        this.packItemType = RENVIVIA.Translator.Serializer.LoadShort(stream);
        this.packItemAmount = RENVIVIA.Translator.Serializer.LoadInt(stream);
    }

    public void Save(BinaryWriter stream)
    {
        RENVIVIA.Translator.Serializer.SaveShort(stream, this.packItemType);
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.packItemAmount);
    }

}
