/*
 * Defines wire messages that turn game requests and replies into a binary stream and back. Each
 * class keeps three methods in step. GetLength adds up the byte size, Save writes the fields, and
 * Load reads them back in the same order. The message id is written as a big-endian 32-bit prefix
 * unless the sub-message flag is set. That flag is false by default and has to be set the same way
 * on the writing and reading sides, or every later field is read at the wrong offset. List fields
 * go out as a 4-byte big-endian count followed by their elements, and nested messages go through
 * Serializer.SaveMessage and LoadMessage.
 */
using System;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

/* RES_V180_AlreadyGiftRecvFriends */
public sealed class RES_V180_AlreadyGiftRecvFriends : IMessage
{
    /// <summary>
    /// The list is created here so that GetLength, Save and Load can use it right away. If it is
    /// later replaced with null, those methods throw when they reach it.
    /// </summary>
    public RES_V180_AlreadyGiftRecvFriends()
    {
        alreadyRecvFriendsMid = new System.Collections.Generic.List<string>();
        this.bSubMessageFlag = false;
    }

    /// <summary>
    /// Identifier that Save writes as the prefix and Load compares against. It has to match the
    /// value the peer uses for this message.
    /// </summary>
    public const int nMsgID = 208365850;

    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// Gives the byte count that Save will write, so it must list the same fields, under the same
    /// flag test, in the same order as Save. For example, with the flag clear and two strings, the
    /// total is the id size plus the resultCode size plus 4 plus both string sizes.
    /// </summary>
    public override int GetLength()
    {
        int Size = 0;
        if ( !bSubMessageFlag )
        Size += Serializer.GetIntLength( nMsgID );

        Size += Serializer.GetIntLength( resultCode );

        // These 4 bytes are the Int32 element count that Save writes before the strings.
        Size += 4; // for array length
        foreach(string item in alreadyRecvFriendsMid)
        {
            Size += Serializer.GetStringLength( item , "utf-8" );
        }
        return Size;
    }

    public override void Save( BinaryWriter stream )
    {
        // The id is left out when this object is embedded in another message, because only a
        // standalone message needs the prefix to be identified.
        if ( !bSubMessageFlag )
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );

        Serializer.SaveInt( stream, resultCode );

        // for array length        
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( alreadyRecvFriendsMid.Count ) );
        foreach(string item in alreadyRecvFriendsMid)
        {
            Serializer.SaveString( stream, item , "utf-8" );
        }
    }

    /// <summary>
    /// Reads the fields in exactly the order Save writes them. Each field is assigned as soon as it
    /// is read, so a stream that ends partway leaves the earlier fields updated and the later ones
    /// unchanged.
    /// </summary>
    public override void Load( BinaryReader stream )
    {
        if ( !bSubMessageFlag )
        {
            int nMsgTmp = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // On a mismatch this throws before any field is touched, so the object keeps its
            // previous contents.
            if ( nMsgTmp != nMsgID )
                throw new  RENVIVIAException( "RES_V180_AlreadyGiftRecvFriends.Load() - Invalid message identifier" );
        }

        resultCode = Serializer.LoadInt( stream );

        // Clearing first means that loading into a reused instance replaces the old list instead
        // of appending to it.
        alreadyRecvFriendsMid.Clear();
        // The count comes back to host order here. Zero or a negative value skips the loop and
        // leaves the list empty.
        int len_alreadyRecvFriendsMid = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for ( int i = 0; i < len_alreadyRecvFriendsMid; i++ )
        {
            string item;
            item = Serializer.LoadString( stream , "utf-8" );
            alreadyRecvFriendsMid.Add( item );
        }
    }

    /// <summary>
    /// Has to be called before GetLength, Save or Load, because all three test this flag.
    /// </summary>
    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }


    /* data */

    public int resultCode;
    public System.Collections.Generic.List<string> alreadyRecvFriendsMid;

    /// <summary>
    /// Only the Set and Get methods change or read this flag from outside the class.
    /// </summary>
    private bool bSubMessageFlag;
}

