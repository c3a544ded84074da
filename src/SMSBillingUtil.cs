using UnityEngine;
#if UNITY_IOS
#endif
public static class SMSBillingUtil
{
	private const float delay = 2f;

	public static CommonRewardType zhiLiaoBao_Itemtype = CommonRewardType.NONE;

	public enum Enum_SMS_B_Item
	{
		None = 0,
		
		//道具

		Mofabang_1 = 1,
		Kongqichui_5,
		Kongqichui_1,
		Hunheqiu_5,
		Hunheqiu_1,
		Caihongqiu_5,
		Caihongqiu_1,
		Aixin_5,
		Aixin_1,


		Chaozhilibao,
		Shouchonglibao,

		//宝石
		Baoshi_300,
		Baoshi_180,
		
		Guankajihuo,
		
		Zhiliaobao,
		Zhadankaiguan_5,
		Zhadankaiguan_1,
		Mofashoutao_5,
		Mofashoutao_1,
		Dafengchui_5,
		Dafengchui_1,
		Jiawubu_5,
		Jiawubu_1,
		Mofabang_5,
		
		//宝石
		Baoshi_60,
		
		//新加60,600,1280宝石
		Baoshi_600,
		BAOSHI_1280,

		//新加一元礼包
		YiYuanLiBao,

	}

	public static string GetItemID(Enum_SMS_B_Item item)
	{
		Debug.Log("GetItemID" + item);

		switch (item)
		{
		case Enum_SMS_B_Item.Mofabang_1:
			return "014";
		case Enum_SMS_B_Item.Kongqichui_5:
			return "013";
		case Enum_SMS_B_Item.Kongqichui_1:
			return "012";
		case Enum_SMS_B_Item.Hunheqiu_5:
			return "011";
		case Enum_SMS_B_Item.Hunheqiu_1:
			return "010";
		case Enum_SMS_B_Item.Caihongqiu_5:
			return "009";
		case Enum_SMS_B_Item.Caihongqiu_1:
			return "008";
		case Enum_SMS_B_Item.Aixin_5:
			return "007";
		case Enum_SMS_B_Item.Aixin_1:
			return "006";

		case Enum_SMS_B_Item.Chaozhilibao:
			return "z1";
		case Enum_SMS_B_Item.Shouchonglibao:
			return "004";

		case Enum_SMS_B_Item.Guankajihuo:
			return "025";
		case Enum_SMS_B_Item.Zhiliaobao:
			return "024";
		case Enum_SMS_B_Item.Zhadankaiguan_5:
			return "023";
		case Enum_SMS_B_Item.Zhadankaiguan_1:
			return "022";
		case Enum_SMS_B_Item.Mofashoutao_5:
			return "021";
		case Enum_SMS_B_Item.Mofashoutao_1:
			return "020";
		case Enum_SMS_B_Item.Dafengchui_5:
			return "019";
		case Enum_SMS_B_Item.Dafengchui_1:
			return "018";
		case Enum_SMS_B_Item.Jiawubu_5:
			return "017";
		case Enum_SMS_B_Item.Jiawubu_1:
			return "016";
		case Enum_SMS_B_Item.Mofabang_5:
			return "015";

		case Enum_SMS_B_Item.Baoshi_60:
			return "t1";
		case Enum_SMS_B_Item.Baoshi_300:
			return "t3";
		case Enum_SMS_B_Item.Baoshi_180:
			return "t2";
		case Enum_SMS_B_Item.Baoshi_600:
			return "t4";
		case Enum_SMS_B_Item.BAOSHI_1280:
			return "t5";

		case Enum_SMS_B_Item.YiYuanLiBao:
			return "t6";
		default:
			break;
		}
		
		return string.Empty;
	}
	
