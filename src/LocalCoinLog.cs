/*
 * A coin log entry whose record is the type byte, the long time and an int delta, in that order.
 */
using System.IO;
using RENVIVIA.Translator;

public class LocalCoinLog : LocalBaseLog
{
    public int delta;

    public LocalCoinLog()
    {
        // This is the byte CreateAndLoad matches to rebuild a LocalCoinLog.
        type = LocalLogType.Coin;
    }

    public override int GetLength()
    {
        return base.GetLength() +
            Serializer.GetIntLength(delta);
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        Serializer.SaveInt(stream, delta);
    }

    public override void Load(BinaryReader stream)
    {
        base.Load(stream);
        delta = Serializer.LoadInt(stream);
    }
}