/* REQ_V180_BuyGiftBox */
public sealed class REQ_V180_BuyGiftBox : IMessage
{
    /// <summary>
    /// friendMid is not set here, so it stays null until the caller assigns it.
    /// </summary>
    public REQ_V180_BuyGiftBox()
    {
        this.bSubMessageFlag = false;
    }

    public const int nMsgID = 127946282;

    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// The size is the optional id plus one string and nothing else, matching Save and Load.
    /// </summary>
    public override int GetLength()
    {
        int Size = 0;
        if ( !bSubMessageFlag )
        Size += Serializer.GetIntLength( nMsgID );

        Size += Serializer.GetStringLength( friendMid , "utf-8" );

        return Size;
    }

    public override void Save( BinaryWriter stream )
    {
        if ( !bSubMessageFlag )
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );

        Serializer.SaveString( stream, friendMid , "utf-8" );

    }

    public override void Load( BinaryReader stream )
    {
        if ( !bSubMessageFlag )
        {
            int nMsgTmp = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMsgTmp != nMsgID )
                throw new  RENVIVIAException( "REQ_V180_BuyGiftBox.Load() - Invalid message identifier" );
        }

        // The string has to be decoded as UTF-8 because Save encodes it that way. If the two sides
        // used different encodings, the byte length and the text would differ.
        friendMid = Serializer.LoadString( stream , "utf-8" );

    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }


    /* data */

    public string friendMid;

    private bool bSubMessageFlag;
}

/* RES_V180_BuyGiftBox */
public sealed class RES_V180_BuyGiftBox : IMessage
{
    public RES_V180_BuyGiftBox()
    {
        this.bSubMessageFlag = false;
    }

    public const int nMsgID = 33061914;

    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// Adds the three fields in the order Save writes them: resultCode, then friendMid, then
    /// currentRuby.
    /// </summary>
    public override int GetLength()
    {
        int Size = 0;
        if ( !bSubMessageFlag )
        Size += Serializer.GetIntLength( nMsgID );

        Size += Serializer.GetIntLength( resultCode );

        Size += Serializer.GetStringLength( friendMid , "utf-8" );

        Size += Serializer.GetIntLength( currentRuby );

        return Size;
    }

    public override void Save( BinaryWriter stream )
    {
        if ( !bSubMessageFlag )
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );

        Serializer.SaveInt( stream, resultCode );

        Serializer.SaveString( stream, friendMid , "utf-8" );

        Serializer.SaveInt( stream, currentRuby );

    }

    /// <summary>
    /// The read order here (resultCode, friendMid, currentRuby) matches Save. Reordering either
    /// method alone would shift every field after the change.
    /// </summary>
    public override void Load( BinaryReader stream )
    {
        if ( !bSubMessageFlag )
        {
            int nMsgTmp = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMsgTmp != nMsgID )
                throw new  RENVIVIAException( "RES_V180_BuyGiftBox.Load() - Invalid message identifier" );
        }

        resultCode = Serializer.LoadInt( stream );

        friendMid = Serializer.LoadString( stream , "utf-8" );

        currentRuby = Serializer.LoadInt( stream );

    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }


    /* data */

    public int resultCode;
    public string friendMid;
    public int currentRuby;

    private bool bSubMessageFlag;
}

/* REQ_RubyPromotionPopup */
public sealed class REQ_RubyPromotionPopup : IMessage
{
    public REQ_RubyPromotionPopup()
    {
        this.bSubMessageFlag = false;
    }

    public const int nMsgID = 178384314;

    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// userNo and messageSequence are counted as long and promotionPopupType as uint. Save and Load
    /// use the same three widths.
    /// </summary>
    public override int GetLength()
    {
        int Size = 0;
        if ( !bSubMessageFlag )
        Size += Serializer.GetIntLength( nMsgID );

        Size += Serializer.GetLongLength( userNo );

        // This message sends promotionPopupType as an unsigned int, while RES_RubyPromotionPopup
        // sends a field with the same name as a single byte, so the two widths differ between
        // request and reply.
        Size += Serializer.GetUIntLength( promotionPopupType );

        Size += Serializer.GetLongLength( messageSequence );

        return Size;
    }

