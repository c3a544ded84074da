/*
 * Runs only when the lobby info flags an update. If the server CDN version is newer than the one
 * saved in PlayerPrefs, it shows the server's description with an okay that quits the app, and
 * saves the new version.
 */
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
			int[] localver;
			if (string.IsNullOrEmpty (localVerStr)) {
				localver = new int[0];
			} else {
				// Version strings are compared segment by segment as integers, so "1.2.10" is
				// older than "1.3.0".
				localver = Array.ConvertAll (localVerStr.Split ('.'), int.Parse);
			}
			int[] netVer = Array.ConvertAll (msg.cdnVersion.Split ('.'), int.Parse);
			if (CompareVersion (localver, netVer) < 0) {
				LPCommonDialog.ShowOkay (msg.cdnDesc, ()=>{ Application.Quit();});
				PlayerPrefs.SetString("local_cdn_version",msg.cdnVersion);
			}
		}
	}

	/// <summary>
	/// Missing segments count as zero, so "1.2" equals "1.2.0", and an empty local version is older
	/// than any nonzero one.
	/// </summary>
	private static int CompareVersion(int[] a, int[] b){
		int len = Math.Max (a.Length, b.Length);
		for (int i = 0; i < len; i++) {
			int x = i < a.Length ? a [i] : 0;
			int y = i < b.Length ? b [i] : 0;
			if (x != y) {
				return x.CompareTo (y);
			}
		}
		return 0;
	}

}
