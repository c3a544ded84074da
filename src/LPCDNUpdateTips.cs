using XLua;
using System;
using System.Text;
using System.Linq;
using UnityEngine;

public class LPCDNUpdateTips {
		

	static System.Action tj = null;
	public static void SetInfo(RES_UserStageLobbyInfo_v244 msg){
		if(msg.needUpdate) {
			var localVerStr =  PlayerPrefs.GetString ("local_cdn_version");
			int localver;
			if (string.IsNullOrEmpty (localVerStr)) {
				localver = 0;
			} else {
				// Version strings are compared with the dots removed, so "1.2.10" becomes 1210 and
				// "1.3.0" becomes 130; unequal segment widths can order wrongly.
				localver = int.Parse (string.Concat (localVerStr.Split ('.')));
			}
			int netVer = int.Parse (string.Concat (msg.cdnVersion.Split ('.')));
			if (localver < netVer) {
				LPCommonDialog.ShowOkay (msg.cdnDesc, ()=>{ Application.Quit();});
				// The new version is stored before the player confirms, so the notice appears only
				// once per version.
				PlayerPrefs.SetString("local_cdn_version",msg.cdnVersion);
			}
		}
	}

}