    public override void Save( BinaryWriter stream )
    {
        if ( !bSubMessageFlag )
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );

        Serializer.SaveLong( stream, userNo );

        Serializer.SaveUInt( stream, promotionPopupType );

        Serializer.SaveLong( stream, messageSequence );

    }

    /// <summary>
    /// Reads userNo, promotionPopupType and messageSequence in the same order and widths that Save
    /// writes them.
    /// </summary>
    public override void Load( BinaryReader stream )
    {
        if ( !bSubMessageFlag )
        {
            int nMsgTmp = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMsgTmp != nMsgID )
                throw new  RENVIVIAException( "REQ_RubyPromotionPopup.Load() - Invalid message identifier" );
        }

        userNo = Serializer.LoadLong( stream );

        promotionPopupType = Serializer.LoadUInt( stream );

        messageSequence = Serializer.LoadLong( stream );

    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }


    /* data */

    public long userNo;
    public uint promotionPopupType;
    public long messageSequence;

    private bool bSubMessageFlag;
}

/* RES_RubyPromotionPopup */
public sealed class RES_RubyPromotionPopup : IMessage
{
    /// <summary>
    /// rubyGoods is created here, and Load fills it with new RUBYGOODS objects.
    /// </summary>
    public RES_RubyPromotionPopup()
    {
        rubyGoods = new System.Collections.Generic.List<RUBYGOODS>();
        this.bSubMessageFlag = false;
    }

    public const int nMsgID = 225965098;

    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// Each RUBYGOODS element adds whatever GetMessageLength reports for it, on top of the 4-byte
    /// count. An empty list contributes only those 4 bytes.
    /// </summary>
    public override int GetLength()
    {
        int Size = 0;
        if ( !bSubMessageFlag )
        Size += Serializer.GetIntLength( nMsgID );

        // The byte size is used here because the field is a byte and Save writes it with SaveByte.
        Size += Serializer.GetByteLength( promotionPopupType );

        Size += Serializer.GetLongLength( expireDate );

        Size += 4; // for array length
        foreach(IMessage item in rubyGoods)
        {
            Size += Serializer.GetMessageLength( item );
        }
        return Size;
    }

    public override void Save( BinaryWriter stream )
    {
        if ( !bSubMessageFlag )
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );

        Serializer.SaveByte( stream, promotionPopupType );

        Serializer.SaveLong( stream, expireDate );

        // for array length        
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( rubyGoods.Count ) );
        // The elements are written in list order after the count, and Load rebuilds them in that
        // same order.
        foreach(IMessage item in rubyGoods)
        {
            Serializer.SaveMessage( stream, item );
        }
    }

    public override void Load( BinaryReader stream )
    {
        if ( !bSubMessageFlag )
        {
            int nMsgTmp = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMsgTmp != nMsgID )
                throw new  RENVIVIAException( "RES_RubyPromotionPopup.Load() - Invalid message identifier" );
        }

        promotionPopupType = Serializer.LoadByte( stream );

        expireDate = Serializer.LoadLong( stream );

        // Clearing before reading keeps an earlier Load on this instance from leaving old goods in
        // the list.
        rubyGoods.Clear();
        int len_rubyGoods = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for ( int i = 0; i < len_rubyGoods; i++ )
        {
            // A fresh RUBYGOODS is made for each element, so every entry in the list is its own
            // object that LoadMessage fills.
            RUBYGOODS item = new RUBYGOODS();
            Serializer.LoadMessage( stream, item );
            rubyGoods.Add( item );
        }
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }


    /* data */

    public byte promotionPopupType;
    public long expireDate;
    public System.Collections.Generic.List<RUBYGOODS> rubyGoods;

    private bool bSubMessageFlag;
}