	public static string GetItemID()
	{
		PurchaseInfo info = PurchaseInfo.Current;
		
		Debug.Log("GetItemID info"+info.type);

		if (info.type == PurchaseType.NONE)
		{
			return string.Empty;
		}
		
		Enum_SMS_B_Item smsItem = Enum_SMS_B_Item.None;
		
		switch (info.type)
		{
		case PurchaseType.Chapter:

			smsItem = Enum_SMS_B_Item.Guankajihuo;
			break;
		case PurchaseType.ClearanceFailure:

			smsItem = Enum_SMS_B_Item.Zhiliaobao;
			break;
		case PurchaseType.Diamond:
			
			uint baseNumb = (uint)info.Params_[0];
			Logger.Log("GetItemID baseNumb" + baseNumb);

			switch (baseNumb)
			{
			case 60:

				smsItem = Enum_SMS_B_Item.Baoshi_60;
				break;
			case 180:

				smsItem = Enum_SMS_B_Item.Baoshi_180;

				break;
			case 280:

				smsItem = Enum_SMS_B_Item.Baoshi_300;
				break;
			case 600:
				smsItem = Enum_SMS_B_Item.Baoshi_600;
				break;
			case 1280:
				smsItem = Enum_SMS_B_Item.BAOSHI_1280;
				break;
			}
			
			break;
		case PurchaseType.Heart:
			
			int heartNumber = (int)info.Params_[0];

			if(heartNumber == 1)
			{
				smsItem = Enum_SMS_B_Item.Aixin_1;
			}
			else
			{
				smsItem = Enum_SMS_B_Item.Aixin_5;
			}
			     
			break;
		case PurchaseType.Item:
			
			CommonRewardType type = (CommonRewardType)info.Params_[6];
			int itemCount = (int)info.Params_[7];
			
			switch (type)
			{
			case CommonRewardType.CRT_MAGICSTICK:
				
				if (itemCount == 1)
				{
					smsItem = Enum_SMS_B_Item.Mofabang_1;
				}
				else
				{
					smsItem = Enum_SMS_B_Item.Mofabang_5;
				}
				break;
			case CommonRewardType.CRT_HAMMER:
				
				if (itemCount == 1)
				{
					smsItem = Enum_SMS_B_Item.Kongqichui_1;
				}
				else
				{
					smsItem = Enum_SMS_B_Item.Kongqichui_5;
				}
				
				break;
			case CommonRewardType.CRT_MIX_BALL:
				
				if (itemCount == 1)
				{
					smsItem = Enum_SMS_B_Item.Hunheqiu_1;
				}
				else
				{
					smsItem = Enum_SMS_B_Item.Hunheqiu_5;
				}
				break;
			case CommonRewardType.CRT_RAINBOW_BALL:
				
				if (itemCount == 1)
				{
					smsItem = Enum_SMS_B_Item.Caihongqiu_1;
				}
				else
				{
					smsItem = Enum_SMS_B_Item.Caihongqiu_5;
				}
				break;
			case CommonRewardType.CRT_BOMB_TRIGGER:
				
				if (itemCount == 1)
				{
					smsItem = Enum_SMS_B_Item.Zhadankaiguan_1;
				}
				else
				{
					smsItem = Enum_SMS_B_Item.Zhadankaiguan_5;
				}
				break;
			case CommonRewardType.CRT_MAGIC_HAND:
				
				if (itemCount == 1)
				{
					smsItem = Enum_SMS_B_Item.Mofashoutao_1;
				}
				else
				{
					smsItem = Enum_SMS_B_Item.Mofashoutao_5;
				}
				break;
			case CommonRewardType.CRT_REFRESH:
				
				if (itemCount == 1)
				{
					smsItem = Enum_SMS_B_Item.Dafengchui_1;
				}
				else
				{
					smsItem = Enum_SMS_B_Item.Dafengchui_5;
				}
				break;
			case CommonRewardType.CRT_ADDMOVE_FIVE:
				
				if (itemCount == 1)
				{
					smsItem = Enum_SMS_B_Item.Jiawubu_1;
				}
				else
				{
					smsItem = Enum_SMS_B_Item.Jiawubu_5;
				}
				break;
			}
			
			break;
		case PurchaseType.Package:
			
			smsItem = (Enum_SMS_B_Item)info.Params_[0];
			
			break;
		}
		
		return GetItemID(smsItem);
	}
	
