/*
 * Draws one league entry in a horizontal list. SetLeagueInfo styles the entry by comparing the
 * player's last level from LPCommon with the league's level band, fills in the labels, and shows
 * or hides the side arrows based on the entry's position in the list. OnDestroy drops the
 * references to the serialized widgets.
 */
using UnityEngine;

public class HorizontalLeagueListItem : LPUIListItem
{
    public UISprite                 _spriteBG;
    public UISprite                 _spriteStar;
    public UISprite                 _spriteRibbon;
    public UISprite                 _spriteText;
    public UILabel                  _labelRanking;
    public UILabel                  _labelBand;
    public GameObject               _light;
    public GameObject               _left;
    public GameObject               _right;

	void OnDestroy()
	{
		_spriteBG       = null;
        _spriteStar     = null;
        _spriteRibbon   = null;
		_labelRanking   = null;
        _spriteText     = null;
		_labelBand      = null;
        _light          = null;
        _left           = null;
        _right          = null;
	}

	/// <summary>
	/// Every widget field must be assigned before this is called, since each branch writes to all
	/// of them.
	/// </summary>
	public void SetLeagueInfo(LeagueInfo info, bool isFirst, bool isLast)
	{
	    // A league counts as passed only when the level is above its maximum, and the last league
	    // never does. For example, with a band of 10~20 and a level of 25, the entry uses the
	    // cleared style unless isLast is true, in which case it falls through to the highlighted
	    // style.
	    if (LPCommon.instance.lastLevel > info._maxLevel && !isLast)
        {
            _light.SetActive(false);
            _spriteBG.spriteName = "img_rangkingboard_active";
            _spriteStar.spriteName = "img_LVrangking_numbg01";
            _spriteRibbon.spriteName = "img_LVrangking_ribbon01";
            _labelRanking.color = new Color(0.48f, 0.21f, 0.00f);
            _labelRanking.effectColor = new Color(0.90f, 0.62f, 0.26f);
            _labelBand.color = new Color(0.38f, 0.12f, 0.31f);
            _spriteText.alpha = 1.0f;
        }
        else if (LPCommon.instance.lastLevel < info._minLevel)
        {
            _light.SetActive(false);
            _spriteBG.spriteName = "img_rangkingboard_inactive";
            _spriteStar.spriteName = "img_LVrangking_numbg03";
            _spriteRibbon.spriteName = "img_LVrangking_ribbon03";
            _labelRanking.color = new Color(0.27f, 0.27f, 0.27f);
            _labelRanking.effectColor = new Color(0.86f, 0.86f, 0.86f);
            _labelBand.color = new Color(0.17f, 0.17f, 0.17f);
            _spriteText.alpha = 0.5f;
        }
        else
        {
            // The current league is the only one whose light is shown.
            _light.SetActive(true);
            _spriteBG.spriteName = "img_rangkingboard_active";
            _spriteStar.spriteName = "img_LVrangking_numbg02";
            _spriteRibbon.spriteName = "img_LVrangking_ribbon02";
            _labelRanking.color = new Color(0.83f, 0.47f, 0.00f);
            _labelRanking.effectColor = new Color(1.00f, 0.9f, 0.70f);
            _labelBand.color = new Color(0.38f, 0.12f, 0.31f);
            _spriteText.alpha = 1.0f;
        }
	    _labelRanking.text = info._league.ToString();
	    _labelBand.text = string.Format("LV.{0}~{1}", info._minLevel, info._maxLevel);
	    // The first entry hides the left arrow and the last entry hides the right one. If the list
	    // has a single entry, both flags are true, this branch wins, and the right arrow stays
	    // visible.
	    if (isFirst)
	    {
	        _left.SetActive(false);
	        _right.SetActive(true);
	    }
        else if (isLast)
        {
            _left.SetActive(true);
            _right.SetActive(false);
        }
        else
        {
            _left.SetActive(true);
            _right.SetActive(true);
        }
	}
}
