/*
 * Subclasses read and write their fields through these helpers, and this base turns the bytes into
 * a file. Each record goes out as a name, an int byte count, then the data, and every Save helper
 * works out that count with the Serializer length functions before writing. Loading reads the
 * whole file into memory and hands the reader to LoadFromStream; saving builds the bytes in memory
 * and writes the file in one call. dataChanged is cleared after either, so SaveToFile skips the
 * disk until a subclass sets it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// A local save file written as named fields: each field is its name, the length of its data, then
/// the data, so a reader skips the fields it does not know. dataChanged marks the record as to be
/// written on the next SaveToFile.
/// </summary>
public abstract class StorageBase
{
    /// <summary>
    /// Starts false, so a new object does not save until a setter runs.
    /// </summary>
    protected bool dataChanged = false;

    protected abstract void LoadFromStream(BinaryReader reader);

    protected abstract void SaveToStream(BinaryWriter writer);

    public void LoadFromFile(string fullPath)
    {
        // A missing path or file leaves every field at its current value and dataChanged
        // untouched.
        if (string.IsNullOrEmpty(fullPath) || !File.Exists(fullPath))
        {
            return;
        }
        using (BinaryReader reader = new BinaryReader(new MemoryStream(File.ReadAllBytes(fullPath))))
        {
            LoadFromStream(reader);
        }
        // Cleared after loading, since memory now matches the file.
        dataChanged = false;
    }

    public void SaveToFile(string fullPath)
    {
        // An empty path, or no change since the last load or save, means no write.
        if (string.IsNullOrEmpty(fullPath) || !dataChanged)
        {
            return;
        }
        using (MemoryStream ms = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                // Disposing the writer flushes it before ToArray; MemoryStream.ToArray still works
                // after the stream is closed.
                SaveToStream(writer);
            }
            File.WriteAllBytes(fullPath, ms.ToArray());
        }
        dataChanged = false;
    }

    /// <summary>
    /// Used for unknown names: reads the byte count and seeks past that many bytes, so the count
    /// must equal the bytes the data really takes.
    /// </summary>
    protected void SkipData(BinaryReader reader)
    {
        int length = Serializer.LoadInt(reader);
        reader.BaseStream.Seek(length, SeekOrigin.Current);
    }

    protected T LoadSimple<T>(BinaryReader reader, Func<BinaryReader, T> load)
    {
        // The count is read and dropped, because the loader itself knows where the value ends.
        Serializer.LoadInt(reader);
        return load(reader);
    }

    protected Dictionary<K, V> LoadDict<K, V>(BinaryReader reader, Func<BinaryReader, K> loadKey) where V : IMessage, new()
    {
        Serializer.LoadInt(reader);
        // After the byte count come an entry count and then key and message pairs; a zero count
        // gives an empty dictionary, and a repeated key keeps its last message.
        int count = Serializer.LoadInt(reader);
        Dictionary<K, V> dict = new Dictionary<K, V>();
        for (int i = 0; i < count; i++)
        {
            K key = loadKey(reader);
            dict[key] = BaseMessage.Load<V>(reader);
        }
        return dict;
    }

    protected List<V> LoadList<V>(BinaryReader reader) where V : IMessage, new()
    {
        // Same layout as LoadDict without keys; a zero count gives an empty list.
        Serializer.LoadInt(reader);
        int count = Serializer.LoadInt(reader);
        List<V> list = new List<V>();
        for (int i = 0; i < count; i++)
        {
            list.Add(BaseMessage.Load<V>(reader));
        }
        return list;
    }

    protected void SaveSimple<T>(BinaryWriter writer, string name, T value, Action<BinaryWriter, T> save, Func<T, int> getLength)
    {
        Serializer.SaveString(writer, name);
        // getLength must return exactly the bytes save writes, or SkipData in a reader lands in
        // the middle of a record.
        Serializer.SaveInt(writer, getLength(value));
        save(writer, value);
    }

    protected void SaveDict<K, V>(BinaryWriter writer, string name, Dictionary<K, V> dict, Action<BinaryWriter, K> saveKey, Func<K, int> getKeyLength) where V : IMessage
    {
        // The count covers the entry count and every key and message, not the name or the count
        // itself: two entries give GetIntLength(2) + key1 + msg1 + key2 + msg2.
        int length = Serializer.GetIntLength(dict.Count);
        foreach (KeyValuePair<K, V> pair in dict)
        {
            length += getKeyLength(pair.Key) + Serializer.GetMessageLength(pair.Value);
        }
        Serializer.SaveString(writer, name);
        Serializer.SaveInt(writer, length);
        Serializer.SaveInt(writer, dict.Count);
        // The dictionary is walked twice, so it must not change between the length sum and the
        // writes.
        foreach (KeyValuePair<K, V> pair in dict)
        {
            saveKey(writer, pair.Key);
            BaseMessage.Save(writer, pair.Value);
        }
    }

    /// <summary>
    /// Same as SaveDict without keys: the count covers the entry count and every message.
    /// </summary>
    protected void SaveList<V>(BinaryWriter writer, string name, List<V> list) where V : IMessage
    {
        int length = Serializer.GetIntLength(list.Count);
        foreach (V item in list)
        {
            length += Serializer.GetMessageLength(item);
        }
        Serializer.SaveString(writer, name);
        Serializer.SaveInt(writer, length);
        Serializer.SaveInt(writer, list.Count);
        foreach (V item in list)
        {
            BaseMessage.Save(writer, item);
        }
    }
}