/* RES_LoginStampStatus */
public sealed class RES_LoginStampStatus : IMessage
{
    /// <summary>
    /// bonusReward is created up front because Load fills the existing object instead of making a
    /// new one.
    /// </summary>
    public RES_LoginStampStatus()
    {
        stampRewords = new System.Collections.Generic.List<StampReward>();
        bonusReward = new StampReward();
        this.bSubMessageFlag = false;
    }

    public const int nMsgID = 106504154;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int Size = 0;
        if ( !bSubMessageFlag )
        Size += Serializer.GetIntLength( nMsgID );

        Size += Serializer.GetLongLength( beginDate );

        Size += Serializer.GetLongLength( endDate );

        // Four bytes are counted for the stampRewords count. bonusReward is added after the list
        // because Save writes it after the list.
        Size += 4; // for array length
        foreach(IMessage item in stampRewords)
        {
            Size += Serializer.GetMessageLength( item );
        }
        // bonusReward is a single nested message with no count in front of it, so it is always
        // written exactly once.
        Size += Serializer.GetMessageLength( bonusReward );

        return Size;
    }

    public override void Save( BinaryWriter stream )
    {
        if ( !bSubMessageFlag )
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );

        Serializer.SaveLong( stream, beginDate );

        Serializer.SaveLong( stream, endDate );

        // for array length        
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( stampRewords.Count ) );
        foreach(IMessage item in stampRewords)
        {
            Serializer.SaveMessage( stream, item );
        }
        // This is written last, after all list elements. Load reads it in the same position.
        Serializer.SaveMessage( stream, bonusReward );

    }

    public override void Load( BinaryReader stream )
    {
        if ( !bSubMessageFlag )
        {
            int nMsgTmp = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMsgTmp != nMsgID )
                throw new  RENVIVIAException( "RES_LoginStampStatus.Load() - Invalid message identifier" );
        }

        beginDate = Serializer.LoadLong( stream );

        endDate = Serializer.LoadLong( stream );

        // Clearing resets stampRewords before the count is read, so a reused instance ends up with
        // only the newly read entries.
        stampRewords.Clear();
        int len_stampRewords = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for ( int i = 0; i < len_stampRewords; i++ )
        {
            // Each loop pass creates its own StampReward, unlike bonusReward, which is reused.
            StampReward item = new StampReward();
            Serializer.LoadMessage( stream, item );
            stampRewords.Add( item );
        }
        // Fills the existing bonusReward in place, so a caller holding a reference to it sees the
        // loaded values.
        Serializer.LoadMessage( stream, bonusReward );

    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }


    /* data */

    public long beginDate;
    public long endDate;
    public System.Collections.Generic.List<StampReward> stampRewords;
    public StampReward bonusReward;

    private bool bSubMessageFlag;
}

/* RES_V130_EventStatus */
public sealed class RES_V130_EventStatus : IMessage
{
    public RES_V130_EventStatus()
    {
        onSaleEventItemIds = new System.Collections.Generic.List<int>();
        onBonusEventItemIds = new System.Collections.Generic.List<int>();
        this.bSubMessageFlag = false;
    }

    public const int nMsgID = 144641546;

    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// The seven flags are sized one after another in a fixed order, followed by two int lists.
    /// Each list adds 4 bytes for its count plus the size of every int. For example, with the flag
    /// clear, two sale ids and no bonus ids, the total is the id size, plus seven boolean sizes,
    /// plus 4 plus two int sizes, plus 4.
    /// </summary>
    public override int GetLength()
    {
        int Size = 0;
        if ( !bSubMessageFlag )
        Size += Serializer.GetIntLength( nMsgID );

        Size += Serializer.GetBooleanLength( isEnableCashBackEvent );

        Size += Serializer.GetBooleanLength( isEnableItemDiscountEvent );

        Size += Serializer.GetBooleanLength( isEnableItemBonusEvent );

        Size += Serializer.GetBooleanLength( isEnableOvenChanceEvent );

        Size += Serializer.GetBooleanLength( isEnableOvenDiscountEvent );

        Size += Serializer.GetBooleanLength( isEnableHeartDiscountEvent );

        Size += Serializer.GetBooleanLength( isEnableHeartTimeGoodsEvent );

        Size += 4; // for array length
        foreach(int item in onSaleEventItemIds)
        {
            Size += Serializer.GetIntLength( item );
        }
        Size += 4; // for array length
        foreach(int item in onBonusEventItemIds)
        {
            Size += Serializer.GetIntLength( item );
        }
        return Size;
    }

