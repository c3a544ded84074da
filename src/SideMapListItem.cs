/*
 * Builds one chapter row of the side map: pooled level-point markers stacked vertically, a road
 * fill bar showing player progress, a 3-medal count and a chapter icon, or a "coming soon"
 * placeholder for the final chapter. SetInfo is the entry point; it first calls RemoveAll, which
 * returns earlier markers to the lobby's flyweight pool, so a reused row never keeps stale
 * children. Progress comes from LPCommon and stage data from HorizontalStageController. Clicking
 * the row asks the stage controller to scroll to this chapter.
 */
using UnityEngine;
using System.Collections.Generic;

public class SideMapListItem : LPUIListItem
{
    public UILabel _chapter;
    public UILabel _medalCount;
    public UISprite _chapterIcon;

    public GameObject _medalObj;
    public UISprite _load01;
    public GameObject _levelPointMark;
    public GameObject _comingSoonObj;

    /// <summary>
    /// Vertical span the level markers are spread over; each marker sits CHAPTER_HEIGHT /
    /// levelCount apart.
    /// </summary>
    private const float CHAPTER_HEIGHT = 220f;

    private int chapterIndex;
    /// <summary>
    /// Sprite names indexed by zero-based chapter index in SetChapterIcon; the final chapter shows
    /// "coming soon" and never reads this array.
    /// </summary>
    private string[] chapterIconName = new string[]
    {
        "deco_007",// 1
        "deco_010",
        "chapterIMG_03",
        "deco_031",
        "deco_054",
        "deco_028",
        "deco_033",
        "chapterIMG_08",
        "deco_032",// 9
        "deco_034",
        "deco_101",
        "deco_102",
        "deco_100",
        "chapterIMG_14",
        "chapterIMG_15",
        "chapterIMG_16",
        "deco_144",
        "chapterIMG_18",
        "chapterIMG_19",//19
        "chapterIMG_20",
        "chapterIMG_21",
        "chapterIMG_22",
        "chapterIMG_23",
        "chapterIMG_24",
        "chapterIMG_24",
        "chapterIMG_26",
        "chapterIMG_27",
        "chapterIMG_28",
        "chapterIMG_29",//29
        "chapterIMG_30",
        "chapterIMG_31",
        "chapterIMG_32",
        "chapterIMG_33",
        "chapterIMG_34",
        "chapterIMG_35",
        "chapterIMG_35",
        "chapterIMG_35",
        "chapterIMG_35",
        "chapterIMG_39",//39
        "chapterIMG_32",
        "chapterIMG_33",
        "chapterIMG_42",
        "chapterIMG_43",
    };
    private List<SideMapLevelPoint> _lstLevelPoint = new List<SideMapLevelPoint>();

    private GameObject _comingSoon;

	/// <summary>
	/// Only drops references and empties the list; markers are not released to the pool here,
	/// unlike RemoveAll.
	/// </summary>
	public void OnDestroy()
    {
        _chapter = null;
        _medalCount = null;
        _load01 = null;
        _chapterIcon = null;
        _levelPointMark = null;
        _comingSoonObj = null;
        _comingSoon = null;
        _medalObj = null;
        _lstLevelPoint.Clear();
    }

    public void RemoveAll()
    {
        if (_comingSoon != null)
        {
            GameObject.Destroy(_comingSoon);
            _comingSoon = null;
        }

        // Without the lobby or its pool there is nothing to release to, but the list is still
        // cleared below.
        if (NewLobbyControl.instance != null && NewLobbyControl.instance.flyweights != null)
        {
            foreach (SideMapLevelPoint chapter in _lstLevelPoint)
            {
                if (chapter != null)
                    NewLobbyControl.instance.flyweights.Release(chapter.gameObject);
            }
        }
        _lstLevelPoint.Clear();
    }

