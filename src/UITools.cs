/*
 * Converts the real screen size into a virtual UI height and width, and shifts transforms down or
 * up by top and bottom margins scaled to that height. The virtual height is computed once, cached
 * in a static field, and reused by the width and margin methods.
 */
using UnityEngine;
using XLua;
// 几个常用的UI工具方法，独立于LPUIUtils.cs
public class UITools 
{
    [Hotfix]
    public static bool isIphoneX
    {
        get
        {
            return false;
        }
    }
    
    /// <summary>
    /// 一些工具方法
    /// </summary>
    public const float SCREENW = 640f;                    // NGUIRoot手动高度
    public const float SCREENH = 960f;
    public const float SCREENH_L = 1136f;
    // Iphonx4个重要变量参考值
    public const int IPHONEXW = 1125;
    public const int IPHONEXH = 2436;
    public const int IPHONEX_TOPH = 132;
    public const int IPHONEX_BOTTOMH = 102;
    static int mNGUIRootmanualHeight = 0;
    [Hotfix]
    public static float GetScreenWidth()
    {
        // Keeps the screen's aspect ratio at the virtual height; e.g. a screen 1136 pixels tall
        // yields its own pixel width.
        float scale = (float)GetNGUIRootManualHeight() / Screen.height;
        float width = Screen.width * scale;

        return width;
    }
    [Hotfix]
    public static int GetNGUIRootManualHeight()
    {
        // Zero marks the height as not computed yet; after the first call the cached value is
        // returned unchanged.
        if (mNGUIRootmanualHeight > 0)
            return mNGUIRootmanualHeight;

        int height = 1136;

        float ss = (float)Screen.height / Screen.width;
        float ss2 = LPCommon.SCREEN_HEIGHT / LPCommon.SCREEN_WIDTH;

        float scale = ss / ss2;

        // Only screens taller for their width than the LPCommon reference ratio grow past 1136;
        // twice the reference ratio gives 2272.
        if (ss2 < ss)
        {
           
            height = Mathf.FloorToInt(height * scale);

        }
        mNGUIRootmanualHeight = height;

        return height;

    }
    [Hotfix]
    public static void RestrictForIphoneXTop(Transform trans)
    {
        Vector3 localPos = trans.localPosition;
        // The 132-unit margin is scaled by virtual height over 2436, so at a virtual height of
        // 2436 it moves exactly 132.
        localPos.y -= IPHONEX_TOPH * (GetNGUIRootManualHeight()/(float)IPHONEXH);
        trans.localPosition = localPos;
    }
    [Hotfix]
    public static void RestrictForIphoneXBottom(Transform trans)
    {
        Vector3 localPos = trans.localPosition;
        localPos.y += IPHONEX_BOTTOMH * (GetNGUIRootManualHeight() / (float)IPHONEXH);
        trans.localPosition = localPos;
    }
}
