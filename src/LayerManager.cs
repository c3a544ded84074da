/*
 * Builds a lazily created singleton that looks up eight named layer indices once, in its
 * constructor, so callers read cached integers from LayerManager.instance instead of calling
 * LayerMask.NameToLayer each time. Any name missing from the project's layer settings yields -1
 * for that property.
 */
using UnityEngine;

public class LayerManager
{
   
    private static LayerManager _instance = null;
    public static LayerManager instance
    {
        get
        {
            // The first access creates the instance and later accesses return that same object, so
            // the name lookups run only once.
            if (_instance == null)
            {
                _instance = new LayerManager();
            }
            return _instance;
        }
    }

    public LayerManager()
    {
        DefaultLayer = LayerMask.NameToLayer("Default");
        CommonLayer =  LayerMask.NameToLayer("Common");
        GameLayer = LayerMask.NameToLayer("Game");
        TutorialLayer =LayerMask.NameToLayer("Tutorial");
        TutorialMaskLayer = LayerMask.NameToLayer("TutorialMask");
        VillageLayer = LayerMask.NameToLayer("Village");
        BattleHighLightLayer = LayerMask.NameToLayer("BattleHighLight");
        OutsideHighLightLayer = LayerMask.NameToLayer("OutsideHighLight");
    }

    public int DefaultLayer { get; private set; }

    public int CommonLayer { get; private set; }

    public int GameLayer { get; private set; }

    public int TutorialLayer { get; private set; }

    public int TutorialMaskLayer { get; private set; }

    public int VillageLayer { get; private set; }

    public int BattleHighLightLayer { get; private set; }

    public int OutsideHighLightLayer { get; private set; }
}
