// 本文件由工具自动生成，请不要手动修改代码

#pragma warning disable 1591, 0169, 0219

using System;
using System.Net;
using System.Collections.Generic;
using System.IO;
using RENVIVIA;

/// <summary>
/// 零件礼包数据
/// </summary>
public sealed class RES_ShopPackages : IMessage
{
	public const int nMsgID = 10531; // 消息ID
	
	/// <summary>
	/// When this flag is true, the message is nested inside another message and its ID header is
	/// left out. GetLength, Save and Load all test this flag, so a sender and a receiver must agree
	/// on its value or the byte stream will be misaligned.
	/// </summary>
	private bool bSubMessageFlag; // 子消息标志
	
	/// <summary>
	/// 财报内商品礼包数据
	/// </summary>
	public bool isPayment; 											
	

	/// <summary>
	/// 财报外商品礼包数据
	/// </summary>
	public bool isGetToday; 											
	

	/// <summary>
	/// 免费宝石是否已领取
	/// </summary>
	public bool isReceive; 											
	

	/// <summary>
	/// 免费宝石是否可领取
	/// </summary>
	public bool canReceive; 											
	
	/// <summary>
	/// New messages start as top-level messages, so they carry their own ID until
	/// SetSubMessageFlag(true) is called.
	/// </summary>
	public  RES_ShopPackages()
	{
		bSubMessageFlag = false;
	}
	
	// 取得消息编号
	public override int GetID()
	{
		return nMsgID;
	}
	
	// 取得数据长度
	public override int GetLength()
	{
		int _len_ = 0;
		
		if (!bSubMessageFlag)
		{
			// The length must count exactly the bytes Save writes. The four-byte ID is counted
			// only when it is actually written.
			_len_ += RENVIVIA.Translator.Serializer.GetIntLength(RES_ShopPackages.nMsgID); // 消息ID
		}
		
		// 财报内商品礼包数据
		_len_ += RENVIVIA.Translator.Serializer.GetBooleanLength(isPayment); // 财报内商品礼包数据
		// 财报外商品礼包数据
		_len_ += RENVIVIA.Translator.Serializer.GetBooleanLength(isGetToday); // 财报外商品礼包数据
		// 免费宝石是否已领取
		_len_ += RENVIVIA.Translator.Serializer.GetBooleanLength(isReceive); // 免费宝石是否已领取
		// 免费宝石是否可领取
		_len_ += RENVIVIA.Translator.Serializer.GetBooleanLength(canReceive); // 免费宝石是否可领取
		return _len_;
	}
	
	// 保存数据
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// BinaryWriter writes little-endian, so the ID is swapped to network (big-endian)
			// order first. For example, 10531 is 0x00002923 and goes out as the bytes 00 00 29 23.
			stream.Write(IPAddress.HostToNetworkOrder(RES_ShopPackages.nMsgID)); // 消息ID
		}
		
		// 财报内商品礼包数据
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isPayment); // 财报内商品礼包数据
		// 财报外商品礼包数据
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isGetToday); // 财报外商品礼包数据
		// 免费宝石是否已领取
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isReceive); // 免费宝石是否已领取
		// 免费宝石是否可领取
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, canReceive); // 免费宝石是否可领取
	}
	
	// 读取数据
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The ID is read and swapped back to host order before it is compared. The check below
			// throws after these four bytes are already consumed, so the stream cannot be reused
			// to try another message type.
			int _auto_msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // 消息ID
			// A mismatch means the bytes belong to a different message or the reader is out of
			// step. Stopping here keeps the booleans below from being read out of the wrong data.
			if (_auto_msg_id != RES_ShopPackages.nMsgID)
			{
				throw new RENVIVIAException("RES_ShopPackages.Load() - Invalid message identifier");
			}
		}
		
		// 财报内商品礼包数据
		isPayment = RENVIVIA.Translator.Serializer.LoadBoolean(stream); // 财报内商品礼包数据
		// 财报外商品礼包数据
		isGetToday = RENVIVIA.Translator.Serializer.LoadBoolean(stream); // 财报外商品礼包数据
		// 免费宝石是否已领取
		isReceive = RENVIVIA.Translator.Serializer.LoadBoolean(stream); // 免费宝石是否已领取
		// 免费宝石是否可领取
		canReceive = RENVIVIA.Translator.Serializer.LoadBoolean(stream); // 免费宝石是否可领取
	}
	
	// 设置子消息标志
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// This sets the flag that GetLength, Save and Load all check. It should be set the same
		// way before measuring, writing or reading, or the length will not match the bytes.
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	// 取得子消息标志
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// 请求商城中的宝石礼包列表
/// </summary>
public sealed class REQ_GetRubyGoodsList : IMessage
{
	public const int nMsgID = 96050698; // 消息ID
	
