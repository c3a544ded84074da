/*
 * Declares the abstract base for stage missions. It captures the game UI and scoreboard singletons
 * at construction and holds an optional list of objectives. It also declares the hooks for
 * counting, checking success, showing popups, refreshing the UI and loading or saving settings.
 * Most hooks do nothing here, so subclasses override the ones their goal needs and call into
 * _gameUI and _scoreboard.
 */
using System.Collections;
using System.Collections.Generic;
using Calvirix;
using UnityEngine;



public abstract class Mission : MonoBehaviour
{
    /// <summary>
    /// Holds one counted goal: category is compared with incoming ints, count is the real remaining
    /// amount, and countForDisplay is a separate copy for the UI. The default category of -1
    /// matches no non-negative category.
    /// </summary>
    [System.Serializable]
    public class Objective
    {
        private SecInt _category;
        private SecInt _count;
        private int _countForDisplay;
        private SecInt _initCount;

        public Objective()
        {
            _category = -1;
            _count = 0;
            _initCount = 0;
        }

		public int category
		{
			get { return _category; }
			set { _category = value; }
		}

        public int count
		{
			get { return _count; }
			set { _count = value; }
		}
        
        public int countForDisplay
		{
			get { return _countForDisplay; }
			set { _countForDisplay = value; }
		}

        public int initCount
		{
			get { return _initCount; }
			set { _initCount = value; }
		}

        /// <summary>
        /// Nulls the three SecInt fields; countForDisplay is a plain int and is left as it is.
        /// </summary>
        public void Destroy()
        {
            _category = null;
            _count = null;
            _initCount = null;
        }
    }

    [SerializeField] protected List<Objective> _objectives;
    public List<Objective> objectives
    {
        get { return _objectives; }
    }

    protected GameUIControl _gameUI;
    protected Scoreboard _scoreboard;
    public const float exposeDuration = 1.5f;

    /// <summary>
    /// If GameUIControl.instance is missing, the early return also skips the scoreboard, leaving
    /// both references null.
    /// </summary>
    public Mission()
    {
        if (GameUIControl.instance == null)
        {
            Logger.LogError(@"GameUIControl is null.");
            return;
        }
        _gameUI = GameUIControl.instance;

        if (Scoreboard.instance == null)
        {
            Logger.LogError(@"Scoreboard is null.");
            return;
        }
        _scoreboard = Scoreboard.instance;
    }

    public virtual void OnDestroy()
    {
        // Each objective is released before the list is emptied. Subclass overrides call this
        // first and then null their own fields.
        if (_objectives != null)
        {
            foreach (Objective obj in _objectives)
            {
                obj.Destroy();
            }
            _objectives.Clear();
        }

        _gameUI = null;
        _scoreboard = null;
    }

    public virtual bool Achieve(int category, int count)
    {
        if (_objectives != null)
        {
            foreach (Objective obj in _objectives)
            {
                // Categories must match exactly, with no grouping, and the count argument is
                // ignored.
                if (obj.category == category)
                    return true;
            }
        }
        return false;
    }

    public virtual void UpdateCount(int category, int count)
    {

    }

    public virtual void UpdateCountForDisplay(int category, int count)
    {

    }

    public virtual float GetAchivedRatio(int category)
    {
        return 0.0f;
    }

    /// <summary>
    /// Returns the count of the first objective with that category, or -1 when none matches or the
    /// list is missing.
    /// </summary>
    public int GetMissionInfo(int category)
    {
        if (_objectives == null)
        {
            Logger.Log("This Mission does not have objectives. : " + Scoreboard.instance.missionType);
            return -1;
        }
        foreach (Objective obj in _objectives)
        {
            if (obj.category == category)
                return obj.count;
        }
        return -1;
    }
    
    void Start()
    {
    }
    
    public virtual bool IsAchieved(StageControl control)
    {
        return false;
    }

    public virtual void Read(ICollection collection)
    {

    }

    public virtual object Write()
    {
        return null;
    }
    public virtual void UpdateUI()
    {

    }
    public virtual void UpdateScore(int curScore)
    {
        _gameUI.SetScore(curScore);
    }
    public virtual void ShowMissionInfo(System.Action next)
    {

    }
    public virtual void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {

    }
    public void NotifyMission(int mapIndex)
    {
    }
    public void Hide()
    {
    }

    public virtual void SetUI()
    {

    }
}
