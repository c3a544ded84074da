/*
 * Extends NGUI's Localization with a lazily created singleton, a chosen language that is persisted
 * and mirrored to Localization.language, and a UIFont loaded per language. Reading instance or
 * nguiFont can create the LPLocalization prefab and run InitFont, which sets LPLanguage and so
 * writes PlayerPrefs. Text tables come from downloaded bundles once LPDownload reports them ready,
 * and otherwise from the base loader; LoadText reads a plain key=value file for tooling.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LPLocalization : Localization
{
	static private LPLocalization _instance = null;
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	new static public LPLocalization instance
	{
		// Creates the prefab from Resources only when no object named LPLocalization exists, then
		// takes the base singleton cast to this type and loads the font; later reads return the
		// cached _instance.
		get
		{
			if (_instance == null) {
				if (GameObject.Find ("LPLocalization") == null) {
					Logger.Log ("LPLocalization is null");
					GameObject localizationObj = GameObject.Instantiate (Resources.Load ("Prefabs/LPLocalization")) as GameObject;
					localizationObj.name = "LPLocalization";
				}
				_instance = Localization.instance as LPLocalization;
				InitFont ();
			}
			return _instance as LPLocalization;
		}
	}
	
	private SystemLanguage _language = SystemLanguage.Unknown;
	/// <summary>
	/// Falls back to the device language when no instance is available, and the setter does nothing
	/// in that case.
	/// </summary>
	static public SystemLanguage LPLanguage
	{
		get {
			if (instance) {
				return instance._language;
			}
			return Application.systemLanguage;
		}
		set 
		{
			if (instance) {
				instance._language = value;
				Logger.Log("LPLanguage = " + value); 
				Localization.language = instance._language.ToString();
				PlayerPrefs.SetString("LPLanguage",Localization.language);
			}
		}
	}
	
	static private UIFont _nguiFont;
	static public UIFont nguiFont
	{
		get
		{
			if(_nguiFont == null)
			{
				InitFont();
			}
			return _nguiFont;
		}
	}
	
	//**---------------生命周期-------------------------*/
	void Awake(){
		DontDestroyOnLoad (this);
		if (_instance == null) {
			if (GameObject.Find ("LPLocalization") == null) {
				GameObject localizationObj = Resources.Load ("Prefabs/LPLocalization") as GameObject;
				localizationObj.name = "LPLocalization";
			}
			_instance = Localization.instance as LPLocalization;
			InitFont ();
		}
	}
	
	static public void InitFont()
	{
		string filestr = "Chinese";
		if (filestr == string.Empty) {
			switch (Application.systemLanguage) {
			case SystemLanguage.Japanese:
			case SystemLanguage.Korean:
			case SystemLanguage.Chinese: 
			case SystemLanguage.Thai:
				LPLanguage = Application.systemLanguage;
				break;
			default:         
				LPLanguage = SystemLanguage.English;  
			break;
			}
		} else {
			// Enum.Parse needs filestr to match a SystemLanguage name exactly; here it yields
			// SystemLanguage.Chinese.
			LPLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage),filestr);
		}

		Logger.Log ("LPLocalization.LPLanguage = " + LPLanguage);

		// Japanese, Korean, Thai and Chinese each get their own font, and every other language
		// uses rubrik_bold.
		if (LPLanguage == SystemLanguage.Japanese) {
			_nguiFont = Resources.Load("Font/fot_seuratpron_b", typeof(UIFont)) as UIFont;
		} else if (LPLanguage == SystemLanguage.Korean) {
			_nguiFont = Resources.Load("Font/nanum_extra_bold", typeof(UIFont)) as UIFont;
		} else if (LPLanguage == SystemLanguage.Thai) { 
			_nguiFont = Resources.Load("Font/Tahoma_thai", typeof(UIFont)) as UIFont;
		} else if (LPLanguage == SystemLanguage.Chinese) {
			_nguiFont = Resources.Load("Font/Chinese", typeof(UIFont)) as UIFont;
		} else {
			_nguiFont = Resources.Load("Font/rubrik_bold", typeof(UIFont)) as UIFont;
		}
	}
	
	static public void UpdateTextAsset(){
		instance.LoadTextAsset (LPLanguage.ToString ());
	}
	
	override public bool LoadTextAsset(string name)
	{
		// If the downloaded asset is missing, this shows a dialog that returns to login and
		// reports failure; a found asset is loaded only if its name matches, and it is unloaded
		// either way.
		if (LPDownload.instance != null && LPDownload.instance.isDownloaded) {
			TextAsset textObj = LPDownload.instance.Load(LPDownload.eResourceType.LANGUAGE, name) as TextAsset;
			if(textObj == null)
			{
				LPCommonDialog.ShowOkay(Localization.Get("lb_download_fail04"), ()=>{
					LPCommon.instance.GotoLogin ();
				});
				return false;
			}
			if (textObj.name == name) {
				Load (textObj);
			}
			LPDownload.instance.Unload(LPDownload.eResourceType.LANGUAGE, name);
			return true;
		}
		return base.LoadTextAsset (name);
	}

	/// <summary>
	/// Reads ./name.txt, keeps the lines that contain '=', and maps the trimmed first field to the
	/// trimmed second field; a later duplicate key overwrites an earlier one.
	/// </summary>
	static public Dictionary<string,string> LoadText(string text){
		string str = System.IO.File.ReadAllText("./"+ text +".txt");
		Dictionary<string,string> charater = new Dictionary<string, string>();

		string[] lineArray = str.Split('\n');
		foreach(string line in lineArray){
			if(line.Contains("=")){
				string[] infoArray = line.Split('=');
				string key = infoArray[0].Trim();
				string value = infoArray[1].Trim();

				int length = value.Length;
				int d = 0;
				char[] chArr = value.ToCharArray();
				string str2 = string.Empty;
				// Turns each literal backslash-n pair into a newline, and d counts the
				// replacements so far, shifting indices from the original chars onto the shortened
				// value. Example: the 4 chars a, backslash, n, b match at i=1, giving str1 "a" and
				// str2 "b", so the value becomes "a", a newline, then "b".
				for (int i = 0; i < chArr.Length-1; i++) {
					if(chArr[i]=='\\' && chArr[i+1]== 'n')
					{
						if(i == 0) {
							str2 = value.Substring(2,length-2);
							value= "\n" + str2;
						}else if(i == length-2) {
							string str1 = value.Substring(0,i-d);
							value = str1 + "\n";
						}else {
							string str1 = value.Substring(0,i-d);
							str2 = value.Substring(i+2-d,length-i-2+d);
							value = str1 + "\n" + str2;
						}
						length--;
						d++;
					}
				}
				charater[key] = value;
			}
		}
		return charater;
	}
	
	static public void UpdateTextAssetForTextTool(){
		string name = LPLanguage.ToString ();
		Load (name, LoadText (name));
	}
}