	private bool bSubMessageFlag; // 子消息标志
	
	/// <summary>
	/// 玩家ID
	/// </summary>
	public long userNo;
	
	public  REQ_GetRubyGoodsList()
	{
		bSubMessageFlag = false;
	}
	
	// 取得消息编号
	public override int GetID()
	{
		return nMsgID;
	}
	
	// 取得数据长度
	public override int GetLength()
	{
		int _len_ = 0;
		
		if (!bSubMessageFlag)
		{
			_len_ += RENVIVIA.Translator.Serializer.GetIntLength(REQ_GetRubyGoodsList.nMsgID); // 消息ID
		}
		
		// 玩家ID
		_len_ += RENVIVIA.Translator.Serializer.GetLongLength(userNo); // 玩家ID
		return _len_;
	}
	
	// 保存数据
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// The ID is swapped to network order for the same reason as in the other messages,
			// since BinaryWriter itself is little-endian.
			stream.Write(IPAddress.HostToNetworkOrder(REQ_GetRubyGoodsList.nMsgID)); // 消息ID
		}
		
		// 玩家ID
		RENVIVIA.Translator.Serializer.SaveLong(stream, userNo); // 玩家ID
	}
	
	// 读取数据
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _auto_msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // 消息ID
			// A wrong ID stops the load before userNo is read, so no half-filled request is
			// returned.
			if (_auto_msg_id != REQ_GetRubyGoodsList.nMsgID)
			{
				throw new RENVIVIAException("REQ_GetRubyGoodsList.Load() - Invalid message identifier");
			}
		}
		
		// 玩家ID
		userNo = RENVIVIA.Translator.Serializer.LoadLong(stream); // 玩家ID
	}
	
	// 设置子消息标志
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	// 取得子消息标志
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// 返回商城中的宝石礼包列表
/// </summary>
public sealed class RES_GetRubyGoodsList : IMessage
{
	public const int nMsgID = 172534858; // 消息ID
	
	private bool bSubMessageFlag; // 子消息标志
	
	/// <summary>
	/// 宝石礼包列表
	/// </summary>
	public List<RUBYGOODS> lstGoods;
	
	public  RES_GetRubyGoodsList()
	{
		// The list is created here so that GetLength and Save can count and loop over it without a
		// null check. An empty list is sent as just a zero count.
		lstGoods = new List<RUBYGOODS>();
		bSubMessageFlag = false;
	}
	
	// 取得消息编号
	public override int GetID()
	{
		return nMsgID;
	}
	
	// 取得数据长度
	public override int GetLength()
	{
		int _len_ = 0;
		
		if (!bSubMessageFlag)
		{
			_len_ += RENVIVIA.Translator.Serializer.GetIntLength(RES_GetRubyGoodsList.nMsgID); // 消息ID
		}

		// 宝石礼包列表
		_len_ += 4;
		// The 4 added just above is the Int32 item count that Save writes before the items. Each
		// item then adds its own length as a nested message.
		foreach (IMessage _var_item in lstGoods)
		{
			_len_ += RENVIVIA.Translator.Serializer.GetMessageLength(_var_item); // 宝石礼包列表
		}
		return _len_;
	}
	
