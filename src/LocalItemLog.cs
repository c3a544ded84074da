/*
 * An item log entry that adds a reward type and an int delta after the type byte and time.
 */
using System.IO;
using RENVIVIA.Translator;

public class LocalItemLog : LocalBaseLog
{
    public CommonRewardType id;
    public int delta;

    public LocalItemLog()
    {
        type = LocalLogType.Item;
    }

    public override int GetLength()
    {
        return base.GetLength() +
            Serializer.GetShortLength((short)id) +
            Serializer.GetIntLength(delta);
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        // The reward type is written as a short, so only its low 16 bits reach the stream;
        // UserAsset's helpers write the same enum as a full int.
        Serializer.SaveShort(stream, (short)id);
        Serializer.SaveInt(stream, delta);
    }

    public override void Load(BinaryReader stream)
    {
        base.Load(stream);
        id = (CommonRewardType)Serializer.LoadShort(stream);
        delta = Serializer.LoadInt(stream);
    }
}
