/*
 * A level log entry that stores level, score, a one-byte medal and a nested in-game stat message
 * after the type byte and time. Save and Load keep that order, and the stat is handed to
 * Serializer's message routines instead of being written field by field.
 */
using System.IO;
using RENVIVIA.Translator;

public class LocalLevelLog : LocalBaseLog
{
    public int level;
    public int score;
    public byte medal;
    public RENVIVIAInGameStat inGameStat;

    public LocalLevelLog()
    {
        type = LocalLogType.Level;
    }

    public override int GetLength()
    {
        return base.GetLength() +
            Serializer.GetIntLength(level) +
            Serializer.GetIntLength(score) +
            Serializer.GetByteLength(medal) +
            Serializer.GetMessageLength(inGameStat);
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        Serializer.SaveInt(stream, level);
        Serializer.SaveInt(stream, score);
        Serializer.SaveByte(stream, medal);
        Serializer.SaveMessage(stream, inGameStat);
    }

    public override void Load(BinaryReader stream)
    {
        base.Load(stream);
        level = Serializer.LoadInt(stream);
        score = Serializer.LoadInt(stream);
        medal = Serializer.LoadByte(stream);
        // A new stat object is made on every load, replacing any earlier one, because LoadMessage
        // fills the instance it is given.
        inGameStat = new RENVIVIAInGameStat();
        Serializer.LoadMessage(stream, inGameStat);
    }
}
