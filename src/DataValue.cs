/*
 * Extends BaseValue with two protected ints saved after the key, so the stream reads identifier,
 * dirty, key, _val1, _val2; UserAsset and UserStage expose these slots under their own property
 * names.
 */
using System.IO;
using RENVIVIA.Translator;

public class DataValue : BaseValue
{
    protected int _val1 = 0;
    protected int _val2 = 0;

    public DataValue()
    {
        // Runs after BaseValue's constructor, so every DataValue-derived object expects this
        // identifier on Load.
        nMsgID = 63605365;
    }

    public override int GetLength()
    {
        return base.GetLength() +
            Serializer.GetIntLength(_val1) +
            Serializer.GetIntLength(_val2);
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        Serializer.SaveInt(stream, _val1);
        Serializer.SaveInt(stream, _val2);
    }

    public override void Load(BinaryReader stream)
    {
        base.Load(stream);
        _val1 = Serializer.LoadInt(stream);
        _val2 = Serializer.LoadInt(stream);
    }
}
