/*
 * Plain record for a pet, serialized as bare fields through Translator.Serializer. It implements
 * no IMessage, so it has no identifier header and no sub-message flag. GetLength, Save and Load
 * all walk the fields in declared order: pet_id, skin_ids, pet_name, pet_desc, owner_skill_id,
 * default_skin_id. A field added to one of the three methods must go at the same position in the
 * other two.
 */
using RENVIVIA;

public sealed class PetBean
{
    public short pet_id;
    public string skin_ids;
    public string pet_name;
    public string pet_desc;
    public short owner_skill_id;
    public short default_skin_id;


    public PetBean()
    {

    }


    /// <summary>
    /// String lengths are taken from the current values, so the total must be recomputed after any
    /// string field changes.
    /// </summary>
    public int GetLength()
    {
        int len = 0;


        len += Translator.Serializer.GetShortLength(this.pet_id);

        len += Translator.Serializer.GetStringLength(this.skin_ids, "utf-8");

        len += Translator.Serializer.GetStringLength(this.pet_name, "utf-8");

        len += Translator.Serializer.GetStringLength(this.pet_desc, "utf-8");

        len += Translator.Serializer.GetShortLength(this.owner_skill_id);

        len += Translator.Serializer.GetShortLength(this.default_skin_id);


        return len;
    }



    public void Load(System.IO.BinaryReader stream)
    {


        // Nothing checks that the bytes belong to this type; Load simply reads in the sequence
        // Save writes.
        this.pet_id = Translator.Serializer.LoadShort(stream);

        this.skin_ids = Translator.Serializer.LoadString(stream, "utf-8");

        this.pet_name = Translator.Serializer.LoadString(stream, "utf-8");

        this.pet_desc = Translator.Serializer.LoadString(stream, "utf-8");

        this.owner_skill_id = Translator.Serializer.LoadShort(stream);

        this.default_skin_id = Translator.Serializer.LoadShort(stream);

    }

    public void Save(System.IO.BinaryWriter stream)
    {

        Translator.Serializer.SaveShort(stream, this.pet_id);

        Translator.Serializer.SaveString(stream, this.skin_ids, "utf-8");

        Translator.Serializer.SaveString(stream, this.pet_name, "utf-8");

        Translator.Serializer.SaveString(stream, this.pet_desc, "utf-8");

        Translator.Serializer.SaveShort(stream, this.owner_skill_id);

        Translator.Serializer.SaveShort(stream, this.default_skin_id);

    }
}