	// 保存数据
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(RES_GetRubyGoodsList.nMsgID)); // 消息ID
		}

		// 宝石礼包列表
		stream.Write(IPAddress.HostToNetworkOrder(lstGoods.Count));
		foreach (IMessage _var_item in lstGoods)
		{
			// Items are written through SaveMessage, so each one follows its own serialization.
			// Whether a nested item carries its own ID depends on how SaveMessage treats it.
			RENVIVIA.Translator.Serializer.SaveMessage(stream, _var_item); // 宝石礼包列表
		}
	}
	
	// 读取数据
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _auto_msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // 消息ID
			if (_auto_msg_id != RES_GetRubyGoodsList.nMsgID)
			{
				throw new RENVIVIAException("RES_GetRubyGoodsList.Load() - Invalid message identifier");
			}
		}
		
		// 宝石礼包列表
		lstGoods.Clear();
		// A count of zero or below makes the loop below run no times, which leaves the list empty.
		// The list is cleared just before this, so a reused message never keeps items from an
		// earlier load.
		int _var_len_lstGoods = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // 宝石礼包列表
		for (int _var_i_lstGoods = 0; _var_i_lstGoods < _var_len_lstGoods; _var_i_lstGoods++)
		{
			// A fresh RUBYGOODS is created for each entry, so every list element is a separate
			// object filled by LoadMessage.
			RUBYGOODS _var_item = new RUBYGOODS();
			RENVIVIA.Translator.Serializer.LoadMessage(stream, _var_item); // 宝石礼包列表
			lstGoods.Add(_var_item);
		}
	}
	
	// 设置子消息标志
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	// 取得子消息标志
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// 请求购买商城中的宝石礼包
/// </summary>
public sealed class REQ_BuyRubyGoodsInShop : IMessage
{
	public const int nMsgID = 212181274; // 消息ID
	
	private bool bSubMessageFlag; // 子消息标志
	
	/// <summary>
	/// 玩家ID
	/// </summary>
	public long userNo; 											
	

	/// <summary>
	/// 商品编号
	/// </summary>
	public uint nGoodsNo; 											
	
	public  REQ_BuyRubyGoodsInShop()
	{
		bSubMessageFlag = false;
	}
	
	// 取得消息编号
	public override int GetID()
	{
		return nMsgID;
	}
	
	// 取得数据长度
	public override int GetLength()
	{
		int _len_ = 0;
		
		if (!bSubMessageFlag)
		{
			_len_ += RENVIVIA.Translator.Serializer.GetIntLength(REQ_BuyRubyGoodsInShop.nMsgID); // 消息ID
		}
		
		// 玩家ID
		_len_ += RENVIVIA.Translator.Serializer.GetLongLength(userNo); // 玩家ID
		// 商品编号
		_len_ += RENVIVIA.Translator.Serializer.GetUIntLength(nGoodsNo); // 商品编号
		return _len_;
	}
	
	// 保存数据
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(REQ_BuyRubyGoodsInShop.nMsgID)); // 消息ID
		}
		
		// 玩家ID
		RENVIVIA.Translator.Serializer.SaveLong(stream, userNo); // 玩家ID
		// 商品编号
		RENVIVIA.Translator.Serializer.SaveUInt(stream, nGoodsNo); // 商品编号
	}
	
	// 读取数据
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _auto_msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // 消息ID
			if (_auto_msg_id != REQ_BuyRubyGoodsInShop.nMsgID)
			{
				throw new RENVIVIAException("REQ_BuyRubyGoodsInShop.Load() - Invalid message identifier");
			}
		}
		
		// 玩家ID
		userNo = RENVIVIA.Translator.Serializer.LoadLong(stream); // 玩家ID
		// 商品编号
		nGoodsNo = RENVIVIA.Translator.Serializer.LoadUInt(stream); // 商品编号
	}
	
	// 设置子消息标志
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	// 取得子消息标志
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// 返回购买宝石礼包结果
/// </summary>
public sealed class RES_BuyRubyGoodsInShop : IMessage
{
	public const int nMsgID = 55779978; // 消息ID
	
	private bool bSubMessageFlag; // 子消息标志
	
	/// <summary>
	/// 错误码: 0:操作成功 -1:操作失败 -2:超过每日限定购买次数
	/// </summary>
	public int nErrCode; 											
	

	/// <summary>
	/// 剩余宝石数量
	/// </summary>
	public uint nRuby; 											
	

	/// <summary>
	/// 已经拥有的宝石购买权利数量
	/// </summary>
	public uint nItemCount; 											
	

	/// <summary>
	/// 已经购买的宝石购买权利数量
	/// </summary>
	public uint nBuyItemCount; 											
	
	public  RES_BuyRubyGoodsInShop()
	{
		bSubMessageFlag = false;
	}
	
