/*
 * List item that shows a single day number in its serialized label.
 */
using UnityEngine;

public class SigninItemLable : LPUIListItem
{
	[SerializeField]private UILabel _label;

	void OnDestroy()
    {
		_label = null;
	}

	/// <summary>
	///  设置日期
	/// </summary>
	public void SetInfo(int data)
    {
		_label.text = data.ToString();
	}
}
