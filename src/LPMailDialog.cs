/*
 * Shows a mail popup that either offers OK and deny with the caller's callbacks or, when the text
 * holds at least two [copy] markers, a copy/close layout whose OK action passes part of the text
 * to CopyLabelController.CopyTextMothed. SetData must run before SetInfo, which splits the text
 * and calls Show to fill one or two labels, place the copy button and turn scrolling on only when
 * the text overflows.
 */
using UnityEngine;

public class LPMailDialog : LPCommonPopup {

	public UILabel _message;
	public UILabel _message1;
	public UIScrollView _scrollView;
	public UILabel _dateTime;

	private string _msg = string.Empty;
	private string _time = string.Empty;
	private System.Action _okay;
	private System.Action _deny;

	public GameObject _copycloseStyle;
	public GameObject _okStyle;

	private string msgData;
	private string dtData;

	public GameObject copyBtn;
	public UISlider _scrollBar;

	public void SetData(string msg, string dt)
	{
		msgData = msg;
		dtData = dt;
	}

	public void SetInfo(System.Action okay, System.Action deny)
	{
		if (msgData.Contains (CopyVaule)) {
			_msg = msgData;
			string msgStr = msgData.Replace (CopyVaule, string.Empty);
			// Convert.ToDateTime throws if dt cannot be parsed; only this branch reformats the
			// time, and the others show dt as given.
			_time = string.Format ("{0:yyyy-MM-dd HH:mm}",System.Convert.ToDateTime(dtData));
			_copycloseStyle.SetActive(true);
			_okStyle.SetActive(false);

			string[] sArray = msgData.Split (new string[]{CopyVaule}, System.StringSplitOptions.RemoveEmptyEntries);
			// Counts markers from the length removed: "a[copy]b[copy]" loses 12 chars, and 12/6 =
			// 2.
			int bUrlCount = (msgData.Length - msgStr.Length) / CopyVaule.Length;
			if (bUrlCount >= 2) {
				Logger.Log ("[copy] L > = 2" + "[sArray] L == " + sArray.Length + "msg ==> " + msgData);
				if (sArray.Length == 1) {
					Show(msgStr, string.Empty, delegate {
						CopyLabelController.CopyTextMothed (msgStr);
					}, delegate {
						
					});
				}
				else if(sArray.Length == 2)
				{
					// The 6 is the marker length, so this tests whether the text ends with a
					// marker: "a[copy]b[copy]" shows "ab" and copies "b", while "[copy]b[copy]c"
					// shows "b" over "c" and copies "b".
					if (msgData.LastIndexOf (CopyVaule) + 6 == msgData.Length) {
						string msgComStr = sArray [0] + sArray [1]; 
						Show(msgComStr, string.Empty, delegate {
							CopyLabelController.CopyTextMothed (sArray[1]);
						}, delegate {
						
						});
					}
					else {
						Show(sArray[0], sArray[1], delegate {
							CopyLabelController.CopyTextMothed (sArray[0]);
						}, delegate {
							
						});
					}
				}
				else if(sArray.Length == 3){
					string copyStr = sArray[1];
					string msg = sArray[0] + sArray[1];
					string msg2 = sArray[2];
					Show(msg.Replace(CopyVaule, string.Empty), msg2, delegate {
						CopyLabelController.CopyTextMothed (copyStr);
					}, delegate {
						
					});
				}

			} else {
				_okStyle.SetActive(true);
				_copycloseStyle.SetActive(false);
				_msg = msgData;
				_time = dtData;
				Show (msgData, null, okay, deny);
			}
		}
		else
		{
			_okStyle.SetActive(true);
			_copycloseStyle.SetActive(false);
			_msg = msgData;
			_time = dtData;
			Show (msgData, null, okay, deny);
		}

	}

	private void Show(string msg, string msg2, System.Action okay, System.Action deny)
	{
		_okay = okay;
		_deny = deny;
		gameObject.SetActive(true);
		_scrollBar.value = 0;
		// Any non-null msg2, the empty string included, selects the two-label layout used by the
		// copy branches; null gives the single label.
		if (msg2 != null || msg2 == string.Empty) {
			_message1.gameObject.SetActive(true);
			copyBtn.SetActive (true);
			_message.text = msg;
			_message1.text = msg2;
			_message1.transform.localPosition = new Vector3 (-150, 100 - _message.height, 0);
			copyBtn.transform.parent = _message.transform;
			copyBtn.transform.localPosition = new Vector3 (380, -_message.height +21 , 0);
		}
		else {
			copyBtn.SetActive (false);
			_message1.gameObject.SetActive(false);
			_message.gameObject.SetActive(true);
			_message.text = msg;
			_message1.transform.localPosition = new Vector3 (-150, 100 , 0);
		}
		_dateTime.text = _time;


		// Scrolling is turned on only when the panel's view height does not exceed the combined
		// printed height of both labels.
		if (_scrollView.GetComponent<UIPanel> ().GetViewSize ().y > _message.printedSize.y + _message1.printedSize.y) {
			_scrollView.GetComponent<UIScrollView>().enabled=false;
		} else {
			_scrollView.GetComponent<UIScrollView>().enabled=true;
		}
		gameObject.transform.localPosition = Vector3.zero;   
	}
	
	public void OnDeny()
	{
		Speaker.instance.Play (SoundTags.LB_FX_COMMON_CLOSE);
		gameObject.SetActive(false);
		if (_deny != null) {
			_deny();
		}
	}
	
	public void OnOkey()
	{
		Speaker.instance.Play (SoundTags.LB_FX_COMMON_CLOSE);
		gameObject.SetActive(false);
		if (_okay != null) {
			_okay();
		}
	}

	/// <summary>
	/// Unlike OnOkey, this runs the OK action without hiding the popup.
	/// </summary>
	public void OnCopy()
	{
		Speaker.instance.Play (SoundTags.LB_FX_COMMON_CLOSE);
		if (_okay != null) {
			_okay ();
		}

	}

	public static string CopyVaule = "[copy]";
}