    public override void Save( BinaryWriter stream )
    {
        if ( !bSubMessageFlag )
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );

        // The seven booleans have no names or tags on the wire, so their order alone tells them
        // apart. Changing it here without the same change in Load would give the wrong event to
        // each flag.
        Serializer.SaveBoolean( stream, isEnableCashBackEvent );

        Serializer.SaveBoolean( stream, isEnableItemDiscountEvent );

        Serializer.SaveBoolean( stream, isEnableItemBonusEvent );

        Serializer.SaveBoolean( stream, isEnableOvenChanceEvent );

        Serializer.SaveBoolean( stream, isEnableOvenDiscountEvent );

        Serializer.SaveBoolean( stream, isEnableHeartDiscountEvent );

        Serializer.SaveBoolean( stream, isEnableHeartTimeGoodsEvent );

        // for array length        
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( onSaleEventItemIds.Count ) );
        foreach(int item in onSaleEventItemIds)
        {
            Serializer.SaveInt( stream, item );
        }
        // for array length        
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( onBonusEventItemIds.Count ) );
        foreach(int item in onBonusEventItemIds)
        {
            Serializer.SaveInt( stream, item );
        }
    }

    public override void Load( BinaryReader stream )
    {
        if ( !bSubMessageFlag )
        {
            int nMsgTmp = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMsgTmp != nMsgID )
                throw new  RENVIVIAException( "RES_V130_EventStatus.Load() - Invalid message identifier" );
        }

        // Reads the flags in the same order Save writes them, CashBack through HeartTimeGoods.
        isEnableCashBackEvent = Serializer.LoadBoolean( stream );

        isEnableItemDiscountEvent = Serializer.LoadBoolean( stream );

        isEnableItemBonusEvent = Serializer.LoadBoolean( stream );

        isEnableOvenChanceEvent = Serializer.LoadBoolean( stream );

        isEnableOvenDiscountEvent = Serializer.LoadBoolean( stream );

        isEnableHeartDiscountEvent = Serializer.LoadBoolean( stream );

        isEnableHeartTimeGoodsEvent = Serializer.LoadBoolean( stream );

        // Each list is cleared just before its own count is read. The second list's count is read
        // only after the first list has been fully consumed.
        onSaleEventItemIds.Clear();
        int len_onSaleEventItemIds = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for ( int i = 0; i < len_onSaleEventItemIds; i++ )
        {
            int item;
            item = Serializer.LoadInt( stream );
            onSaleEventItemIds.Add( item );
        }
        onBonusEventItemIds.Clear();
        // A zero or negative count leaves onBonusEventItemIds empty.
        int len_onBonusEventItemIds = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for ( int i = 0; i < len_onBonusEventItemIds; i++ )
        {
            int item;
            item = Serializer.LoadInt( stream );
            onBonusEventItemIds.Add( item );
        }
    }

    /// <summary>
    /// Callers that embed this event status in another message have to set the flag on both the
    /// sender and the receiver before serializing.
    /// </summary>
    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }


    /* data */

    public bool isEnableCashBackEvent;
    public bool isEnableItemDiscountEvent;
    public bool isEnableItemBonusEvent;
    public bool isEnableOvenChanceEvent;
    public bool isEnableOvenDiscountEvent;
    public bool isEnableHeartDiscountEvent;
    public bool isEnableHeartTimeGoodsEvent;
    public System.Collections.Generic.List<int> onSaleEventItemIds;
    public System.Collections.Generic.List<int> onBonusEventItemIds;

    private bool bSubMessageFlag;
}