	public static string GetItemBuyNum()
	{
		PurchaseInfo info = PurchaseInfo.Current;
		Logger.Log("GetItemID info"+info.type);

		if (info.type == PurchaseType.NONE)
		{
			return "0";
		}
		
		string str = "1";
		
		switch (info.type)
		{
		case PurchaseType.Chapter:
			
			str = "1";
			break;
		case PurchaseType.ClearanceFailure:
			
			str = "1";
			break;
		case PurchaseType.Diamond:
			
			int num = info.DiamondCost;
			str = num.ToString();
			
			break;
		case PurchaseType.Heart:
			
			int heartNumber = (int)info.Params_[0];
			
			if(heartNumber == 1)
			{
				str = "1";
			}
			else
			{
				str = "1";
				
			}
			
			break;
		case PurchaseType.Item:
			
			CommonRewardType type = (CommonRewardType)info.Params_[6];
			int itemCount = (int)info.Params_[7];
			
			switch (type)
			{
			case CommonRewardType.CRT_MAGICSTICK:
				
				if (itemCount == 1)
				{
					str = "1";
				}
				else
				{
					str = "5";
				}
				break;
			case CommonRewardType.CRT_HAMMER:
				
				if (itemCount == 1)
				{
					str = "1";
				}
				else
				{
					str = "5";
				}
				
				break;
			case CommonRewardType.CRT_MIX_BALL:
				
				if (itemCount == 1)
				{
					str = "1";
				}
				else
				{
					str = "5";
				}
				break;
			case CommonRewardType.CRT_RAINBOW_BALL:
				
				if (itemCount == 1)
				{
					str = "1";
				}
				else
				{
					str = "5";
				}
				break;
			case CommonRewardType.CRT_BOMB_TRIGGER:
				
				if (itemCount == 1)
				{
					str = "1";
				}
				else
				{
					str = "5";
				}
				break;
			case CommonRewardType.CRT_MAGIC_HAND:
				
				if (itemCount == 1)
				{
					str = "1";
				}
				else
				{
					str = "5";
				}
				break;
			case CommonRewardType.CRT_REFRESH:
				
				if (itemCount == 1)
				{
					str = "1";
				}
				else
				{
					str = "5";
				}
				break;
			case CommonRewardType.CRT_ADDMOVE_FIVE:
				
				if (itemCount == 1)
				{
					str = "1";
				}
				else
				{
					str = "5";
				}
				break;
			}
			
			break;
		case PurchaseType.Package:
			
			Enum_SMS_B_Item packageId = (Enum_SMS_B_Item)info.Params_[0];
			
			if (packageId == Enum_SMS_B_Item.Shouchonglibao)
			{
				str = "1";
				
			}
			else if(packageId == Enum_SMS_B_Item.YiYuanLiBao)
			{
				str = "1";
				
			}
			else
			{
				str = "1";
			}
			
			break;
		}
		
		return str;
	}
	
	public static Enum_SMS_B_Item GetSMSItemID(string itemId)
	{
		Enum_SMS_B_Item item = Enum_SMS_B_Item.None;
		
		if(itemId == "014")
		{
			return Enum_SMS_B_Item.Mofabang_1;
		}
		else if(itemId == "013")
		{
			return Enum_SMS_B_Item.Kongqichui_5;
		}
		else if(itemId == "012")
		{
			return Enum_SMS_B_Item.Kongqichui_1;
		}
		else if(itemId == "011")
		{
			return Enum_SMS_B_Item.Hunheqiu_5;
		}
		else if(itemId == "010")
		{
			return Enum_SMS_B_Item.Hunheqiu_1;
		}
		else if(itemId == "009")
		{
			
			return Enum_SMS_B_Item.Caihongqiu_5;
		}
		else if(itemId == "008")
		{
			
			return Enum_SMS_B_Item.Caihongqiu_1;
		}
		else if(itemId == "007")
		{
			
			return Enum_SMS_B_Item.Aixin_5;
		}
		else if(itemId == "006")
		{
			
			return Enum_SMS_B_Item.Aixin_1;
		}
		else if(itemId == "004")
		{
			
			return Enum_SMS_B_Item.Shouchonglibao;
		}
		else if(itemId == "025")
		{
			
			return Enum_SMS_B_Item.Guankajihuo;
		}
		else if(itemId == "024")
		{
			
			return Enum_SMS_B_Item.Zhiliaobao;
		}
		else if(itemId == "023")
		{
			
			return Enum_SMS_B_Item.Zhadankaiguan_5;
		}
		else if(itemId == "022")
		{
			
			return Enum_SMS_B_Item.Zhadankaiguan_1;
		}
		else if(itemId == "021")
		{
			
			return Enum_SMS_B_Item.Mofashoutao_5;
		}
		else if(itemId == "020")
		{
			
			return Enum_SMS_B_Item.Mofashoutao_1;
		}
		else if(itemId == "019")
		{
			
			return Enum_SMS_B_Item.Dafengchui_5;
		}
		else if(itemId == "018")
		{

			return Enum_SMS_B_Item.Dafengchui_1;
		}
		else if(itemId == "017")
		{

			return Enum_SMS_B_Item.Jiawubu_5;
		}
		else if(itemId == "016")
		{

			return Enum_SMS_B_Item.Jiawubu_1;
		}
		else if(itemId == "015")
		{

			return Enum_SMS_B_Item.Mofabang_5;
		}
		else if (itemId == "t1")
		{
			return Enum_SMS_B_Item.Baoshi_60;
		}
		else if (itemId == "t2")
		{
			return Enum_SMS_B_Item.Baoshi_180;
		}
		else if (itemId == "t3")
		{
			return Enum_SMS_B_Item.Baoshi_300;
		}
		else if (itemId == "t4")
		{
			return Enum_SMS_B_Item.Baoshi_600;
		}
		else if (itemId == "t5")
		{
			return Enum_SMS_B_Item.BAOSHI_1280;
		}
		else if (itemId == "z1")
		{
			return Enum_SMS_B_Item.Chaozhilibao;
		}
		else if (itemId == "t6")
		{
			return Enum_SMS_B_Item.YiYuanLiBao;
		}
		
		return item;
	}
	