	// 取得消息编号
	public override int GetID()
	{
		return nMsgID;
	}
	
	// 取得数据长度
	public override int GetLength()
	{
		int _len_ = 0;
		
		if (!bSubMessageFlag)
		{
			_len_ += RENVIVIA.Translator.Serializer.GetIntLength(RES_BuyRubyGoodsInShop.nMsgID); // 消息ID
		}
		
		// 错误码: 0:操作成功 -1:操作失败 -2:超过每日限定购买次数
		_len_ += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode); // 错误码: 0:操作成功 -1:操作失败 -2:超过每日限定购买次数
		// 剩余宝石数量
		_len_ += RENVIVIA.Translator.Serializer.GetUIntLength(nRuby); // 剩余宝石数量
		// 已经拥有的宝石购买权利数量
		_len_ += RENVIVIA.Translator.Serializer.GetUIntLength(nItemCount); // 已经拥有的宝石购买权利数量
		// 已经购买的宝石购买权利数量
		_len_ += RENVIVIA.Translator.Serializer.GetUIntLength(nBuyItemCount); // 已经购买的宝石购买权利数量
		return _len_;
	}
	
	// 保存数据
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(RES_BuyRubyGoodsInShop.nMsgID)); // 消息ID
		}
		
		// 错误码: 0:操作成功 -1:操作失败 -2:超过每日限定购买次数
		RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode); // 错误码: 0:操作成功 -1:操作失败 -2:超过每日限定购买次数
		// 剩余宝石数量
		RENVIVIA.Translator.Serializer.SaveUInt(stream, nRuby); // 剩余宝石数量
		// 已经拥有的宝石购买权利数量
		RENVIVIA.Translator.Serializer.SaveUInt(stream, nItemCount); // 已经拥有的宝石购买权利数量
		// 已经购买的宝石购买权利数量
		RENVIVIA.Translator.Serializer.SaveUInt(stream, nBuyItemCount); // 已经购买的宝石购买权利数量
	}
	
	// 读取数据
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _auto_msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // 消息ID
			if (_auto_msg_id != RES_BuyRubyGoodsInShop.nMsgID)
			{
				throw new RENVIVIAException("RES_BuyRubyGoodsInShop.Load() - Invalid message identifier");
			}
		}
		
		// 错误码: 0:操作成功 -1:操作失败 -2:超过每日限定购买次数
		nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream); // 错误码: 0:操作成功 -1:操作失败 -2:超过每日限定购买次数
		// 剩余宝石数量
		nRuby = RENVIVIA.Translator.Serializer.LoadUInt(stream); // 剩余宝石数量
		// 已经拥有的宝石购买权利数量
		nItemCount = RENVIVIA.Translator.Serializer.LoadUInt(stream); // 已经拥有的宝石购买权利数量
		// 已经购买的宝石购买权利数量
		nBuyItemCount = RENVIVIA.Translator.Serializer.LoadUInt(stream); // 已经购买的宝石购买权利数量
	}
	
	// 设置子消息标志
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	// 取得子消息标志
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// 请求购买宝石的交易单预定
/// </summary>
public sealed class REQ_PurchaseReserve : IMessage
{
	public const int nMsgID = 129747322; // 消息ID
	
	private bool bSubMessageFlag; // 子消息标志
	
	/// <summary>
	/// 玩家ID
	/// </summary>
	public long userNo; 											
	

	/// <summary>
	/// 购买产品ID
	/// </summary>
	public string productId; 											
	

	/// <summary>
	/// 购买地区
	/// </summary>
	public string location; 											
	

	/// <summary>
	/// 币种
	/// </summary>
	public string currency; 											
	

	/// <summary>
	/// 价格
	/// </summary>
	public string price; 											
	

	/// <summary>
	/// 重定向地址
	/// </summary>
	public string redirectUrl; 											
	

	/// <summary>
	/// 回传参数
	/// </summary>
	public string returnParam; 											
	

	/// <summary>
	/// 用户IP
	/// </summary>
	public string remoteip; 											
	
	public  REQ_PurchaseReserve()
	{
		bSubMessageFlag = false;
	}
	
	// 取得消息编号
	public override int GetID()
	{
		return nMsgID;
	}
	
