/*
 * LPFunctionIcon takes over the UIEventTrigger click list, or the UIPlayAnimation onFinished list
 * when there is no trigger. It saves the original delegates and puts a gate in their place. The
 * gate runs the saved delegates when the function is open, or when it is FIRST_CHARGE_REWARD or
 * MONTH_CARD. Otherwise it shows a level popup. LPGamePath holds resource path constants.
 */
using UnityEngine;
using System.Collections.Generic;

public class LPFunctionIcon:MonoBehaviour
{
	public FunctionType type;

	private List<EventDelegate> mOnClick = new List<EventDelegate>();
	
	void Awake()
	{
		UIEventTrigger ET = gameObject.GetComponent<UIEventTrigger>();
		if(ET != null)
		{
			HandleEventDelegates(ET.onClick);
			return;
		}
	
		UIPlayAnimation UIPA = gameObject.GetComponent<UIPlayAnimation>();
		if(UIPA != null)
		{
			HandleEventDelegates(UIPA.onFinished);
			return;
		}
	}

	void HandleEventDelegates(List<EventDelegate> list)
	{
		foreach (EventDelegate eventDelegate in list)
		{
			mOnClick.Add(eventDelegate);
		}
		
		list.Clear();
		
		EventDelegate ed = new EventDelegate(this, "OnEvtTriggerClick");
		
		list.Add(ed);
	}
	
	private void OnEvtTriggerClick()
	{
		FunctionBean bean = FuncOpenHelper.instance.GetFunc(type);
        if (bean != null)
        {
			// A function that FuncOpenHelper does not know shows a "not opened" message instead,
			// and the saved delegates do not run.
			if (FuncOpenHelper.instance.IsFuncOpened(type) == false
                 &&type != FunctionType.FIRST_CHARGE_REWARD && type != FunctionType.MONTH_CARD) 
			{

                 FuncOpenLevelPopup popup = PopupManager.instance.ShowPopup<FuncOpenLevelPopup>();
                 popup.InitPopup(bean, null);
             }
             else
             {
                  EventDelegate.Execute (mOnClick);
             }
        }
		else
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_func_not_opened"));
        }
    }
}

public class LPGamePath
{
    //地图文件目录
    public const string MapDataPath = "MapData/mapdata";
    //背景资源
    public const string BackgroundPath = "Prefabs/Background/Bg_2";
    public const string BackGroundFolderPath = "Assets/Resources/Prefabs/Background/";
}
