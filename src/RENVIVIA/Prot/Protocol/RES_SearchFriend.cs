/*
 * Serializes the result of a friend search: an int error code, then the found user's number, three
 * strings, a level and two booleans. Save and GetLength always cover every field. name and iconUrl
 * are passed "utf-8" explicitly, while mid uses Serializer's default encoding. Load reads error
 * first and returns on any nonzero value without reading the rest. Those fields then keep their
 * earlier values, which on a new instance means null strings, zero and false. The ID header is
 * handled as in the sibling messages.
 */
using System;
using System.IO;
using RENVIVIA;
using RENVIVIA.Prot.Protocol;
using RENVIVIA.Translator;

namespace RENVIVIA.Prot.Protocol
{
    public sealed class RES_SearchFriend : IMessage
    {
        /// <summary>
        /// The value 10081 is one above REQ_SearchFriend's 10080.
        /// </summary>
        public const int nMsgID = 10081;
        private bool bSubMessageFlag;

        public int error;
        public long friendNo;
        public string mid;
        public string name;
        public string iconUrl;
        /// <summary>
        /// Int16 is the same type as short, which is why the short helpers size, write and read it.
        /// </summary>
        public Int16 friendCurrLevel;
        public bool isFriend;
        public bool isSendAddFriendReq;

        public RES_SearchFriend()
        {
            bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override int GetLength()
        {
            int length = 0;

            if (!bSubMessageFlag)
            {
                length += Serializer.GetIntLength(nMsgID);
            }

            length += Serializer.GetIntLength(error);
            length += Serializer.GetLongLength(friendNo);
            length += Serializer.GetStringLength(mid);
            // The encoding passed here must match the one Save and Load use for the same field.
            // Otherwise the measured length can differ from the bytes actually written.
            length += Serializer.GetStringLength(name, "utf-8");
            length += Serializer.GetStringLength(iconUrl, "utf-8");
            length += Serializer.GetShortLength(friendCurrLevel);
            length += Serializer.GetBooleanLength(isFriend);
            length += Serializer.GetBooleanLength(isSendAddFriendReq);

            return length;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }

            Serializer.SaveInt(stream, error);
            Serializer.SaveLong(stream, friendNo);
            Serializer.SaveString(stream, mid);
            Serializer.SaveString(stream, name, "utf-8");
            Serializer.SaveString(stream, iconUrl, "utf-8");
            Serializer.SaveShort(stream, friendCurrLevel);
            Serializer.SaveBoolean(stream, isFriend);
            Serializer.SaveBoolean(stream, isSendAddFriendReq);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int readNMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()); 
                if (readNMsgID != nMsgID)
                {
                    throw new RENVIVIAException("RES_SearchFriend.Load() - Invalid message identifier");
                }
            }

            error = Serializer.LoadInt(stream);
            // Zero is the only value that lets the remaining fields be read, so check error before
            // using anything below.
            if (error != 0) return;
            friendNo = Serializer.LoadLong(stream);
            mid = Serializer.LoadString(stream);
            // Field order here must match Save exactly, since nothing in the stream labels the
            // fields.
            name = Serializer.LoadString(stream,"utf-8");
            iconUrl = Serializer.LoadString(stream,"utf-8");
			friendCurrLevel = Serializer.LoadShort(stream);
			isFriend = Serializer.LoadBoolean(stream);
			isSendAddFriendReq = Serializer.LoadBoolean(stream);
        }

        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    };
}
