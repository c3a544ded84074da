/*
 * A stage-unlock log record that appends one short stage number after the LocalBaseLog fields,
 * with size, write and read kept in the same order.
 */
using UnityEngine;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public class LocalStageOpenLog : LocalBaseLog 
{
	public	short	unlockStage;
	public LocalStageOpenLog()
		: base()
    {
		type = LocalLogType.StageOpen;
        return;
    }
	
	public override int GetLength()
    {
        return base.GetLength()
            + Serializer.GetShortLength(unlockStage);
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        Serializer.SaveShort(stream, unlockStage);
        return;
    }

    public override void Load(BinaryReader stream)
    {
        base.Load(stream);
        // Read after the base fields, matching Save.
        unlockStage = Serializer.LoadShort(stream);
        return;
    }
}
