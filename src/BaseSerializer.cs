/*
 * Subclasses use this to write and read named fields, each stored as a name string, an int byte
 * count and then the payload. Delegates tell it how to write, measure and read simple values and
 * dictionary keys. The Load methods and SkipData start at the byte count, so the name must already
 * have been read.
 */
using System;
using System.IO;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

public class BaseSerializer
{
    public delegate int GetValueLength<T>(T value);
    public delegate void SaveValue<T>(BinaryWriter stream, T value);
    public delegate T LoadValue<T>(BinaryReader stream);

    public BaseSerializer()
    {
    }

    /// <summary>
    /// getLength must return exactly the bytes saveMethod writes, because a reader that skips this
    /// field moves ahead by that count.
    /// </summary>
    protected void SaveSimple<T>(BinaryWriter stream, string name, T value, SaveValue<T> saveMethod, GetValueLength<T> getLength)
    {
        Serializer.SaveString(stream, name);
        Serializer.SaveInt(stream, getLength(value));
        saveMethod(stream, value);
    }

    protected T LoadSimple<T>(BinaryReader stream, LoadValue<T> loadMethod)
    {
        // The byte count is read only to move past it; the value is then parsed by loadMethod.
        int length = Serializer.LoadInt(stream);
        return loadMethod(stream);
    }

    protected void SkipData(BinaryReader stream)
    {
        int length = Serializer.LoadInt(stream);
        if (length < 0)
        {
            throw new InvalidDataException("Negative field length: " + length);
        }
        Stream baseStream = stream.BaseStream;
        // The count is checked against the remaining bytes before seeking, so a bad count fails
        // here; for example, a count of 10 with 6 bytes left throws.
        if (length > baseStream.Length - baseStream.Position)
        {
            throw new EndOfStreamException("Field length exceeds remaining data: " + length);
        }
        baseStream.Position += length;
    }

    protected void SaveDict<K, V>(BinaryWriter stream, string name, Dictionary<K, V> dict, SaveValue<K> saveKeyMethod, GetValueLength<K> getKeyLength) where V : IMessage
    {
        // Starts at 4 for the count int. The total must be known before any item is written, since
        // it comes first; two entries with 4-byte keys and 12-byte messages give 4+2*(4+12)=36.
        int length = 4;
        foreach (KeyValuePair<K, V> pair in dict)
        {
            length += getKeyLength(pair.Key);
            length += Serializer.GetMessageLength(pair.Value);
        }

        Serializer.SaveString(stream, name);
        Serializer.SaveInt(stream, length);
        Serializer.SaveInt(stream, dict.Count);
        foreach (KeyValuePair<K, V> pair in dict)
        {
            saveKeyMethod(stream, pair.Key);
            Serializer.SaveMessage(stream, pair.Value);
        }
    }

    protected Dictionary<K, V> LoadDict<K, V>(BinaryReader stream, LoadValue<K> loadKeyMethod) where V : IMessage, new()
    {
        int length = Serializer.LoadInt(stream);
        Dictionary<K, V> list = new Dictionary<K, V>();
        int count = Serializer.LoadInt(stream);
        for (int i = 0; i < count; ++i)
        {
            K key = loadKeyMethod(stream);
            V value = BaseMessage.Load<V>(stream);
            // A repeated key makes Dictionary.Add throw.
            list.Add(key, value);
        }
        return list;
    }

    protected void SaveList<T>(BinaryWriter stream, string name, List<T> list) where T : IMessage
    {
        // Counts the 4-byte item count plus each message's length.
        int length = 4;
        foreach (T value in list)
        {
            length += Serializer.GetMessageLength(value);
        }

        Serializer.SaveString(stream, name);
        Serializer.SaveInt(stream, length);
        Serializer.SaveInt(stream, list.Count);
        foreach (T value in list)
        {
            Serializer.SaveMessage(stream, value);
        }
    }
    protected List<T> LoadList<T>(BinaryReader stream) where T : IMessage, new()
    {
        int length = Serializer.LoadInt(stream);
        List<T> list = new List<T>();
        int count = Serializer.LoadInt(stream);
        for (int i = 0; i < count; ++i)
        {
            list.Add(BaseMessage.Load<T>(stream));
        }
        return list;
    }
}