	public static int GetMoney(Enum_SMS_B_Item item)
	{
		switch (item)
		{
		case Enum_SMS_B_Item.Mofabang_1:
			return 3;
		case Enum_SMS_B_Item.Mofabang_5:
			return 12;
		case Enum_SMS_B_Item.Kongqichui_1:
			return 2;
		case Enum_SMS_B_Item.Kongqichui_5:
			return 9;
		case Enum_SMS_B_Item.Hunheqiu_1:
			return 2;
		case Enum_SMS_B_Item.Hunheqiu_5:
			return 9;
		case Enum_SMS_B_Item.Caihongqiu_1:
			return 2;
		case Enum_SMS_B_Item.Caihongqiu_5:
			return 9;
		case Enum_SMS_B_Item.Aixin_1:
			return 1;
		case Enum_SMS_B_Item.Aixin_5:
			return 12;

		case Enum_SMS_B_Item.Chaozhilibao:
			return 28;
		case Enum_SMS_B_Item.Shouchonglibao:
			return 6;

		case Enum_SMS_B_Item.Baoshi_60:
			return 6;

		case Enum_SMS_B_Item.Baoshi_180:
			return 18;
		case Enum_SMS_B_Item.Baoshi_300:
			return 28;

		case Enum_SMS_B_Item.Baoshi_600:
			return 60;
		case Enum_SMS_B_Item.BAOSHI_1280:
			return 128;

		case Enum_SMS_B_Item.Guankajihuo:
			return 1;
		case Enum_SMS_B_Item.Zhiliaobao:
			return 3;
		case Enum_SMS_B_Item.Zhadankaiguan_1:
			return 5;
		case Enum_SMS_B_Item.Zhadankaiguan_5:
			return 22;
		case Enum_SMS_B_Item.Mofashoutao_1:
			return 3;
		case Enum_SMS_B_Item.Mofashoutao_5:
			return 12;
		case Enum_SMS_B_Item.Dafengchui_1:
			return 2;
		case Enum_SMS_B_Item.Dafengchui_5:
			return 9;
		case Enum_SMS_B_Item.Jiawubu_1:
			return 3;
		case Enum_SMS_B_Item.Jiawubu_5:
			return 12;
		case Enum_SMS_B_Item.YiYuanLiBao:
			return 1;
		default:
			break;
		}
		
		return -1;
	}

	public static void ClientToServerGetOrderID(int itemCount = 1)
	{
        string itemid = SMSBillingUtil.GetItemID();

        Logger.Log("__________REQ_Create_Order " + itemid + " itemCount = " + itemCount);

        if (string.IsNullOrEmpty(itemid)) return;

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

		fixedGoodsId = null;

        Logger.Log("__________REQ_Create_Order " + itemid + " itemCount = " + itemCount);
		
		REQ_Create_Order_V236 req = new REQ_Create_Order_V236();

		req.userNo = LPCommon.instance.user._number;

		req.goodsID = itemid;
		req.goodsCount = itemCount;

		NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
	}

