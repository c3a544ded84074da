/*
 * Plain record for a selectable pet, serialized as bare fields through Translator.Serializer with
 * no identifier header. Two shorts and four UTF-8 strings are interleaved as id, name, curSkin,
 * skillType, skillArgs, skillDesc. GetLength, Save and Load must keep that exact order, because
 * the stream carries no field tags.
 */
using RENVIVIA;

public sealed class PetSelectorBean
{
    public short id;
    public string name;
    public string curSkin;
    public short skillType;
    public string skillArgs;
    public string skillDesc;


    public PetSelectorBean()
    {

    }


    /// <summary>
    /// The result depends on the encoded lengths of the four strings, so it must be recomputed
    /// after any of them changes.
    /// </summary>
    public int GetLength()
    {
        int len = 0;


        len += Translator.Serializer.GetShortLength(this.id);

        len += Translator.Serializer.GetStringLength(this.name, "utf-8");

        len += Translator.Serializer.GetStringLength(this.curSkin, "utf-8");

        len += Translator.Serializer.GetShortLength(this.skillType);

        len += Translator.Serializer.GetStringLength(this.skillArgs, "utf-8");

        len += Translator.Serializer.GetStringLength(this.skillDesc, "utf-8");


        return len;
    }



    public void Load(System.IO.BinaryReader stream)
    {


        this.id = Translator.Serializer.LoadShort(stream);

        this.name = Translator.Serializer.LoadString(stream, "utf-8");

        this.curSkin = Translator.Serializer.LoadString(stream, "utf-8");

        // skillType is read between the string fields, so a mismatch with Save's order would
        // misread every field after it.
        this.skillType = Translator.Serializer.LoadShort(stream);

        this.skillArgs = Translator.Serializer.LoadString(stream, "utf-8");

        this.skillDesc = Translator.Serializer.LoadString(stream, "utf-8");

    }

    public void Save(System.IO.BinaryWriter stream)
    {

        Translator.Serializer.SaveShort(stream, this.id);

        Translator.Serializer.SaveString(stream, this.name, "utf-8");

        Translator.Serializer.SaveString(stream, this.curSkin, "utf-8");

        Translator.Serializer.SaveShort(stream, this.skillType);

        Translator.Serializer.SaveString(stream, this.skillArgs, "utf-8");

        Translator.Serializer.SaveString(stream, this.skillDesc, "utf-8");

    }
}
