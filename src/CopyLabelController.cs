/*
 * Copies a label's text, or any given text, through WeiXinShareAOSUtil and shows a localized
 * success message.
 */
using UnityEngine;

public class CopyLabelController : LPCommonPopup
{
    public UILabel label;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CopyMothed()
    {
        string text = label.text;
        CopyTextMothed(text);
    }

    /// <summary>
    /// The success message is shown before the copy call is made.
    /// </summary>
    public static void CopyTextMothed(string text)
    {
        Logger.Log("copy text :" + text);
        LPCommonShowItems.instance.SetInfo(Localization.Get("lb_copy_successful"));
        WeiXinShareAOSUtil.instance.CopyLabel(text);
    }
    
}
