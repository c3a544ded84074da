/*
 * Base of the local log records, which are sub-messages, so no identifier precedes them. Save
 * writes a type byte and a timestamp, but Load reads only the timestamp: CreateAndLoad first reads
 * the type byte, creates the matching subclass, then lets its Load read the rest. Each subclass
 * sets the type in its constructor and appends its own fields after the base ones.
 */
using System.IO;
using RENVIVIA.Translator;

public class LocalBaseLog : BaseMessage
{
    private LocalLogType type_;
    public long time;

    public LocalBaseLog()
    {
        bSubMessageFlag = true;
    }

    public LocalLogType type
    {
        get { return type_; }
        // Only subclasses assign this, which keeps the byte written by Save tied to the concrete
        // class.
        protected set { type_ = value; }
    }

    public override int GetLength()
    {
        return base.GetLength() +
            Serializer.GetByteLength((byte)type) +
            Serializer.GetLongLength(time);
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        Serializer.SaveByte(stream, (byte)type);
        Serializer.SaveLong(stream, time);
    }

    public override void Load(BinaryReader stream)
    {
        // The type byte is not read here; calling Load directly needs the stream already
        // positioned past it, as CreateAndLoad leaves it.
        time = Serializer.LoadLong(stream);
    }

    public static LocalBaseLog CreateAndLoad(BinaryReader stream)
    {
        LocalLogType type = (LocalLogType)Serializer.LoadByte(stream);
        LocalBaseLog localLog = null;
        switch (type)
        {
            case LocalLogType.Coin:
                localLog = new LocalCoinLog();
                break;
            case LocalLogType.Heart:
                localLog = new LocalHeartLog();
                break;
            case LocalLogType.Item:
                localLog = new LocalItemLog();
                break;
            case LocalLogType.Level:
                localLog = new LocalLevelLog();
                break;
            case LocalLogType.Login:
                localLog = new LocalLoginLog();
                break;
            case LocalLogType.StageOpen:
                localLog = new LocalStageOpenLog();
                break;
        }
        localLog.Load(stream);
        return localLog;
    }
}
