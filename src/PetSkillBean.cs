/*
 * Plain record for a pet skill, serialized as bare fields through Translator.Serializer with no
 * identifier header. The wire order differs from the declaration order: skill_add_type is third,
 * straight after skill_type and before skill_name and skill_desc. After those come the three
 * shorts next_skill_id, next_skill_open_level and last_skill_id, with skill_args last. GetLength,
 * Save and Load all follow that wire order, so edits must follow it rather than the field list.
 */
using RENVIVIA;

public sealed class PetSkillBean
{
    public short skill_id;
    public short skill_type;
    public string skill_name;
    public string skill_desc;
    public byte skill_add_type;
    public short next_skill_id;
    public short next_skill_open_level;
    public short last_skill_id;
    public string skill_args;


    public PetSkillBean()
    {

    }


    public int GetLength()
    {
        int len = 0;


        len += Translator.Serializer.GetShortLength(this.skill_id);

        len += Translator.Serializer.GetShortLength(this.skill_type);

        // The byte is counted third, matching its position in Save and Load rather than where it
        // is declared.
        len += Translator.Serializer.GetByteLength(this.skill_add_type);

        len += Translator.Serializer.GetStringLength(this.skill_name, "utf-8");

        len += Translator.Serializer.GetStringLength(this.skill_desc, "utf-8");

        len += Translator.Serializer.GetShortLength(this.next_skill_id);

        len += Translator.Serializer.GetShortLength(this.next_skill_open_level);

        len += Translator.Serializer.GetShortLength(this.last_skill_id);

        len += Translator.Serializer.GetStringLength(this.skill_args, "utf-8");


        return len;
    }



    public void Load(System.IO.BinaryReader stream)
    {


        this.skill_id = Translator.Serializer.LoadShort(stream);

        this.skill_type = Translator.Serializer.LoadShort(stream);

        // The single byte sits between skill_type and skill_name on the wire; reading it elsewhere
        // would shift both strings and everything after them.
        this.skill_add_type = Translator.Serializer.LoadByte(stream);

        this.skill_name = Translator.Serializer.LoadString(stream, "utf-8");

        this.skill_desc = Translator.Serializer.LoadString(stream, "utf-8");

        this.next_skill_id = Translator.Serializer.LoadShort(stream);

        this.next_skill_open_level = Translator.Serializer.LoadShort(stream);

        this.last_skill_id = Translator.Serializer.LoadShort(stream);

        // skill_args is last in all three methods, so it can grow or change without moving any
        // other field's offset.
        this.skill_args = Translator.Serializer.LoadString(stream, "utf-8");

    }

    public void Save(System.IO.BinaryWriter stream)
    {

        Translator.Serializer.SaveShort(stream, this.skill_id);

        Translator.Serializer.SaveShort(stream, this.skill_type);

        Translator.Serializer.SaveByte(stream, this.skill_add_type);

        Translator.Serializer.SaveString(stream, this.skill_name, "utf-8");

        Translator.Serializer.SaveString(stream, this.skill_desc, "utf-8");

        Translator.Serializer.SaveShort(stream, this.next_skill_id);

        Translator.Serializer.SaveShort(stream, this.next_skill_open_level);

        Translator.Serializer.SaveShort(stream, this.last_skill_id);

        Translator.Serializer.SaveString(stream, this.skill_args, "utf-8");

    }
}