	public static bool IsTestPay()
	{
		bool isPay = false;

		if(NetworkController.instance.serverUrl == "http://203.0.113.76:8080/linepop2-server-local/")
		{
            isPay = true;
		}
		else if (NetworkController.instance.serverUrl == "http://203.0.113.105:8080/linepop2-server-local") 
		{
			isPay = true;
		}
		else if(NetworkController.instance.serverUrl == "http://203.0.113.38:8080/linepop2-server-qa")
		{
			isPay = true;
        }
        else if (NetworkController.instance.serverUrl == "http://203.0.113.202:8080/linepop2-server-local") 
		{
			isPay = true;
		}
		else if (NetworkController.instance.serverUrl == "http://203.0.113.119:8080/linepop2-server-local/") 
		{
			isPay = true;
		}

		Logger.Log("---1--IsTestPay---3--isPay" + isPay );
		return isPay;
	}

	public static string fixedGoodsId { get; set; }
	public static void ServerToClientSendOrderID(RES_Create_Order_V236 msg)
	{
		Logger.Log("ServerToClientSendOrderID msg.error = " + msg.error);

		if(msg.error != 0)
		{
			return;
		}
        Logger.Log("ServerToClientSendOrderID goodsid = " + msg.goodsId + " orderNo = " + msg.orderNo.ToString("D24"));

		if(IsTestPay())
		{
			Logger.Log("---1--ServerToClientSendOrderID goodsid");
			REQ_TestPayment req = new REQ_TestPayment();
			req.userNo = LPCommon.instance.user._number;
			req.orderNo = msg.orderNo;
			req.goodsID = msg.goodsId;
			
			NetworkController.instance.HttpAsyncCall (req, true, false, -1, "rest/");

		}
		else
		{

            Logger.Log("-----ServerToClientSendOrderID goodsid = " + msg.goodsId + " orderNo = " + msg.orderNo.ToString() + "   ");

            TelbeRoSDKUtil.instance.PaySetRoleInfoByServerId(msg.serverId);

			int money = GetMoney (GetSMSItemID(msg.goodsId));

			string productId = "com.melmevik.xxaxc." + msg.goodsId;
			string productName= string.Empty;
			string productDesc = string.Empty;

            if (msg.goodsId =="z1"){
                productName = Localization.Get("lb_rechage_month_name");     
                productDesc = Localization.Get("lb_rechage_month_des");
            }
			else if(msg.goodsId =="t6"){
                productName = Localization.Get("lb_yiyuanlibao");     
                productDesc = Localization.Get("lb_yiyuanlibao");     
			}
            else{
                productName = GetItemBuyNum() + Localization.Get("cm_ruby");
                productDesc = string.Format( Localization.Get("lb_get_rechage_ruby"), GetItemBuyNum());   
            }

			string priceString = money.ToString();

			int localRuby = LPCommon.instance.ruby;
			string vipLev = localRuby.ToString();
			string currencyName = "CNY";
			string gameOrderId = msg.orderNo.ToString();
			string ratio = "10";
			string serverId = msg.serverId;

            string buyNum = GetItemBuyNum();
            


			TelbeRoSDKUtil.instance.Pay(productId, productName, productDesc, priceString, vipLev, buyNum, currencyName, ratio, gameOrderId, serverId, delegate(int error_code, string error_msg) {
              
				Logger.Log("PayTelbeRoAOSHandler = " + error_code);
                PayTelbeRoAOSHandler (error_code, error_msg,msg.orderNo, msg.goodsId);


			});

		}
	}
	
	static void APPStore_Handler(int resultCode, string result, long order, string goodsID)
	{
		Logger.Log("--------------APPStore_Handler-----------result: " + result + " -----");
		
		if (resultCode == 100)
		{


			PushOrderNo(order, goodsID);
            Logger.Log("APPStore_Handler ~~~~" + resultCode + "result :" + result + "order :" + order + "goodsID :" + goodsID);
		}
		else
		{	
			
			LPCommonDialog.ShowOkay( string.Format(Localization.Get("lb_00036"), " " + result), null );
			
		}
	}
    public static  void PayTelbeRoAOSHandler(int error_code, string error_msg ,long order, string goodsID)
    {
        if (error_code == 11) {

            PushOrderNo(order, goodsID);
        }

    }
	static void CMCC_Handler(int resultCode, string billingIndex, string result, long order, string goodsID)
	{
		Logger.Log ("cmcc ============ " + resultCode);
		
		if(resultCode == 1)
		{
			PushOrderNo(order, goodsID);
		}
		else
		{
			LPCommonDialog.ShowOkay( string.Format(Localization.Get("lb_00036"), " " + result), null);
		}
	}
	
