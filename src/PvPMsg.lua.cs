/*
 * Defines request and response message classes that turn their public fields into a big-endian
 * binary stream and back through RENVIVIA.IMessage. Each class pairs a fixed nMsgID with
 * GetLength, Save and Load. These three methods must visit the same fields in the same order, so
 * that the computed length matches the bytes written and a reader consumes exactly what a writer
 * produced. Unless SetSubMessageFlag(true) has been called, Save begins with the 4-byte ID, and
 * Load throws RENVIVIAException when the leading ID differs. Collections go out as a count
 * followed by their entries, and Load clears each collection before refilling it.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using UnityEngine;

// MsgID : 11140
public sealed class REQ_UserStageLobbyInfo_v244 : RENVIVIA.IMessage
  {
    /// <summary>
    /// Written first by Save and compared by Load; the matching response class below uses 11141.
    /// </summary>
    public const int nMsgID = 11140; 

    // Attributes

    private bool bSubMessageFlag = false;

    // Constructors

    public REQ_UserStageLobbyInfo_v244()
    {
bSubMessageFlag = false;
}

    // Methods

    public override int GetID()
    {
return nMsgID;
}

    /// <summary>
    /// This request has no body, so its length is the ID size at top level and 0 when the
    /// sub-message flag is set.
    /// </summary>
    public override int GetLength()
    {
      int length = 0;
if (!bSubMessageFlag)
{
length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
}

return length;
}

    public override void Save(System.IO.BinaryWriter stream)
    {
if (!bSubMessageFlag)
{
// HostToNetworkOrder reverses the int on little-endian hosts, and BinaryWriter writes
// little-endian, so the ID reaches the stream big-endian.
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
}

}

    public override void Load(System.IO.BinaryReader stream)
    {
if (!bSubMessageFlag)
{
// Reverses the same swap. A stream holding fewer than 4 bytes makes ReadInt32 throw
// EndOfStreamException before the ID check runs.
int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("REQ_UserStageLobbyInfo_v244.Load() - Invalid message identifier");
}

}

    /// <summary>
    /// Set this before calling GetLength, Save or Load, because all three read it. A writer and
    /// reader that disagree on the flag shift every later field by 4 bytes.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
this.bSubMessageFlag = bSubMessageFlag;}

    public override bool GetSubMessageFlag()
    {
return this.bSubMessageFlag;}
}
// MsgID : 11141
public sealed class RES_UserStageLobbyInfo_v244 : RENVIVIA.IMessage
  {
    public const int nMsgID = 11141; 

    // Attributes

    private bool bSubMessageFlag = false;

    public short nCurrentStage;
    public short nCurrentLevel;
    public short nLastUnlockStage;
    /// <summary>
    /// Each entry goes out as a short key followed by the value's own serialized form;
    /// friendsLevelPlayInfo and friendsLevelList use the same layout.
    /// </summary>
    public Dictionary<short, LEVEL_PLAYINFO> levelPlayInfo;
    public Dictionary<short, FRIENDS_LEVEL_PLAYINFO> friendsLevelPlayInfo;
    public USER_MONEYINFO oUserMoneyInfo;
    public Dictionary<short, FRIENDS_PLAYINFO> friendsLevelList;
    /// <summary>
    /// Controls whether cdnVersion and cdnDesc appear on the wire; they are present only when this
    /// is true.
    /// </summary>
    public bool needUpdate;
    public string cdnVersion;
    public string cdnDesc;
    public string clientVersion;
    /// <summary>
    /// The count for this list is sent as a single byte, so a reader sees 0 to 255 entries.
    /// </summary>
    public List<FunctionBean> functionList;
    // Constructors

    public RES_UserStageLobbyInfo_v244()
    {
levelPlayInfo = new Dictionary<short, LEVEL_PLAYINFO>();
friendsLevelPlayInfo = new Dictionary<short, FRIENDS_LEVEL_PLAYINFO>();
oUserMoneyInfo = new USER_MONEYINFO();
friendsLevelList = new Dictionary<short, FRIENDS_PLAYINFO>();
functionList = new List<FunctionBean>();
bSubMessageFlag = false;
}

    // Methods

    public override int GetID()
    {
return nMsgID;
}

    /// <summary>
    /// Sums the field sizes in the order Save writes them. Any field added to Save or Load needs
    /// the same term here.
    /// </summary>
    public override int GetLength()
    {
      int length = 0;
if (!bSubMessageFlag)
{
length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
}
length += RENVIVIA.Translator.Serializer.GetShortLength(nCurrentLevel);
length += RENVIVIA.Translator.Serializer.GetShortLength(nLastUnlockStage);
// Accounts for the int count of levelPlayInfo that Save writes before its entries.
length += 4;
foreach (KeyValuePair<short, LEVEL_PLAYINFO> _c in levelPlayInfo)
  {
length += RENVIVIA.Translator.Serializer.GetShortLength(_c.Key);
length += RENVIVIA.Translator.Serializer.GetMessageLength(_c.Value);
}
// Accounts for the int count of friendsLevelPlayInfo.
length += 4;
foreach (KeyValuePair<short, FRIENDS_LEVEL_PLAYINFO> _c in friendsLevelPlayInfo)
  {
length += RENVIVIA.Translator.Serializer.GetShortLength(_c.Key);
length += RENVIVIA.Translator.Serializer.GetMessageLength(_c.Value);
}

length += RENVIVIA.Translator.Serializer.GetMessageLength(oUserMoneyInfo);
// The 4 bytes are the count that precedes the friendsLevelList entries.
length += 4;
foreach (KeyValuePair<short, FRIENDS_PLAYINFO> _c in friendsLevelList)
  {
length += RENVIVIA.Translator.Serializer.GetShortLength(_c.Key);
length += RENVIVIA.Translator.Serializer.GetMessageLength(_c.Value);
}
length += RENVIVIA.Translator.Serializer.GetBooleanLength(needUpdate);
// Both strings are counted only when needUpdate is true, which matches the condition in Save.
if(needUpdate){
length += RENVIVIA.Translator.Serializer.GetStringLength(cdnVersion);
length += RENVIVIA.Translator.Serializer.GetStringLength(cdnDesc);}
// Accounts for the one-byte functionList count written by SaveByte.
length += 1;
foreach (FunctionBean _c in functionList)
  {
// Each FunctionBean reports its own size, which has to agree with what its own Save writes.
length += _c.GetLength();
}
// clientVersion is the last field in all three methods.
length += RENVIVIA.Translator.Serializer.GetStringLength(clientVersion, "utf-8");

return length;
}

    public override void Save(System.IO.BinaryWriter stream)
    {
if (!bSubMessageFlag)
{
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
}

RENVIVIA.Translator.Serializer.SaveShort(stream, nCurrentLevel);
RENVIVIA.Translator.Serializer.SaveShort(stream, nLastUnlockStage);
// The count comes before the entries, so Load knows how many pairs to read. With two entries the
// stream holds 2, then key, value, key, value.
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)levelPlayInfo.Count));
foreach (KeyValuePair<short, LEVEL_PLAYINFO> _c in levelPlayInfo)
  {
RENVIVIA.Translator.Serializer.SaveShort(stream, _c.Key);
// Nested values are written through SaveMessage, so their layout is defined by their own classes.
RENVIVIA.Translator.Serializer.SaveMessage(stream, _c.Value);
}
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)friendsLevelPlayInfo.Count));
foreach (KeyValuePair<short, FRIENDS_LEVEL_PLAYINFO> _c in friendsLevelPlayInfo)
  {
RENVIVIA.Translator.Serializer.SaveShort(stream, _c.Key);
RENVIVIA.Translator.Serializer.SaveMessage(stream, _c.Value);
}

// oUserMoneyInfo sits between two dictionaries. If its written size differs from what LoadMessage
// consumes, the friendsLevelList count is read from the wrong offset.
RENVIVIA.Translator.Serializer.SaveMessage(stream, oUserMoneyInfo);
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)friendsLevelList.Count));
foreach (KeyValuePair<short, FRIENDS_PLAYINFO> _c in friendsLevelList)
  {
            Logger.LogError("friendsLevelList : ushort"+ _c.Key);
RENVIVIA.Translator.Serializer.SaveShort(stream, _c.Key);
RENVIVIA.Translator.Serializer.SaveMessage(stream, _c.Value);
}
RENVIVIA.Translator.Serializer.SaveBoolean(stream, needUpdate);
// When needUpdate is false, neither string is written, and the next byte is the functionList
// count.
if(needUpdate){
RENVIVIA.Translator.Serializer.SaveString(stream, cdnVersion, "utf-8");
RENVIVIA.Translator.Serializer.SaveString(stream, cdnDesc, "utf-8");}

// The cast keeps only the low 8 bits of the count; for example, 3 entries give the byte 3.
RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)functionList.Count);
foreach (FunctionBean _c in functionList)
  {
_c.Save(stream);
}
RENVIVIA.Translator.Serializer.SaveString(stream, clientVersion, "utf-8");

}

    /// <summary>
    /// Reads the fields back in exactly the order Save wrote them, with each count read before its
    /// entries.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
if (!bSubMessageFlag)
{
int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("RES_UserStageLobbyInfo_v244.Load() - Invalid message identifier");
}

nCurrentLevel = RENVIVIA.Translator.Serializer.LoadShort(stream);
nLastUnlockStage = RENVIVIA.Translator.Serializer.LoadShort(stream);
// Clearing first stops a reused instance from mixing old entries with new ones and from hitting
// duplicate keys in Add.
levelPlayInfo.Clear();
{
int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
// A count of 0 or a negative count skips the loop and leaves the dictionary empty.
for(int i=0;i<count;i++){
short _levelPlayInfo_k = RENVIVIA.Translator.Serializer.LoadShort(stream);
LEVEL_PLAYINFO _levelPlayInfo_v = new LEVEL_PLAYINFO();
RENVIVIA.Translator.Serializer.LoadMessage(stream, _levelPlayInfo_v);
// Dictionary.Add throws ArgumentException if the stream repeats a key. Load then stops partway,
// and the fields read before that point are already overwritten.
levelPlayInfo.Add(_levelPlayInfo_k, _levelPlayInfo_v);
}
}
friendsLevelPlayInfo.Clear();
{
int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
for(int i=0;i<count;i++){
short _friendsLevelPlayInfo_k = RENVIVIA.Translator.Serializer.LoadShort(stream);
FRIENDS_LEVEL_PLAYINFO _friendsLevelPlayInfo_v = new FRIENDS_LEVEL_PLAYINFO();
RENVIVIA.Translator.Serializer.LoadMessage(stream, _friendsLevelPlayInfo_v);
friendsLevelPlayInfo.Add(_friendsLevelPlayInfo_k, _friendsLevelPlayInfo_v);
}
}
// Loads into the USER_MONEYINFO instance created in the constructor instead of replacing it.
RENVIVIA.Translator.Serializer.LoadMessage(stream, oUserMoneyInfo);
friendsLevelList.Clear();
{
int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
for(int i=0;i<count;i++){
short _friendsLevelList_k = RENVIVIA.Translator.Serializer.LoadShort(stream);
FRIENDS_PLAYINFO _friendsLevelList_v = new FRIENDS_PLAYINFO();
RENVIVIA.Translator.Serializer.LoadMessage(stream, _friendsLevelList_v);
friendsLevelList.Add(_friendsLevelList_k, _friendsLevelList_v);
}
}
needUpdate = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
// When needUpdate is false, nothing is read for cdnVersion or cdnDesc, so they keep whatever
// values they held before this Load.
if(needUpdate){
cdnVersion = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
cdnDesc = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");}

functionList.Clear();
// The count comes from one byte, so it ranges from 0 to 255.
int _functionList_count = (int)RENVIVIA.Translator.Serializer.LoadByte(stream);
for (int i = 0; i < _functionList_count; i++)
{
FunctionBean _c = new FunctionBean();
// Each FunctionBean reads its own fields and must consume exactly the bytes its Save produced, or
// clientVersion is read from the wrong place.
_c.Load(stream);
this.functionList.Add(_c);
}

clientVersion = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
}

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
this.bSubMessageFlag = bSubMessageFlag;}

    public override bool GetSubMessageFlag()
    {
return this.bSubMessageFlag;}
}
// MsgID : 227781274
public sealed class REQ_DailyPopType : RENVIVIA.IMessage
  {
    /// <summary>
    /// Identifies this request on the wire; the response class below has its own ID.
    /// </summary>
    public const int nMsgID = 227781274; 

    // Attributes

    private bool bSubMessageFlag = false;

    public long nUserNo;

    // Constructors

    public REQ_DailyPopType()
    {
bSubMessageFlag = false;
}

    // Methods

    public override int GetID()
    {
return nMsgID;
}

    public override int GetLength()
    {
      int length = 0;
if (!bSubMessageFlag)
{
length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
}

// The body is only nUserNo, so the length is the ID size at top level plus the long size.
length += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
return length;
}

    public override void Save(System.IO.BinaryWriter stream)
    {
if (!bSubMessageFlag)
{
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
}

RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
}

    public override void Load(System.IO.BinaryReader stream)
    {
if (!bSubMessageFlag)
{
int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("REQ_DailyPopType.Load() - Invalid message identifier");
}

nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
}

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
this.bSubMessageFlag = bSubMessageFlag;}

    public override bool GetSubMessageFlag()
    {
return this.bSubMessageFlag;}
}
// MsgID : 77736906
public sealed class RES_DailyPopType : RENVIVIA.IMessage
  {
    public const int nMsgID = 77736906; 

    // Attributes

    private bool bSubMessageFlag = false;

    /// <summary>
    /// Sent as an int count followed by one int per element, in list order.
    /// </summary>
    public List<int> lstPopupType;
    // Constructors

    public RES_DailyPopType()
    {
lstPopupType = new List<int>();
bSubMessageFlag = false;
}

    // Methods

    public override int GetID()
    {
return nMsgID;
}

    public override int GetLength()
    {
      int length = 0;
if (!bSubMessageFlag)
{
length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
}
// Accounts for the 4-byte count that Save writes before the elements.
length += 4;
foreach (int _c in lstPopupType)
  {
length += RENVIVIA.Translator.Serializer.GetIntLength(_c);
}

return length;
}

    public override void Save(System.IO.BinaryWriter stream)
    {
if (!bSubMessageFlag)
{
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
}
// For example, the list [1, 5] is written as the count 2 and then two ints, and GetLength returns
// the ID size plus 4 plus two GetIntLength values.
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)lstPopupType.Count));
foreach (int _c in lstPopupType)
  {
RENVIVIA.Translator.Serializer.SaveInt(stream, _c);
}

}

    public override void Load(System.IO.BinaryReader stream)
    {
if (!bSubMessageFlag)
{
int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("RES_DailyPopType.Load() - Invalid message identifier");
}

// Cleared so that a reused instance holds only the elements of the current stream.
lstPopupType.Clear();
{
// The count is read raw and byte-swapped, the same way Save wrote it; a count of 0 or less leaves
// the list empty.
int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
for(int i=0;i<count;i++){
int _lstPopupType_k = RENVIVIA.Translator.Serializer.LoadInt(stream);
lstPopupType.Add(_lstPopupType_k);
}
}
}

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
this.bSubMessageFlag = bSubMessageFlag;}

    public override bool GetSubMessageFlag()
    {
return this.bSubMessageFlag;}
}
// MsgID : 245286106
public sealed class REQ_V120_TreasureBoxOpenEnableInfo : RENVIVIA.IMessage
  {
    public const int nMsgID = 245286106; 

    // Attributes

    private bool bSubMessageFlag = false;

    /// <summary>
    /// The whole body of this request is this single long.
    /// </summary>
    public long userNo;

    // Constructors

    public REQ_V120_TreasureBoxOpenEnableInfo()
    {
bSubMessageFlag = false;
}

    // Methods

    public override int GetID()
    {
return nMsgID;
}

    public override int GetLength()
    {
      int length = 0;
if (!bSubMessageFlag)
{
length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
}
length += RENVIVIA.Translator.Serializer.GetLongLength(userNo);
return length;
}

    public override void Save(System.IO.BinaryWriter stream)
    {
if (!bSubMessageFlag)
{
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
}
RENVIVIA.Translator.Serializer.SaveLong(stream, userNo);
}

    public override void Load(System.IO.BinaryReader stream)
    {
if (!bSubMessageFlag)
{
int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("REQ_V120_TreasureBoxOpenEnableInfo.Load() - Invalid message identifier");
}
userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
}

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
this.bSubMessageFlag = bSubMessageFlag;}

    public override bool GetSubMessageFlag()
    {
return this.bSubMessageFlag;}
}
// MsgID : 194357418
public sealed class RES_V120_TreasureBoxOpenEnableInfo : RENVIVIA.IMessage
  {
    public const int nMsgID = 194357418; 

    // Attributes

    private bool bSubMessageFlag = false;

    public long discountEventKey;
    public long chanceEventKey;
    /// <summary>
    /// Both prices are unsigned 16-bit values, so each is limited to 0 to 65535 and goes through
    /// the UShort serializer calls.
    /// </summary>
    public ushort nOpenPrice;
    public ushort nDiscountedOpenPrice;
    public short openNum;
    public short openCount;
    // Constructors

    public RES_V120_TreasureBoxOpenEnableInfo()
    {
bSubMessageFlag = false;
}

    // Methods

    public override int GetID()
    {
return nMsgID;
}

    /// <summary>
    /// The body has six fields in a fixed order: two longs, two ushorts and two shorts.
    /// </summary>
    public override int GetLength()
    {
      int length = 0;
if (!bSubMessageFlag)
{
length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
}
length += RENVIVIA.Translator.Serializer.GetLongLength(discountEventKey);
length += RENVIVIA.Translator.Serializer.GetLongLength(chanceEventKey);
length += RENVIVIA.Translator.Serializer.GetUShortLength(nOpenPrice);
length += RENVIVIA.Translator.Serializer.GetUShortLength(nDiscountedOpenPrice);
length += RENVIVIA.Translator.Serializer.GetShortLength(openNum);
length += RENVIVIA.Translator.Serializer.GetShortLength(openCount);
return length;
}

    public override void Save(System.IO.BinaryWriter stream)
    {
if (!bSubMessageFlag)
{
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
}
RENVIVIA.Translator.Serializer.SaveLong(stream, discountEventKey);
RENVIVIA.Translator.Serializer.SaveLong(stream, chanceEventKey);
RENVIVIA.Translator.Serializer.SaveUShort(stream, nOpenPrice);
RENVIVIA.Translator.Serializer.SaveUShort(stream, nDiscountedOpenPrice);
RENVIVIA.Translator.Serializer.SaveShort(stream, openNum);
RENVIVIA.Translator.Serializer.SaveShort(stream, openCount);
}

    /// <summary>
    /// Load reads the six fields in the same order Save writes them. Swapping two fields of the
    /// same size, such as openNum and openCount, would keep the length unchanged but exchange their
    /// values without any error.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
if (!bSubMessageFlag)
{
int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("RES_V120_TreasureBoxOpenEnableInfo.Load() - Invalid message identifier");
}
discountEventKey = RENVIVIA.Translator.Serializer.LoadLong(stream);
chanceEventKey = RENVIVIA.Translator.Serializer.LoadLong(stream);
nOpenPrice = RENVIVIA.Translator.Serializer.LoadUShort(stream);
nDiscountedOpenPrice = RENVIVIA.Translator.Serializer.LoadUShort(stream);
openNum = RENVIVIA.Translator.Serializer.LoadShort(stream);
openCount = RENVIVIA.Translator.Serializer.LoadShort(stream);
}

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
this.bSubMessageFlag = bSubMessageFlag;}

    public override bool GetSubMessageFlag()
    {
return this.bSubMessageFlag;}
}
// MsgID : 241999274
public sealed class REQ_V120_TreasureBoxOpen : RENVIVIA.IMessage
  {
    public const int nMsgID = 241999274; 

    // Attributes

    private bool bSubMessageFlag = false;

    /// <summary>
    /// The body is three longs written in this declared order, and GetLength, Save and Load all
    /// follow it.
    /// </summary>
    public long nUserNo;
    public long discountEventKey;
    public long chanceEventKey;
    // Constructors

    public REQ_V120_TreasureBoxOpen()
    {
bSubMessageFlag = false;
}

    // Methods

    public override int GetID()
    {
return nMsgID;
}

    public override int GetLength()
    {
      int length = 0;
if (!bSubMessageFlag)
{
length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
}
length += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
length += RENVIVIA.Translator.Serializer.GetLongLength(discountEventKey);
length += RENVIVIA.Translator.Serializer.GetLongLength(chanceEventKey);
return length;
}

    public override void Save(System.IO.BinaryWriter stream)
    {
if (!bSubMessageFlag)
{
stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
}
RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
RENVIVIA.Translator.Serializer.SaveLong(stream, discountEventKey);
RENVIVIA.Translator.Serializer.SaveLong(stream, chanceEventKey);
}

    /// <summary>
    /// Reads nUserNo, discountEventKey and chanceEventKey in that order, after the ID check when
    /// the message is not a sub-message.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
if (!bSubMessageFlag)
{
int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("REQ_V120_TreasureBoxOpen.Load() - Invalid message identifier");
}
nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
discountEventKey = RENVIVIA.Translator.Serializer.LoadLong(stream);
chanceEventKey = RENVIVIA.Translator.Serializer.LoadLong(stream);
}

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
this.bSubMessageFlag = bSubMessageFlag;}

    public override bool GetSubMessageFlag()
    {
return this.bSubMessageFlag;}
}
