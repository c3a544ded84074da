using System.IO;
using UnityEngine;

/// <summary>
/// The last known server time (ms), kept on disk so an offline start goes on from it.
/// </summary>
public class LocalTimeStorage
{
    string _path;
    long _localTime;

    public LocalTimeStorage()
    {
        _path = Application.persistentDataPath + "/time_xxaxc.bin";
        if (File.Exists(_path))
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(_path)))
            {
                _localTime = reader.ReadInt64();
            }
        }
    }

    public void setLocalTime(long time)
    {
        _localTime = time;
    }

    public long getLocalTime()
    {
        return _localTime;
    }

    public void saveLocalTime()
    {
        using (BinaryWriter writer = new BinaryWriter(File.Create(_path)))
        {
            writer.Write(_localTime);
        }
    }
}
