/*
 * Holds three ints followed by a boolean and moves them as a flat record through
 * Translator.Serializer. GetLength, Save and Load visit the fields in the same order: id,
 * showLevel, openLevel, isShowOpenNotice. Load therefore consumes bytes in exactly the sequence
 * Save produced them. Unlike the other IMessage types here, no identifier header is written or
 * checked around the fields.
 */
using RENVIVIA;

public sealed class FunctionBean : IMessage
{
    public const int nMsgID = -1;

    private bool bSubMessageFlag = false;

    public int id;
    public int showLevel;
    public int openLevel;
    public bool isShowOpenNotice;


    public FunctionBean()
    {
        
    }


    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// Sums one size per field with no header term, so the total covers exactly the four values
    /// Save writes.
    /// </summary>
    public override int GetLength()
    {
        int len = 0;

        

        len += Translator.Serializer.GetIntLength(this.id);
        
        len += Translator.Serializer.GetIntLength(this.showLevel);
        
        len += Translator.Serializer.GetIntLength(this.openLevel);
        
        len += Translator.Serializer.GetBooleanLength(this.isShowOpenNotice);
        

        return len;
    }



    public override void Load(System.IO.BinaryReader stream)
    {
        

        // Reading order must match Save; swapping two int reads would silently misassign values,
        // since nothing on the wire marks which int is which.
        this.id = Translator.Serializer.LoadInt(stream);

        this.showLevel = Translator.Serializer.LoadInt(stream);

        this.openLevel = Translator.Serializer.LoadInt(stream);

        this.isShowOpenNotice = Translator.Serializer.LoadBoolean(stream);

    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        
        Translator.Serializer.SaveInt(stream, this.id);
        
        Translator.Serializer.SaveInt(stream, this.showLevel);
        
        Translator.Serializer.SaveInt(stream, this.openLevel);
        
        Translator.Serializer.SaveBoolean(stream, this.isShowOpenNotice);
        
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
