// 消息包定义文件
// 相关依赖：[无]
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

  /// <summary>
  /// REQ_V250_InventorySync has no payload. Its wire form is only the big-endian message ID,
  /// written when it is sent as a top-level message; as a sub-message it writes and reads zero
  /// bytes.
  /// </summary>
  [GameNetwork.REQ]
  /// <summary>
  /// V2.50 请求同步仓库信息
  /// </summary>
  [XLua.Hotfix]
  public sealed class REQ_V250_InventorySync : IMessage
  {
    /// <summary>
    /// 消息ID
    /// </summary>
    public const int nMsgID = 87014298;
    
    /// <summary>
    /// 子消息标记
    /// </summary>
    private bool bSubMessageFlag;
    
    // 构造函数，用于初始化消息对象
    
    public REQ_V250_InventorySync()
    {
      // The flag starts false, so a new request writes and checks its own ID until
      // SetSubMessageFlag(true) is called.
      bSubMessageFlag = false;
    }
    
    // 获取消息ID
    public override int GetID()
    {
      return nMsgID;
    }
    
    // 获取消息字节长度
    // 返回: 以字节为单位的消息整体长度
    public override int GetLength()
    {
      int nLength = 0;
      
      // 判断是否主消息标记（主消息要计算ID）
      if(bSubMessageFlag == false)
      {
        // The ID is counted only for a top-level message, matching what Save writes and Load
        // checks; as a sub-message GetLength returns 0.
        nLength += Serializer.GetIntLength(nMsgID);
      }
      
      // 返回长度计算结果
      return nLength;
    }
    
    // 保存一个消息包
    public override void Save(BinaryWriter stream)
    {
      // 判断是否主消息标记（主消息要写入ID）
      if(bSubMessageFlag == false)
      {
        // 写入消息ID
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
      }
    }
    
    // 载入一个消息包
    public override void Load(BinaryReader stream)
    {
      // 判断是否主消息标记（主消息要验证ID）
      if(bSubMessageFlag == false)
      {
        // 读取消息ID并判断是否匹配
        int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Load has already consumed four bytes before this check, so a mismatched stream throws
        // after the reader has advanced.
        if(nMessageID != nMsgID) {
          // 消息ID校验不通过
          throw new RENVIVIAException("REQ_V250_InventorySync.Load() - Invalid message identifier");
        }
      }
    }
    
    // 设置子消息标记（该方法仅供XDR协议包自动生成程序使用）
    
    // 参数:
    //  bSubMessageFlag - 子消息标记值
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
      this.bSubMessageFlag = bSubMessageFlag;
    }
    
    // 获取子消息标记（该方法仅供XDR协议包自动生成程序使用）
    
    // 返回:
    //  子消息标记值
    public override bool GetSubMessageFlag()
    {
      return bSubMessageFlag;
    }
    
    
  }


  /// <summary>
  /// After the optional ID, the response body is a big-endian int32 entry count followed by each
  /// inventory key and value, both written as uints through Serializer.
  /// </summary>
  [GameNetwork.RES]
  /// <summary>
  /// V2.50 回应仓库同步信息
  /// </summary>
  [XLua.Hotfix]
  public sealed class RES_V250_InventorySync : IMessage
  {
    /// <summary>
    /// 消息ID
    /// </summary>
    public const int nMsgID = 138840090;
    
    /// <summary>
    /// 子消息标记
    /// </summary>
    private bool bSubMessageFlag;
    
    /// <summary>
    /// 仓库道具列表
    /// </summary>
    public Dictionary<uint, uint> inventory;
    
    public RES_V250_InventorySync()
    {
      // Load clears and refills this same dictionary instance, so a caller holding the reference
      // sees the new contents.
      inventory = new Dictionary<uint, uint>();
      bSubMessageFlag = false;
    }
    
    // 获取消息ID
    public override int GetID()
    {
      return nMsgID;
    }
    
    // 获取消息字节长度
    // 返回: 以字节为单位的消息整体长度
    public override int GetLength()
    {
      int nLength = 0;
      
      // 判断是否主消息标记（主消息要计算ID）
      if(bSubMessageFlag == false)
      {
        nLength += Serializer.GetIntLength(nMsgID);
      }
      
      // The count prefix always takes 4 bytes, even for an empty inventory. For example, a
      // top-level message with two entries is GetIntLength(id) + 4 + four GetUIntLength terms.
      nLength += sizeof(int);   // 数组长度字段
      foreach (KeyValuePair<uint, uint> iter in inventory)
      {
        nLength += Serializer.GetUIntLength(iter.Key);
        nLength += Serializer.GetUIntLength(iter.Value);
      }
      // 返回长度计算结果
      return nLength;
    }
    
    // 保存一个消息包
    public override void Save(BinaryWriter stream)
    {
      // 判断是否主消息标记（主消息要写入ID）
      if(bSubMessageFlag == false)
      {
        // 写入消息ID
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
      }
      
      // The count and then the pairs are written in dictionary enumeration order; Load reads them
      // back count first, then pairs.
      stream.Write(IPAddress.HostToNetworkOrder(inventory.Count));
      foreach (var iter in inventory)
      {
        Serializer.SaveUInt(stream, iter.Key);
        Serializer.SaveUInt(stream, iter.Value);
      }
    }
    
    // 载入一个消息包
    public override void Load(BinaryReader stream)
    {
      // 判断是否主消息标记（主消息要验证ID）
      if(bSubMessageFlag == false)
      {
        // 读取消息ID并判断是否匹配
        int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        if(nMessageID != nMsgID) {
          // 消息ID校验不通过
          throw new RENVIVIAException("RES_V250_InventorySync.Load() - Invalid message identifier");
        }
      }
      
      // Clearing first keeps a reused message object from mixing old entries with the loaded ones.
      inventory.Clear();
      int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      // A count of zero or below leaves the dictionary empty.
      for (int i = 0; i < count; i++)
      {
        uint type = Serializer.LoadUInt(stream);
        uint value = Serializer.LoadUInt(stream);
        // Add throws on a key that repeats in the stream, so each item key may appear only once
        // per message.
        inventory.Add(type,value);
      }
    }
    
    // 设置子消息标记（该方法仅供XDR协议包自动生成程序使用）
    
    // 参数:
    //  bSubMessageFlag - 子消息标记值
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
      this.bSubMessageFlag = bSubMessageFlag;
    }
    
    // 获取子消息标记（该方法仅供XDR协议包自动生成程序使用）
    
    // 返回:
    //  子消息标记值
    public override bool GetSubMessageFlag()
    {
      return bSubMessageFlag;
    }
    
  }
