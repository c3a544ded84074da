/*
 * Names the DataValue slots for a user asset: key holds the reward type, _val1 the count and _val2
 * the delta, so it serializes exactly like any DataValue. The static helpers read and write a
 * CommonRewardType as a full int.
 */
using System.IO;
using RENVIVIA.Translator;

public class UserAsset : DataValue
{
    public UserAsset()
    {
    }

    public CommonRewardType type
    {
        get { return (CommonRewardType)key; }
        set { key = (int)value; }
    }

    public int count
    {
        get { return _val1; }
        set { _val1 = value; }
    }

    public int delta
    {
        get { return _val2; }
        set { _val2 = value; }
    }

    public static CommonRewardType LoadIntCommonRewardType(BinaryReader stream)
    {
        return (CommonRewardType)Serializer.LoadInt(stream);
    }

    public static void SaveIntCommonRewardType(BinaryWriter stream, CommonRewardType type)
    {
        Serializer.SaveInt(stream, (int)type);
    }

    public static int GetIntCommonRewardTypeLength(CommonRewardType type)
    {
        return Serializer.GetIntLength((int)type);
    }
}