	// 取得数据长度
	public override int GetLength()
	{
		int _len_ = 0;
		
		if (!bSubMessageFlag)
		{
			_len_ += RENVIVIA.Translator.Serializer.GetIntLength(REQ_PurchaseReserve.nMsgID); // 消息ID
		}
		
		// 玩家ID
		_len_ += RENVIVIA.Translator.Serializer.GetLongLength(userNo); // 玩家ID
		// 购买产品ID
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(productId, "utf-8"); // 购买产品ID
		// 购买地区
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(location, "utf-8"); // 购买地区
		// 币种
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(currency, "utf-8"); // 币种
		// 价格
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(price, "utf-8"); // 价格
		// 重定向地址
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(redirectUrl, "utf-8"); // 重定向地址
		// 回传参数
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(returnParam, "utf-8"); // 回传参数
		// 用户IP
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(remoteip, "utf-8"); // 用户IP
		return _len_;
	}
	
	// 保存数据
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(REQ_PurchaseReserve.nMsgID)); // 消息ID
		}
		
		// 玩家ID
		RENVIVIA.Translator.Serializer.SaveLong(stream, userNo); // 玩家ID
		// 购买产品ID
		RENVIVIA.Translator.Serializer.SaveString(stream, productId, "utf-8"); // 购买产品ID
		// 购买地区
		RENVIVIA.Translator.Serializer.SaveString(stream, location, "utf-8"); // 购买地区
		// 币种
		RENVIVIA.Translator.Serializer.SaveString(stream, currency, "utf-8"); // 币种
		// 价格
		RENVIVIA.Translator.Serializer.SaveString(stream, price, "utf-8"); // 价格
		// 重定向地址
		RENVIVIA.Translator.Serializer.SaveString(stream, redirectUrl, "utf-8"); // 重定向地址
		// 回传参数
		RENVIVIA.Translator.Serializer.SaveString(stream, returnParam, "utf-8"); // 回传参数
		// 用户IP
		RENVIVIA.Translator.Serializer.SaveString(stream, remoteip, "utf-8"); // 用户IP
	}
	
	// 读取数据
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _auto_msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // 消息ID
			if (_auto_msg_id != REQ_PurchaseReserve.nMsgID)
			{
				throw new RENVIVIAException("REQ_PurchaseReserve.Load() - Invalid message identifier");
			}
		}
		
		// 玩家ID
		userNo = RENVIVIA.Translator.Serializer.LoadLong(stream); // 玩家ID
		// 购买产品ID
		productId = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 购买产品ID
		// 购买地区
		location = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 购买地区
		// 币种
		currency = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 币种
		// 价格
		price = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 价格
		// 重定向地址
		redirectUrl = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 重定向地址
		// 回传参数
		returnParam = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 回传参数
		// 用户IP
		remoteip = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 用户IP
	}
	
	// 设置子消息标志
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	// 取得子消息标志
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// 返回购买宝石的交易单预定结果
/// </summary>
public sealed class RES_PurchaseReserve : IMessage
{
	public const int nMsgID = 45093946; // 消息ID
	
	private bool bSubMessageFlag; // 子消息标志
	
	/// <summary>
	/// 结果（0是成功，其他是失败）
	/// </summary>
	public int nErrCode; 											
	

	/// <summary>
	/// 收件人
	/// </summary>
	public string cpId; 											
	

	/// <summary>
	/// 购买产品ID
	/// </summary>
	public string productId; 											
	

	/// <summary>
	/// 购买地区
	/// </summary>
	public string location; 											
	

	/// <summary>
	/// 币种
	/// </summary>
	public string currency; 											
	

	/// <summary>
	/// 价格
	/// </summary>
	public string price; 											
	

	/// <summary>
	/// 交易订单号
	/// </summary>
	public string orderId; 											
	
	public  RES_PurchaseReserve()
	{
		bSubMessageFlag = false;
	}
	
	// 取得消息编号
	public override int GetID()
	{
		return nMsgID;
	}
	
