/*
 * Stores local log records in a file as length-prefixed, XOR-masked binary entries, reads them
 * back as log objects, empties the file, and renders the records as readable text. AppendLogToFile
 * writes each entry as a 4-byte length prefix and then the serialized message, with each message
 * byte XORed with the low byte of that length. LoadFromFile undoes this one entry at a time until
 * the end of the stream. getReadableStringFromFile calls LoadFromFile, so it reads the same
 * format.
 */
using System;
using XLua;
using System.Text;
using System.Collections.Generic;
using System.IO;
using RENVIVIA.Translator;

public class StorageLogs
{

    public StorageLogs()
    {
    }

    public void AppendLogToFile(LocalBaseLog log, string fullPath)
    {
        //追加log到log文件
        if (string.IsNullOrEmpty(fullPath))
        {
            return;
        }

        using (FileStream fs = new FileStream(fullPath, FileMode.Append, FileAccess.Write))
        {
            int length5 = Serializer.GetMessageLength(log);
            // The extra 4 bytes hold the length prefix written by SaveInt; the masking loop starts
            // at index 4, so the prefix itself is never masked.
            byte[] buffer = new byte[length5 + 4];

            using (MemoryStream ms = new MemoryStream(buffer))
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                Serializer.SaveInt(bw, length5);
                Serializer.SaveMessage(bw, log);
                for (int i = 4; i < buffer.Length; ++i)
                {
                    // The mask is the length's low 8 bits: for a 300-byte message, (byte)300 is
                    // 44, so each byte is XORed with 44. When the length is a multiple of 256 the
                    // mask is 0 and the bytes are stored unchanged.
                    buffer[i] ^= (byte)length5;
                }

                fs.Write(buffer, 0, buffer.Length);
                fs.Flush();
                fs.Close();
                bw.Close();
                ms.Close();
            }
        }
    }
    
    public List<LocalBaseLog> LoadFromFile(string fullPath)
    {
        List<LocalBaseLog> listLogs = new List<LocalBaseLog>();
        FileInfo t = new FileInfo(fullPath);
        if (!t.Exists)
        {
            //没有记录存在
            return listLogs;
        }

        //打开日志
        using (FileStream fs = t.OpenRead())
        {
            using (BinaryReader br = new BinaryReader(fs))
            {
                // Entries are read back to back until the position reaches the file length, so
                // each record written by AppendLogToFile is read in the order it was appended.
                while (br.BaseStream.Position < br.BaseStream.Length)
                {
                    // The prefix is stored unmasked, so it can be read directly and gives the size
                    // of the masked block that follows.
                    int len = Serializer.LoadInt(br);
                    byte[] buff = new byte[len];
                    Serializer.LoadByte(br, buff);

                    for (int i = 0; i < buff.Length; ++i)
                    {
                        // XOR is its own inverse, so applying the same length-derived mask
                        // restores the bytes that SaveMessage wrote.
                        buff[i] ^= (byte)len;
                    }

                    //构造消息对象
                    using (MemoryStream ms = new MemoryStream(buff))
                    using (BinaryReader br2 = new BinaryReader(ms))
                    {
                        // Each entry is parsed from its own buffer, so the outer reader's position
                        // depends only on the stored length, not on how many bytes the parser
                        // consumes.
                        LocalBaseLog log = LocalBaseLog.CreateAndLoad(br2);
                        //添加到操作记录列表
                        listLogs.Add(log);
                    }
                }
            }
            fs.Close();
        }
        return listLogs;
    }

    public void EmptyLog(string fullPath)
    {
        //如果全路径存在，就清空文件中的log
        if (File.Exists(fullPath))
        {
            // FileMode.Create truncates an existing file to zero length; a missing file is left
            // uncreated because of the check above.
            FileStream fs = new FileStream(fullPath, FileMode.Create);
            fs.Close();
        }
    }

    
    /// <summary>
    /// Writes one indented line with the heart reward label and the log's delta.
    /// </summary>
    void appendHeartLog(StringBuilder builder, LocalHeartLog log)
    {
        string strReawards = BaseTypes.RewardTypeToDesc(CommonRewardType.CRT_HEART);
        builder.AppendFormat("    {0}: {1}\r\n", strReawards, log.delta);
    }

    void appendCoinLog(StringBuilder builder, LocalCoinLog log)
    {
        string strReawards = BaseTypes.RewardTypeToDesc(CommonRewardType.CRT_FRIEND_COIN);
        builder.AppendFormat("    {0}: {1}\r\n", strReawards, log.delta);
    }

    public string getReadableStringFromFile(string fullPath)
    {
        List<LocalBaseLog> metaLogs = LoadFromFile(fullPath);
        StringBuilder builder = new StringBuilder();

        builder.AppendFormat("【本地操作记录】\r\n");

        // Each cast below assumes that the log's type value matches its concrete class. Types not
        // handled here produce only the heading line.
        foreach (LocalBaseLog log in metaLogs)
        {
            builder.AppendFormat("{0}\r\n", BaseTypes.LogTypeToDesc(log.type));

            switch (log.type)
            {
                case LocalLogType.Coin:
                    LocalCoinLog coinLog = (LocalCoinLog)log;
                    builder.AppendFormat("  {0}\r\n", coinLog.delta);
                    break;

                case LocalLogType.Heart:
                    LocalHeartLog heartLog = (LocalHeartLog)log;
                    builder.AppendFormat("  {0}\r\n", heartLog.delta);
                    break;

                case LocalLogType.Item:
                    LocalItemLog itemLog = (LocalItemLog)log;
                    builder.AppendFormat("  {0}:{1}\r\n", BaseTypes.RewardTypeToDesc(itemLog.id), itemLog.delta);
                    break;

                case LocalLogType.Level:
                    LocalLevelLog levelLog = (LocalLevelLog)log;
                    // The stored time is passed to the DateTime constructor, which treats it as a
                    // tick count.
                    builder.AppendFormat("  {0}, {1}牌, 分数 {2}, 通关时间:{3}\r\n", levelLog.level, BaseTypes.medalToDesc(levelLog.medal), levelLog.score, new DateTime(levelLog.time).ToLongTimeString());
                    break;

                case LocalLogType.Login:
                    LocalLoginLog loginLog = (LocalLoginLog)log;
                    builder.AppendFormat("  mid:{0}\r\n  appid:{1}\r\n  device:{2}\r\n  os:{3}\r\n  mac:{4}\r\n  time:{5}", loginLog.strMid, loginLog.strAppId, loginLog.strDevice, loginLog.strOs, loginLog.strMac, new DateTime(loginLog.time).ToLongTimeString());

                    break;

                case LocalLogType.StageOpen:
                    LocalStageOpenLog stageOpenLog = (LocalStageOpenLog)log;
                    builder.AppendFormat("  {0}", stageOpenLog.unlockStage);
                    break;

                default:
                    break;

            }
        }
        return builder.ToString();
    }
}
