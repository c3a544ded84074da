/*
 * Localizes the text of the UILabel on the same object through its key once play starts.
 */
using System;
using UnityEngine;

public class UIGlobalLabel : UILocalize
{
    void Start()
    {
        if (Application.isPlaying)
            SetLanguage();
    }

    /// <summary>
    /// Localize the widget on start.
    /// </summary>

    public new void SetLanguage()
    {
        try
        {
            // Failures such as a missing UILabel are logged with the object's name, not thrown.
            gameObject.GetComponent<UILabel>().text = (Localization.Get(key));
            
        }
        catch (Exception e)
        { 
            Logger.LogWarning("(" + name +")"+ e.Message);
            Logger.LogError(e.StackTrace);
            
        }

    }
}
