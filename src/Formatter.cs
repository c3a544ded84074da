/*
 * Converts ISerializable objects to Base64 text through a BinaryWriter and rebuilds them with a
 * BinaryReader. Start performs a round trip on a one-entry NoticePopup.Dictionary and logs what
 * comes back.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class Formatter : MonoBehaviour
{
    public interface ISerializable
    {
        void Write(BinaryWriter stream);
        void Read(BinaryReader stream);
    }

    public void Start()
    {
        uint k = (uint)0xdeadbeef;
        DateTime v = DateTime.Now;

        NoticePopup.Dictionary d = new NoticePopup.Dictionary();

        d.Add(k, v);
        string s = Formatter.Serialize(d);
        NoticePopup.Dictionary d2 = Formatter.Deserialize<NoticePopup.Dictionary>(s);

        foreach(KeyValuePair<long, DateTime> pair in d2)
        {
            Logger.Log("k : " + pair.Key.ToString("X") + ", " + "v : " + pair.Value);
        }
    }

    public static string Serialize(ISerializable target)
    {
        using (MemoryStream MemStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(MemStream))
            {
                target.Write(writer);
                writer.Close();
            }

            // GetBuffer returns the stream's whole internal array, which can be longer than the
            // bytes written, so the encoded string may end with zero padding that Read must not
            // depend on.
            byte[] Bytes = MemStream.GetBuffer();
            string encodedURL = System.Convert.ToBase64String(Bytes);
            return encodedURL;
        }
    }

    public static T Deserialize<T>(string encodedString) where T : ISerializable
    {
        try
        {
            byte[] decodedURL = System.Convert.FromBase64String(encodedString);

            using (MemoryStream MemStream = new MemoryStream(decodedURL))
            {
                // T needs a public parameterless constructor; without one this throws and the
                // catch below handles it.
                T target = System.Activator.CreateInstance<T>();

                using (BinaryReader reader = new BinaryReader(MemStream))
                {
                    target.Read(reader);
                    reader.Close();

                    return target;
                }
            }
        }
        catch (Exception e)
        {
            Logger.LogError(e);
        }

        // Any failure, such as invalid Base64 or a Read error, is logged and yields default(T),
        // null for class types.
        return default(T);
    }
}
