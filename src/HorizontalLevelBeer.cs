/*
 * A level button whose label always shows indexText, whose medal sprite name is always "gold", and
 * which stores indexText on LPCommon before passing a click on to the base class.
 */
using UnityEngine;
using DG.Tweening;

public class HorizontalLevelBeer : HorizontalLevel
{
    public int indexText;

    public HorizontalLevelBeer()
        : base()
    {
    }

    // 对应具体的关卡
     public override string getMedalGold()
     {
         return "gold";
     }

     protected override void setLabelText(UILabel lb,string str)
     {
         // The passed string is ignored, so indexText 7 shows "7" whatever text the caller
         // supplies.
         lb.text = indexText.ToString();
     }

    public override void OnButtonClickedLevel()
    {
        // A click does nothing outside the NewLobby scene, and nothing when the offline check
        // shows its hint.
        if (LPCommon._curScene != "NewLobby") return;
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;
        LPCommon.instance.beerClickedLevel = indexText;
        base.OnButtonClickedLevel();
    }


    override public int medal
    {
        get
        {
            return _medal;
        }
        set
        {
            _medal = value;
            // Medal 1, 2 and 3 give bronze, silver and gold; any other value, such as 0, leaves
            // grade as it was.
            switch (_medal)
            {
                case 1:
                    grade = "bronze";
                    break;
                case 2:
                    grade = "silver";
                    break;
                case 3:
                    grade = "gold";
                    break;
            }
        }
    }
}
