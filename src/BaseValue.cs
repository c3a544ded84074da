/*
 * Adds a dirty flag and an integer key after the message identifier, so a full record is
 * identifier, boolean, then int, with GetLength, Save and Load listing the fields in the same
 * order.
 */
using System.IO;
using RENVIVIA.Translator;

public class BaseValue : BaseMessage 
{
    public bool dirty = false;
    public int key = 0;

    public BaseValue()
    {
        // Subclass constructors such as DataValue's run after this one and overwrite the
        // identifier.
        nMsgID = 14881838;
    }

    public override int GetLength()
    {
        return base.GetLength() +
            Serializer.GetBooleanLength(dirty) +
            Serializer.GetIntLength(key);
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        Serializer.SaveBoolean(stream, dirty);
        Serializer.SaveInt(stream, key);
    }

    public override void Load(BinaryReader stream)
    {
        base.Load(stream);
        dirty = Serializer.LoadBoolean(stream);
        key = Serializer.LoadInt(stream);
    }
}
