/*
 * Holds a pack item's type and amount as two ints, written and read in that order with no
 * identifier header and no sub-message flag. Unlike RefreshReward, the type here is a full int, so
 * the two layouts are not interchangeable.
 */
using System.IO;

public sealed class ShopPackItemData
{
    public int packItemType;
    public int packItemAmount;

    public ShopPackItemData()
    {
    }

    public int GetLength()
    {
        int nLength = 0;

        nLength += RENVIVIA.Translator.Serializer.GetIntLength(this.packItemType);
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(this.packItemAmount);

        return nLength;
    }

    public void Load(BinaryReader stream)
    {
        this.packItemType = RENVIVIA.Translator.Serializer.LoadInt(stream);
        this.packItemAmount = RENVIVIA.Translator.Serializer.LoadInt(stream);
    }

    public void Save(BinaryWriter stream)
    {
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.packItemType);
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.packItemAmount);
    }

}