	static void TELECOM_Handler(string paycode, long order, string goodsID)
	{
		if(paycode == "0")
		{
			PushOrderNo(order, goodsID);
		}
		else
		{
			LPCommonDialog.ShowOkay( string.Format(Localization.Get("lb_00036"), paycode),null);
		}
	}
	
	static void UNICOM_Handler(string paycode, int flag , int flag2, string error, long order, string goodsID)
	{
		Logger.Log ("flagunicom ============ " + flag);
		
		if(flag == 1)
		{

			PushOrderNo(order, goodsID);
		}
		else
		{
			LPCommonDialog.ShowOkay( string.Format( Localization.Get("lb_00036"), error), null);
		}
	}
	
	static void MobilePay_Handler(string result, int code, long order, string goodsID)
	{
		switch (result) 
		{
		case "success":		// 支付成功
		{
			PushOrderNo(order, goodsID);
			break;
		}
			
		case "unSupport":		// 不支持 （未插卡等）
		{
			LPCommonDialog.ShowOkay( Localization.Get("pay_sim_type_unknown") ,null);
			break;
		}

		default:
		{
			LPCommonDialog.ShowOkay( string.Format( Localization.Get("lb_00036"), string.Empty), null);
			break;
		}
		}
	}
	
	public static void PayHandler(int code, string message, long order, string goodsID)
	{
		Debug.Log("UC pay result: " + code + "|" + message);
		
		if(code == 0)// 支付成功
		{
			PushOrderNo(order, goodsID);
		}
		else
		{
            LPCommonDialog.ShowOkay( string.Format( Localization.Get("lb_00036"), string.Empty), null);
		}
	}
	
	public static  void PayHandler360(int error_code, string error_msg, long order, string goodsID)
	{
		if(error_code == 0)
		{
			PushOrderNo(order, goodsID);
			
		}
	}

    public static void PayHandlerMI(string code, long order, string goodsID)
	{
		Logger.Log ("PayHandlerMI = " + code);
		
		if(code == "0")
		{

			PushOrderNo(order, goodsID);
		}
		else
		{
			LPCommonDialog.ShowOkay( string.Format( Localization.Get("lb_00036"), string.Empty) , null);
		}
	}

    public static void PayHandlerBD(int ret, int code, long order, string goodsID)
	{
		Logger.Log ("PayHandlerMI = " + code);
		
		if(ret == 0)
		{
			
			PushOrderNo(order, goodsID);
		}
		else
		{
			LPCommonDialog.ShowOkay( string.Format( Localization.Get("lb_00036"), "(" + code + ")"), null );
		}
	}

	static void PayFailed()
	{
	}



	public static void TestPaymentHander(long order, string goodsID)
	{
        Logger.Log("TestPaymentHander order = " + order.ToString() + ", goodsID = " + goodsID.ToString() + "    ");

		PushOrderNo(order, goodsID);
	}
	
	public static void PushOrderNo(long order, string goodsID)
	{
		Tick.instance.Reg(TickCheck, delay, order, true, goodsID );
	}
	
	static void TickCheck(TickTask info)
	{
		REQ_Query_Order req = new REQ_Query_Order();


		req.userNo = LPCommon.instance.user._number;

		req.orderNo = (long)info.id;

        string goodsId = (string)info.params_ [0];

        SMSBillingUtil.Enum_SMS_B_Item smsId = SMSBillingUtil.GetSMSItemID(goodsId);

        if (smsId == SMSBillingUtil.Enum_SMS_B_Item.Zhiliaobao) {
            req.itemType = zhiLiaoBao_Itemtype;
        } else {
            req.itemType = CommonRewardType.NONE;
        }
        
		NetworkController.instance.HttpAsyncCall (req, true, false, -1, "rest/");
	}
	
