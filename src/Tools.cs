using UnityEngine;
using System.Text.RegularExpressions;


public class Tools
{

    /// <summary>
    /// 根据硬件生成唯一的设备id
    /// </summary>
    /// <returns></returns>
    [XLua.Hotfix]
    public static string GetDeviceId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }
    [XLua.Hotfix]
    public static string XorUserNo(long userNo)
    {
        // XOR with the same constant is its own inverse, so applying it twice returns the original
        // number.
        long result = userNo ^ 16702650;
        return result + "";
    }
    [XLua.Hotfix]
    public static long XorUserNoToLong(long userNo)
    {
        // Same constant as XorUserNo, so this reverses a value it produced, returned as a number.
        return userNo ^ 16702650;
    }


    /// <summary>
    /// 判断是否是数字
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    [XLua.Hotfix]
    public static bool isNumberic(string message, out int result)
    {
        // Empty or null input counts as valid and yields 1.
        if (string.IsNullOrEmpty(message))
        {
            result = 1;

            return true; //如果为空，认为验证合格
        }
        else
        {
            // Only ASCII-free digit runs match; signs, spaces and decimals fail, and a digit
            // string past int range fails as well.
            Regex rex = new Regex(@"^\d+$");
            result = 1;
            if (rex.IsMatch(message))
            {
                if (!int.TryParse(message, out result))
                {
                    result = 1;
                    return false;
                }
                // Zero, such as "0" or "000", is raised to 1, so a valid result is always at least
                // 1.
                if (result <= 0) result = 1;
                return true;
            }
            else
                return false;

        }
    }

}
