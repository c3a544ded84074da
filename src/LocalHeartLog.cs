/*
 * A heart log entry whose record is the type byte, the long time and a one-byte delta.
 */
using System.IO;
using RENVIVIA.Translator;

public class LocalHeartLog : LocalBaseLog
{
    /// <summary>
    /// Stored as a byte, so the value ranges from 0 to 255 and cannot be negative.
    /// </summary>
    public byte delta;

    public LocalHeartLog()
    {
        type = LocalLogType.Heart;
    }

    public override int GetLength()
    {
        return base.GetLength() +
            Serializer.GetByteLength(delta);
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        Serializer.SaveByte(stream, delta);
    }

    public override void Load(BinaryReader stream)
    {
        base.Load(stream);
        delta = Serializer.LoadByte(stream);
    }
}
