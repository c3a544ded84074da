/*
 * Fills four labels from localized help keys 0 to 3 and stacks each one 10 units below the one
 * before. Example: a label at y = 0 with height 30 puts the next at y = -40.
 */
using UnityEngine;
using System.Collections.Generic;
public class InviteFriendInfoPopup : LPCommonPopup {
    public List<UILabel> _infoList; 
    void Start() {

    }
    void Update() {

    }

    public void setInfo() 
    {
        for(int i=0; i<4; i++)
        {
            _infoList[i].text = Localization.Get("lb_invite_helpInfo_" + i);
        }

        for (int j = 1; j < 4; j++)
        {
            _infoList[j].transform.localPosition = _infoList[j - 1].transform.localPosition - new Vector3(0, _infoList[j - 1].height + 10, 0);
        }
    }
}