    /// <summary>
    /// The chapter index is zero-based; the label shows chapter + 1. Returns early, leaving the row
    /// emptied, if the controller or the stage data is missing.
    /// </summary>
    public void SetInfo(int chapter)
    {
        RemoveAll();

        if (HorizontalStageController.instance == null)
        {
            Logger.LogWarning("HorizontalStageController is null.");
            return;
        }
        chapterIndex = chapter;
        HorizontalStageData data = HorizontalStageController.instance.GetStageData(chapterIndex);
        if (data == null)
        {
            Logger.LogWarning("StageData is null.");
            return;
        }

        // The last stage entry is treated as a placeholder chapter: icon and medals hidden, an
        // empty road, and a cloned "coming soon" object kept in _comingSoon so RemoveAll can
        // destroy it.
        if (chapterIndex == HorizontalStageController.instance.GetStageCount() - 1)
        {
            _chapterIcon.gameObject.SetActive(false);
            _medalObj.SetActive(false);
            GameObject obj = NGUITools.AddChild(gameObject, _comingSoonObj);
            obj.name = "ComingSoon";
            obj.transform.localPosition = new Vector3(-222f, -8f, 0);
            _comingSoon = obj;
            _load01.fillAmount = 0.0f;
            _chapter.text = (chapter + 1).ToString();
        }
        else
        {
            int star = 0;
            int i = 0;
            int cnt = data.GetLevelCount();
            // Example: 20 levels give a gap of 11, placing markers from y = -107 (i = 0) to -107 +
            // 19 * 11 = 102 (i = 19).
            float gap = CHAPTER_HEIGHT / cnt;
            // The player's position is capped at the last released map ID, so a lastLevel beyond
            // the map still marks its final level.
            int user_last = LPCommon.instance.lastLevel >= LPCommon.instance.stageInfo.lastMapID ? LPCommon.instance.stageInfo.lastMapID : LPCommon.instance.lastLevel;
            foreach (LevelData level in data.lstLevel)
            {
                // Pool id 13 must yield an object carrying a SideMapLevelPoint component; it is
                // re-parented to this row and reset to unit scale and zero position before
                // placement.
                GameObject obj = (GameObject)NewLobbyControl.instance.flyweights.Acquire(13);
                obj.transform.localScale = Vector3.one;
                obj.transform.parent = transform;
                obj.transform.localPosition = Vector3.zero;
                SideMapLevelPoint lpoint = obj.GetComponent<SideMapLevelPoint>();
                lpoint.SetLevelPoint(chapter, i, -107 + i * gap);
                // The marker whose level equals the capped player level is told it holds the
                // player's position.
                lpoint.SetPhoto(level.level, i, level.level == user_last);
                _lstLevelPoint.Add(lpoint);
                // Only levels with exactly 3 medals add to the medal count shown as
                // "stars/levels".
                if (level.medal == 3)
                    ++star;
                ++i;
            }
            // Full road once the player has reached this chapter's last level, partial inside the
            // chapter, empty before it.
            if(data.endLevel <= user_last)
            {
                _load01.fillAmount = 1.0f;
            }
            else if (data.startLevel <= user_last && data.endLevel >user_last)
            {
                // Example: startLevel 21, 20 levels, player at 31: 10 / 20 = 0.5, plus 1/22 ≈
                // 0.045, gives a fill of about 0.545. The added offset keeps a sliver visible at
                // the chapter's first level.
                float num = (float)(user_last - data.startLevel) / (float)cnt;
                float res = 1.0f/ 22.0f;
                _load01.fillAmount = Mathf.Clamp(num + res, 0.0f, 1.0f);
            }
            else
            {
                _load01.fillAmount = 0.0f;
            }
            _medalObj.SetActive(true);
            _medalCount.text = star.ToString() + "/" + cnt.ToString();
            _chapter.text = (chapter + 1).ToString();
            SetChapterIcon();
        }
    }

    /// <summary>
    /// Turns the unsigned 0–180 result of Vector3.Angle into a 0–360 heading around world up. With
    /// fwd = forward, a target to the right returns 90 and one to the left 360 - 90 = 270.
    /// </summary>
    public float ContAngle(Vector3 fwd, Vector3 targetDir)
    {
        float angle = Vector3.Angle(fwd, targetDir);

        if (AngleDir(fwd, targetDir, Vector3.up) == -1)
        {
            angle = 360.0f - angle;
            // A target a hair to the left would give a value just under 360; values above 359.9999
            // wrap to near 0 instead.
            if (angle > 359.9999f)
                angle -= 360.0f;
            return angle;
        }
        else
        {
            return angle;
        }
    }

    /// <summary>
    /// Sign of the cross product projected on up: 1 when targetDir is clockwise from fwd seen from
    /// above, -1 counter-clockwise, 0 when parallel.
    /// </summary>
    public int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
    {
        Vector3 right = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(right, up);

        if (dir > 0.0)
            return 1;
        else if (dir < 0.0)
            return -1;
        else
            return 0;
    }

	public void OnChapterButtonClicked()
	{
        Logger.Log("cenOnChapterButtonClickedter");
        // Scrolls the stage view to this row's chapter, passing 10 as the second argument.
        NewLobbyControl.instance._stageController.GoToPosition(chapterIndex, 10f);
    }

    /// <summary>
    /// Reads chapterIndex, so it is valid only after SetInfo has stored it. Listed chapters get
    /// fixed sizes; others take the sprite's native size via MakePixelPerfect.
    /// </summary>
    private void SetChapterIcon()
    {
        string spriteName = chapterIconName[chapterIndex];
        _chapterIcon.spriteName = spriteName;
        _chapterIcon.gameObject.SetActive(true);
        switch (chapterIndex)
        {
            case 0:
                _chapterIcon.SetDimensions(58, 58);
                break;
            case 1:
            case 6:
            case 9:
            case 10:
            case 11:
            case 12:
                _chapterIcon.SetDimensions(70, 63);
                break;
            case 3:
                _chapterIcon.SetDimensions(70, 62);
                break;
            case 4:
                _chapterIcon.SetDimensions(61, 71);
                break;
            case 5:
                _chapterIcon.SetDimensions(72, 66);
                break;
            case 8:
                _chapterIcon.SetDimensions(55, 55);
                break;
            default:
                _chapterIcon.MakePixelPerfect();
                break;
        }
    }
}
