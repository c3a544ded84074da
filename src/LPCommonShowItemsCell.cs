/*
 * Formats the text of one floating notice, either a plain message or a description built from
 * reward data.
 */
using XLua;

public class LPCommonShowItemsCell : LPUIListItem {
    public UILabel message;

    public LPCommonShowItemsCell() :
        base() {
    }

    public void SetMessage(MailRewardData msg) {
        string str = string.Empty;
        // Both timed-heart types use the same key, with 1 or 2 as the format argument. Hearts
        // append "x" and the amount, for example "x5". Any other type passes the item name and
        // amount to the admin reward format.
        if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR) {
            str = string.Format(Localization.Get("lb_heart_timebase_equipped"), 1);
        } else if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR) {
            str = string.Format(Localization.Get("lb_heart_timebase_equipped"), 2);
        } else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR) {
            str = Localization.Get("lb_movebuff_equipped");
        } else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR) {
            str = Localization.Get("lb_movebuff_equipped_2h");
        } else if (msg.nRewardType == CommonRewardType.CRT_HEART) {
            str = Localization.Get("lb_msg_accept_heart") + "x" + msg.nRewardAmount;
        } else {
            str = string.Format(Localization.Get("lb_msg_accept_admin_reward"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount);
        }
        message.text = str;
    }

    public void SetMessage(string msg) {
        message.text = msg;
    }
}
