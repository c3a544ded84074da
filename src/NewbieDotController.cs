/*
 * Sends tutorial-tracking events to the server as REQ_NoviceGuide requests. The short Send
 * overload takes the position from the current scene name; the full overload renames scenes,
 * builds a bracketed, quoted list of the four actions, lowercases it and posts it asynchronously.
 * Nothing is sent unless the user number is above zero and the network is reachable.
 */
using System;
using System.Text;
using UnityEngine;

public class NewbieDotController
{
    /// <summary>
    /// Values meant for action1; the ACT_TYPE values below are meant for action2.
    /// </summary>
    public const string BASE_TYPE_TUR = "tur";
    public const string BASE_TYPE_POPUP = "popup";
    public const string BASE_TYPE_SCENE = "scene";

    public const string ACT_TYPE_SHOW = "show";
    public const string ACT_TYPE_HIDE = "hide";
    public const string ACT_TYPE_TOUCH = "touch";
    public const string ACT_TYPE_CHANGE = "change";
    public const string ACT_TYPE_STAMP = "stamp";

    public static void Send(string action1, string action2, string action3, string action4)
    {
        if (NetworkProxy.isNetWorkReachable())
        {
            String position = LPCommon._curScene;
            Send(position, action1, action2, action3, action4);
        }
    }

    public static void Send(string position, string action1, string action2, string action3, string action4)
    {
        if (LPCommon.instance.user._number > 0 && NetworkProxy.isNetWorkReachable())
        {
            // A stage position gets the map ID appended, e.g. mapID 3 gives "Stage3", lowercased
            // later to "stage3"; "NewLobby" becomes "lobby".
            if (position == "Stage")
            {
                position += LPCommon.instance.startGameInfo.mapID.ToString();
            }
            else if (position == "NewLobby")
            {
                position = "lobby";
            }

            // Only scene change events carry a scene name in action3, so only then is it renamed
            // the same way as the position.
            if (action2 == ACT_TYPE_CHANGE && action1 == BASE_TYPE_SCENE)
            {
                if (action3 == "NewLobby")
                {
                    action3 = "lobby";
                }
                else if (action3 == "Stage")
                {
                    action3 += LPCommon.instance.startGameInfo.mapID.ToString();
                }
            }

            REQ_NoviceGuide req = new REQ_NoviceGuide();
            req.userNo = LPCommon.instance.user._number;
            req.position = position.ToLowerInvariant();
            StringBuilder actionBuilder = new StringBuilder();
            // For example, actions scene, change, NewLobby and an empty string yield
            // "['scene','change','lobby','']".
            actionBuilder.Append("['");
            actionBuilder.Append(action1);
            actionBuilder.Append("','");
            actionBuilder.Append(action2);
            actionBuilder.Append("','");
            actionBuilder.Append(action3);
            actionBuilder.Append("','");
            actionBuilder.Append(action4);
            actionBuilder.Append("']");
            req.action = actionBuilder.ToString().ToLowerInvariant();

            Logger.Log("SendNewbieDot ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^ position: " + req.position + " action: " + req.action);

            NetworkController.instance.HttpAsyncCall(req, false, true, -1L, "rest/");
        }
    }
}