	// 取得数据长度
	public override int GetLength()
	{
		int _len_ = 0;
		
		if (!bSubMessageFlag)
		{
			_len_ += RENVIVIA.Translator.Serializer.GetIntLength(RES_PurchaseReserve.nMsgID); // 消息ID
		}
		
		// 结果（0是成功，其他是失败）
		_len_ += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode); // 结果（0是成功，其他是失败）
		// 收件人
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(cpId, "utf-8"); // 收件人
		// 购买产品ID
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(productId, "utf-8"); // 购买产品ID
		// 购买地区
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(location, "utf-8"); // 购买地区
		// 币种
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(currency, "utf-8"); // 币种
		// 价格
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(price, "utf-8"); // 价格
		// 交易订单号
		_len_ += RENVIVIA.Translator.Serializer.GetStringLength(orderId, "utf-8"); // 交易订单号
		return _len_;
	}
	
	// 保存数据
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(RES_PurchaseReserve.nMsgID)); // 消息ID
		}
		
		// 结果（0是成功，其他是失败）
		RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode); // 结果（0是成功，其他是失败）
		// 收件人
		RENVIVIA.Translator.Serializer.SaveString(stream, cpId, "utf-8"); // 收件人
		// 购买产品ID
		RENVIVIA.Translator.Serializer.SaveString(stream, productId, "utf-8"); // 购买产品ID
		// 购买地区
		RENVIVIA.Translator.Serializer.SaveString(stream, location, "utf-8"); // 购买地区
		// 币种
		RENVIVIA.Translator.Serializer.SaveString(stream, currency, "utf-8"); // 币种
		// 价格
		RENVIVIA.Translator.Serializer.SaveString(stream, price, "utf-8"); // 价格
		// 交易订单号
		RENVIVIA.Translator.Serializer.SaveString(stream, orderId, "utf-8"); // 交易订单号
	}
	
	// 读取数据
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _auto_msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // 消息ID
			if (_auto_msg_id != RES_PurchaseReserve.nMsgID)
			{
				throw new RENVIVIAException("RES_PurchaseReserve.Load() - Invalid message identifier");
			}
		}
		
		// 结果（0是成功，其他是失败）
		nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream); // 结果（0是成功，其他是失败）
		// 收件人
		cpId = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 收件人
		// 购买产品ID
		productId = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 购买产品ID
		// 购买地区
		location = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 购买地区
		// 币种
		currency = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 币种
		// 价格
		price = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 价格
		// 交易订单号
		orderId = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8"); // 交易订单号
	}
	
	// 设置子消息标志
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	// 取得子消息标志
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// 请求购买结果查询
/// </summary>
public sealed class REQ_PurchaseResult : IMessage
{
	public const int nMsgID = 93374298; // 消息ID
	
	private bool bSubMessageFlag; // 子消息标志
	
	/// <summary>
	/// 玩家ID
	/// </summary>
	public long userNo;
	
	public  REQ_PurchaseResult()
	{
		bSubMessageFlag = false;
	}
	
	// 取得消息编号
	public override int GetID()
	{
		return nMsgID;
	}
	
	// 取得数据长度
	public override int GetLength()
	{
		int _len_ = 0;
		
		if (!bSubMessageFlag)
		{
			_len_ += RENVIVIA.Translator.Serializer.GetIntLength(REQ_PurchaseResult.nMsgID); // 消息ID
		}
		
		// 玩家ID
		_len_ += RENVIVIA.Translator.Serializer.GetLongLength(userNo); // 玩家ID
		return _len_;
	}
	
	// 保存数据
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// The ID header is followed only by userNo, so a top-level message is the 4-byte ID
			// plus the long.
			stream.Write(IPAddress.HostToNetworkOrder(REQ_PurchaseResult.nMsgID)); // 消息ID
		}
		
		// 玩家ID
		RENVIVIA.Translator.Serializer.SaveLong(stream, userNo); // 玩家ID
	}
	
	// 读取数据
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _auto_msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // 消息ID
			// This rejects bytes that were written for any other message type before userNo is
			// read.
			if (_auto_msg_id != REQ_PurchaseResult.nMsgID)
			{
				throw new RENVIVIAException("REQ_PurchaseResult.Load() - Invalid message identifier");
			}
		}
		
		// 玩家ID
		userNo = RENVIVIA.Translator.Serializer.LoadLong(stream); // 玩家ID
	}
	
	// 设置子消息标志
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	// 取得子消息标志
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
