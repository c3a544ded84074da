/*
 * Plain record for one leaderboard row, serialized as bare fields through Translator.Serializer
 * with no identifier header. A long userNum comes first, then three UTF-8 strings, userId,
 * userName and headUrl, then the ints rank and rankValue. GetLength, Save and Load keep this
 * order, and because the stream has no field tags, any reordering must be applied to all three
 * together.
 */
using RENVIVIA;

public sealed class RankData
{
    public long userNum;
    public string userId;
    public string userName;
    public string headUrl;
    public int rank;
    public int rankValue;


    public RankData()
    {
        
    }

    /// <summary>
    /// The three string terms depend on current values, so the length is valid only until one of
    /// them changes.
    /// </summary>
    public int GetLength()
    {
        int len = 0;

        
        
        len += Translator.Serializer.GetLongLength(this.userNum);
        
        len += Translator.Serializer.GetStringLength(this.userId, "utf-8");
        
        len += Translator.Serializer.GetStringLength(this.userName, "utf-8");
        
        len += Translator.Serializer.GetStringLength(this.headUrl, "utf-8");
        
        len += Translator.Serializer.GetIntLength(this.rank);
        
        len += Translator.Serializer.GetIntLength(this.rankValue);
        

        return len;
    }



    public void Load(System.IO.BinaryReader stream)
    {
        

        this.userNum = Translator.Serializer.LoadLong(stream);

        this.userId = Translator.Serializer.LoadString(stream, "utf-8");

        this.userName = Translator.Serializer.LoadString(stream, "utf-8");

        this.headUrl = Translator.Serializer.LoadString(stream, "utf-8");

        // The two ints follow the strings, so their position depends on the string bytes read just
        // before.
        this.rank = Translator.Serializer.LoadInt(stream);

        this.rankValue = Translator.Serializer.LoadInt(stream);

    }

    public void Save(System.IO.BinaryWriter stream)
    {
        
        Translator.Serializer.SaveLong(stream, this.userNum);
        
        Translator.Serializer.SaveString(stream, this.userId, "utf-8");
        
        Translator.Serializer.SaveString(stream, this.userName, "utf-8");
        
        Translator.Serializer.SaveString(stream, this.headUrl, "utf-8");
        
        Translator.Serializer.SaveInt(stream, this.rank);
        
        Translator.Serializer.SaveInt(stream, this.rankValue);
        
    }
}
