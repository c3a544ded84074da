/*
 * Picks a localized sprite name for the UISprite on the same object when it wakes, and can be
 * called again after a language change. The language comes from the device when _accordingToDevice
 * is set or no object named LPLocalization exists, and otherwise from LPLocalization.LPLanguage.
 */
using UnityEngine;

public class LPGlobalSprite : MonoBehaviour
{
	[SerializeField][HideInInspector]
	private string mJP;
	[SerializeField][HideInInspector]
	private string mEN;
	[SerializeField][HideInInspector]
	private string mTW;
	[SerializeField][HideInInspector]
	private string mTH;
	[SerializeField][HideInInspector]
	private string mKR;
	[HideInInspector]
	public UISprite _sprite;
	[SerializeField]
	private bool _accordingToDevice = false;

	private void Awake()
	{	
		UpdateGlobalSprite ();
	}

	public void UpdateGlobalSprite()
	{
		bool isLocalizationNull = false;
		if (GameObject.Find ("LPLocalization") == null) {
			isLocalizationNull = true;
			Logger.Log ("can't LPLocalization.instance");
		}
		_sprite = gameObject.GetComponent<UISprite>();
		if (_sprite) {
			string name = string.Empty;
			// Chinese maps to mTW, and any language outside the five falls back to mEN.
			SystemLanguage curLanguage = _accordingToDevice || isLocalizationNull ? Application.systemLanguage : LPLocalization.LPLanguage;
			switch (curLanguage)
			{
			case SystemLanguage.Japanese:
				name = mJP;
				break;
			case SystemLanguage.Chinese:
				name = mTW;
				break;
			case SystemLanguage.Thai: 
				name = mTH;
				break;
			case SystemLanguage.Korean:
				name = mKR;
				break;
			case SystemLanguage.English:
				name = mEN;
				break;
			default:
				name = mEN;
				break;
			}
			
			// An empty choice also falls back to mEN; if that is empty too, the sprite is left
			// unchanged and an error is logged.
			if(name == string.Empty)
			{
				name = mEN;
			}
			if(name != string.Empty)
			{
				_sprite.spriteName = name;
				_sprite.MakePixelPerfect();
			}
			else
			{
				Logger.LogError("can't find spriteName");
			}
		}	
	}
}