	public static void ServerToClientOrder(RES_Query_Order msg)
	{



        Logger.Log("-ServerToClientOrder------1--:");
		if (msg.status != 1) // 未处理
		{
			if(msg.status == -1) // 失败 ,结束轮巡
			{
				RemoveOrder(msg.orderNo);
			}

		}
		else
		{
            Logger.Log("-ServerToClientOrder------2--:"+msg.orderNo);
         
            Logger.Log("-ServerToClientOrder------3--:");


            RemoveOrder(msg.orderNo);

            if (msg.errCode != 0)//fail
            {
                LPCommonDialog.ShowOkay(string.Format(Localization.Get("lb_00033"), msg.errCode), null);
                return;
            }
			Logger.Log("-ServerToClientOrder------3--:");
			
			SMSBillingUtil.Enum_SMS_B_Item item = GetSMSItemID(msg.goodsID);

			Logger.Log("-ServerToClientOrder------3--:");

			if (item == Enum_SMS_B_Item.Baoshi_60)
			{
				Logger.Log("-ServerToClientOrder----Enum_SMS_B_Item.Baoshi_60--3--:");
			}
			
			switch (item)
			{
			case Enum_SMS_B_Item.Baoshi_60:
			case Enum_SMS_B_Item.Baoshi_180:
			case Enum_SMS_B_Item.Baoshi_300:
			case Enum_SMS_B_Item.Baoshi_600:
			case Enum_SMS_B_Item.BAOSHI_1280:
				
				LPCommonDialog.ShowOkay(Localization.Get("lb_rubyshop_recharge"), 
									delegate() {
							
							LPCommon._isFirstRechargeSelfPop = false;
							LPPopupController.instance.RequestFirstChangeInfo();
					
						}
				);
				break;
			default:
				
				LPCommonDialog.ShowOkay( Localization.Get("lb_buy_item_sucess"), null);
				break;
			}
			
			//计费统计相关
			if (msg.getRubbyCount > 0)
			{
                GrowthyController.PurchaseRubyItem(msg.getRubbyCount.ToString(), msg.rubbyCount.ToString(), msg.goodsID.ToString());

            }
		}
	}

	static void RemoveOrder(long orderID)
	{
		Tick.instance.UnRegByID(orderID);
	}
	
	/**
	 * 更新将所有相关的物品列表
	 */
	static void RefreshOrder( string goodsID )
	{
		SMSBillingUtil.Enum_SMS_B_Item item = GetSMSItemID(goodsID);

		switch (item)
		{
		case Enum_SMS_B_Item.Mofabang_1:
			break;
		case Enum_SMS_B_Item.Kongqichui_5:
			break;
		case Enum_SMS_B_Item.Kongqichui_1:
			break;
		case Enum_SMS_B_Item.Hunheqiu_5:
			break;
		case Enum_SMS_B_Item.Hunheqiu_1:
			break;
		case Enum_SMS_B_Item.Caihongqiu_5:
			break;
		case Enum_SMS_B_Item.Caihongqiu_1:
			break;
		case Enum_SMS_B_Item.Aixin_5:
		case Enum_SMS_B_Item.Aixin_1:
		case Enum_SMS_B_Item.Baoshi_300:
		case Enum_SMS_B_Item.Baoshi_180:
		case Enum_SMS_B_Item.Baoshi_60:
		case Enum_SMS_B_Item.Baoshi_600:
		case Enum_SMS_B_Item.BAOSHI_1280:
			//宝石相关
			LPCommon.instance.RequestAssetSync ();
			break;
		case Enum_SMS_B_Item.Chaozhilibao:
			break;
		case Enum_SMS_B_Item.Shouchonglibao:
			break;
		case Enum_SMS_B_Item.Guankajihuo:
			break;
		case Enum_SMS_B_Item.Zhiliaobao:
			break;
		case Enum_SMS_B_Item.Zhadankaiguan_5:
			break;
		case Enum_SMS_B_Item.Zhadankaiguan_1:
			break;
		case Enum_SMS_B_Item.Mofashoutao_5:
			break;
		case Enum_SMS_B_Item.Mofashoutao_1:
			break;
		case Enum_SMS_B_Item.Dafengchui_5:
			break;
		case Enum_SMS_B_Item.Dafengchui_1:
			break;
		case Enum_SMS_B_Item.Jiawubu_5:
			break;
		case Enum_SMS_B_Item.Jiawubu_1:
			break;
		case Enum_SMS_B_Item.Mofabang_5:
			break;
		default:
			break;
		}
	}
}
