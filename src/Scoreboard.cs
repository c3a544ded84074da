/*
 * Holds a stage's score, combo, golden-time bonus and three grade thresholds, and owns one Mission
 * component on the same GameObject that tracks the stage goal. Awake registers the static instance
 * and creates the SecInt holders. Initialize or ReadMission then sets the thresholds and attaches
 * a mission through AddMission, which first destroys any earlier one. Match raises the combo,
 * Record turns matches into points, and the score setter pushes every new score to the mission.
 * Capture either starts a pooled object flying toward the goal UI, leaving the display update to
 * OnBaseHoldCaptured, or updates the mission counts at once.
 */
using UnityEngine;
using System.Collections.Generic;
using Calvirix;

[ExecuteInEditMode]
public class Scoreboard : MonoBehaviour
{
    /// <summary>
    /// AddMission, RemoveMission and ReadMission write this field, and Capture uses it to choose
    /// its branch.
    /// </summary>
    [SerializeField]
    MissionType _missionType = MissionType.None;

    /// <summary>
    /// SetGradePoint keeps the three thresholds ordered one ≤ two ≤ three, and grade compares score
    /// against them starting from the highest.
    /// </summary>
    SecInt _gradePointOne; // 획득 점수 1
    SecInt _gradePointTwo; // 획득 점수 2
    SecInt _gradePointThree; // 획득 점수 3
    /// <summary>
    /// IsAchieved raises this to the largest turn at which the mission was seen achieved.
    /// Initialize resets it to 0.
    /// </summary>
    int _clearTurn = 0;

    /// <summary>
    /// Counts the animated captures started in the current frame. LateUpdate zeroes it, and Capture
    /// uses it modulo 3 to stagger flight times by 0, 0.1 or 0.2 s.
    /// </summary>
    int _captureCountOneFrame = 0;

    /// <summary>
    /// 날아가는 인터랙션을 수행중인 젬 개수
    /// </summary>
    public int capturingCount { get; private set; }

    [SerializeField]
    Mission _mission;

    public MissionType missionType
    {
        get { return _missionType; }
    }

    public int gradePointOne
    {
        get
        {
            return _gradePointOne;
        }

        set
        {
            _gradePointOne = value;
        }
    }

    public int gradePointTwo
    {
        get
        {
            return _gradePointTwo;
        }

        set
        {
            _gradePointTwo = value;
        }
    }

    public int gradePointThree
    {
        get
        {
            return _gradePointThree;
        }

        set
        {
            _gradePointThree = value;
        }
    }

    /// <summary>
    /// 별 3 개를 달성한 턴
    /// </summary>
    public int clearTurn
    {
        get { return _clearTurn; }
        set { _clearTurn = value; }
    }

    void OnDestroy()
    {
        instance = null;
        _gradePointOne = null;
        _gradePointTwo = null;
        _gradePointThree = null;
        _mission = null;
        _score = null;
        _combo = null;
        _bonus = null;
        _stage = null;
    }

    /// <summary>
    /// Runs after every Update of the frame, so the next frame's first capture starts again with no
    /// stagger.
    /// </summary>
    void LateUpdate()
    {
        _captureCountOneFrame = 0;
    }

    /// <summary>
    /// Clamps downward: two is capped to three first, then one to the already-lowered two. Example:
    /// (9000, 6000, 8000) leaves two at 6000, then one drops from 9000 to 6000, giving (6000, 6000,
    /// 8000).
    /// </summary>
    public void SetGradePoint(int one, int two, int three)
    {
        if (two > three)
        {
            two = three;
        }

        if (one > two)
        {
            one = two;
        }

        gradePointOne = one;
        gradePointTwo = two;
        gradePointThree = three;
    }

    /// <summary>
    /// 별 3 개 딱 맞춰서 깬 검증용. 4 개 미달성 오류
    /// </summary>
    public void SetGradePoint(ref int one, ref int two, ref int three)
    {
        // The clamping is the same as in the by-value overload, but the adjusted values are
        // written back through ref so the caller sees them.
        if (two > three)
        {
            two = three;
        }

        if (one > two)
        {
            one = two;
        }

        gradePointOne = one;
        gradePointTwo = two;
        gradePointThree = three;
    }

    public Mission mission
    {
        get { return _mission; }
    }

    /// <summary>
    /// Builds the layout that ReadMission expects: "scores" holds the three thresholds, "condition"
    /// holds the mission's runtime class name, and that class name is the key for mission.Write().
    /// Returns null when no Mission component can be found.
    /// </summary>
    public object WriteMission()
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();

        if (_mission == null)
        {
            _mission = this.gameObject.GetComponent<Mission>();
        }

        if (_mission == null)
        {
            Logger.LogError("empty condition");
            return null;
        }

        var scores = new List<object>();
        scores.Add(gradePointOne);
        scores.Add(gradePointTwo);
        scores.Add(gradePointThree);
        dict["scores"] = scores;

        // ReadMission parses this class name back into MissionType, so each mission class name
        // must match an enum member name, as it does for every class in AddMission's switch.
        var condition = _mission.GetType().Name;
        dict["condition"] = condition;
        dict[condition] = _mission.Write();

        return dict;
    }

    // 스코어보드 초기화.. 점수 등급도 이곳에서 처리
    public void Initialize()
    {
        // All three thresholds equal 5000, so reaching 5000 points jumps straight to grade 3.
        SetGradePoint(5000, 5000, 5000);
        AddMission(MissionType.GoalScore);
        _clearTurn = 0;
    }

    public void RemoveMission()
    {
        _missionType = MissionType.None;

        if (_mission)
        {
            // Destroy is deferred until the end of the frame, but _mission is cleared at once, so
            // later calls in the same frame no longer see the old component.
            GameObject.Destroy(_mission);
            _mission = null;
        }
    }

    public Mission AddMission(MissionType type)
    {
        // 이전에 먹은 게 있으면 와리가리 방지
        RemoveMission();

        System.Type missionType = null;

        // Set before the switch, so for None or an unmapped value the field keeps that value even
        // though AddMission returns null.
        _missionType = type;

        switch (_missionType)
        {
            case MissionType.GoalScore:
                missionType = typeof(GoalScore);
                break;

            case MissionType.BlockClear:
                missionType = typeof(BlockClear);
                break;

            case MissionType.JellyClear:
                missionType = typeof(JellyClear);
                break;

            case MissionType.CakeMove:
                missionType = typeof(CakeMove);
                break;

            case MissionType.EggClear:
                missionType = typeof(EggClear);
                break;

            case MissionType.HyperClear:
                missionType = typeof(HyperClear);
                break;

            case MissionType.ThiefClear:
                missionType = typeof(ThiefClear);
                break;

            case MissionType.BossClear:
                missionType = typeof(BossClear);
                break;

            case MissionType.Collect:
                missionType = typeof(Collect);
                break;

            // Unknown values fall through to None, which leaves missionType null and hits the
            // error return below.
            default:
            case MissionType.None:

                break;
        }

        if (missionType == null)
        {
            Logger.LogError("Condition is wrong : " + _missionType);
            return null;
        }

        // The `as` cast yields null if the added type does not derive from Mission.
        _mission = this.gameObject.AddComponent(missionType) as Mission;

        if (_mission == null)
        {
            Logger.LogError("AddComponent is Failed  : " + missionType);
            return null;
        }

        return _mission;
    }

    public void SetMission(System.Collections.ICollection dict)
    {
        // Does nothing when no mission is attached.
        if (_mission)
        {
            _mission.Read(dict);
        }
    }

    /// <summary>
    /// GradePoint, Mission 데이터 읽기
    /// </summary>
    public void ReadMission(Dictionary<string, object> dict)
    {
        // GradePoint 읽어들이기
        var scores = (List<object>)dict["scores"];

        // dict["scores"] must be a List<object> whose items are boxed longs, because unboxing a
        // boxed int directly to long throws InvalidCastException. The condition string must name a
        // MissionType member.
        var condition = (string)dict["condition"];
        _missionType = (MissionType)EnumHelper.Parse(typeof(MissionType), condition);

        // The argument is read before AddMission's RemoveMission resets the field. Thresholds and
        // mission data are applied only when a mission component was actually created.
        if (AddMission(this.missionType))
        {
            SetGradePoint((int)((long)scores[0]), (int)((long)scores[1]), (int)((long)scores[2]));
            SetMission((System.Collections.ICollection)dict[condition]);
        }
    }

    public bool Achieve(int category, int count = 0)
    {
        // Returns false when no mission is attached.
        if (mission != null)
        {
            return mission.Achieve(category, count);
        }

        return false;
    }

    /// <summary>
    /// iTween calls this by name on completion of the flight started in Capture, so renaming it
    /// breaks the callback. The args keys are the ones Capture fills. The flying object is stopped,
    /// its scale is restored, and it goes back to the pool before the count display, the
    /// stage-clear check and a 1.2× pulse of the goal icon easing back over 0.1 s.
    /// </summary>
    void OnBaseHoldCaptured(Dictionary<string, object> args)
    {
        --capturingCount;

        // 스테이지 클리어 목표 수치를 향상시키고 UI 처리
        GameObject go = (GameObject)args["target"];
        iTween.Stop(go);
        go.transform.localScale = Vector3.one;
        StageObject.flyweights.Release(go);

        var missionType = (MissionType)args["missionType"];
        var category = (int)args["category"];
        var count = (int)args["count"];

        BaseHold baseHold = (BaseHold)args["baseHold"];

        // A HyperClear capture with count 0 still flies, but it does not change the displayed
        // count.
        if (missionType != MissionType.HyperClear || count > 0)
        {
            mission.UpdateCountForDisplay(category, count);
        }

        baseHold.CheckStageClear();

        Transform trans = GameUIControl.instance.background.GetTransform(missionType, (int)category);
        if (trans != null)
        {
            trans.localScale = ((Vector3)args["normalScale"]) * 1.2f;
            iTween.ScaleTo(trans.gameObject, (Vector3)args["normalScale"], 0.1f);
        }
    }

    public void Capture(BaseHold baseHold, int category, int count=0, int hyperCategory=0, int comboHyperCategory=0)
    {
        GameObject go = null;
        Vector3 from = Vector3.zero;      // 출발
        Vector3 to = Vector3.zero;      // 도착
        // Looked up for the incoming category; the HyperClear branch repeats the lookup for its
        // mapped category.
        var missionCount = mission.GetMissionInfo(category);

        var missionType = _missionType;
        var _category = 0;

        switch (_missionType)
        {
            // For these four mission types, UpdateCount is applied here right away. An object
            // flies only if the goal position is non-zero and something is still left to collect
            // (jellyCount for jellies, missionCount otherwise).
            case MissionType.JellyClear:
            {
                _category = 0;
                to = GameUIControl.instance.background.GetGoalPosition(MissionType.JellyClear);

                if (to != Vector3.zero)
                {
                    if (BaseHold.jellyCount > 0)
                    {
                        // Both endpoints share z = -200, so the flight stays in one depth plane.
                        to.z = -200;
                        from = baseHold.transform.position;
                        from.z = -200;

                        go = (GameObject)StageObject.flyweights.Acquire((int)Fly.Indexer.Jelly);

                        if (go != null)
                        {
                            var jelly = go.GetComponent<Jelly>();
                            if (jelly != null)
                            {
                                jelly.durability = 2;
                            }
                        }
                    }
                }

                mission.UpdateCount(_category, count);
            }
            break;

            case MissionType.BlockClear:
            {
                _category = category;
                to = GameUIControl.instance.background.GetGoalPosition(MissionType.BlockClear, category);

                if (to != Vector3.zero)
                {
                    if (missionCount > 0)
                    {
                        to.z = -200;
                        from = baseHold.transform.position;
                        from.z = -200;

                        var prefab = StageObject.flyweights.Acquire((int)Fly.Indexer.Jewel);
                        go = prefab.go;

                        if (go != null)
                        {
                            Jewel jewel = go.GetComponent<Jewel>();
                            if (jewel != null)
                            {
                                jewel.category = (Category)category;
                            }
                        }
                    }
                }

                mission.UpdateCount(_category, count);
            }
            break;

            case MissionType.CakeMove:
            {
                _category = category;
                to = GameUIControl.instance.background.GetGoalPosition(MissionType.CakeMove, category);

                if (to != Vector3.zero)
                {
                    if (missionCount > 0)
                    {
                        to.z = -200;
                        from = baseHold.transform.position;
                        from.z = -200;

                        var prefab = StageObject.flyweights.Acquire((int)Fly.Indexer.Jewel);
                        go = prefab.go;

                        if (go != null)
                        {
                            Jewel jewel = go.GetComponent<Jewel>();
                            if (jewel != null)
                            {
                                jewel.EquipCupCake((Equipment)category, false);
                            }
                        }
                    }
                }

                mission.UpdateCount(_category, count);
            }
            break;

            case MissionType.HyperClear:
            {
                // A non-zero comboHyperCategory overrides hyperCategory. The goal uses the mapped
                // _category, while the jewel shows the raw category.
                _category = (int)HyperClear.GetCategory((HyperCategory)hyperCategory);
                if (comboHyperCategory != 0)
                {
                    _category = (int)HyperClear.GetCategory((HyperCategory)comboHyperCategory);
                }
                to = GameUIControl.instance.background.GetGoalPosition(MissionType.HyperClear, _category);
                missionCount = mission.GetMissionInfo(_category);

                if (to != Vector3.zero)
                {
                    if (missionCount > 0)
                    {
                        to.z = -200;
                        from = baseHold.transform.position;
                        from.z = -200;

                        var prefab = StageObject.flyweights.Acquire((int)Fly.Indexer.Jewel);
                        go = prefab.go;

                        if (go != null)
                        {
                            Jewel jewel = go.GetComponent<Jewel>();
                            if (jewel != null)
                            {
                                jewel.category = (Category)category;
                                jewel.DisplayHyper((Category)category, (HyperCategory)hyperCategory);
                            }
                        }
                    }
                }

                if (count > 0)
                {
                    mission.UpdateCount(_category, count);
                }
            }
            break;
        }

        if (go)
        {
            go.transform.position = from;

            // The path bends through "earth", which is the start shifted 50 units along x toward
            // the target. Example: from (0,0,-200) to (100,300,-200) gives p1 (100,0,0),
            // normalised to (1,0,0), so earth is (50,0,-200). The distance is 50 + 304.1 = 354.1,
            // time = 0.2 × 354.1 / 120 ≈ 0.59, which is clamped to 0.6.
            var earth = from;

            var p1 = (to - from);
            p1.y = from.y;
            p1.Normalize();

            earth.x += p1.x * 50;

            var distance = Vector3.Distance(from, earth) + Vector3.Distance(earth, to);

            Vector3[] path = { from, earth, to };

            var time = 0.2f * (distance / 120.0f);
            // The result is 0, 0.1 or 0.2, so total flight times range from 0.6 to 1.2 s.
            var randomStepTime = Mathf.Clamp(0.1f * (_captureCountOneFrame % 3), 0.0f, 0.3f);

            time = Mathf.Clamp(time, 0.6f, 1.0f) + randomStepTime;

            var args = new Dictionary<string, object>();
            args["baseHold"] = baseHold;
            args["target"] = go;
            args["missionType"] = missionType;
            args["category"] = _category;
            args["count"] = count;

            var normalScale = GameUIControl.instance.background.GetNormalScale(missionType, _category);

            args["normalScale"] = new Vector3(normalScale, normalScale, normalScale);

            // Jellies grow from zero to full size over the whole flight. Other objects shrink to
            // 0.6 during the last 60% of the flight, after a delay of 40%.
            if (_missionType == MissionType.JellyClear)
            {
                go.transform.localScale = Vector3.zero;
                iTween.ScaleTo(go, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", time, "easetype", iTween.EaseType.easeOutElastic));
            }
            else
            {
                iTween.ScaleTo(go, iTween.Hash("scale", new Vector3(0.6f, 0.6f, 0.6f), "time", time * 0.6f, "easetype", iTween.EaseType.easeOutElastic, "delay", time * 0.4f));
            }
            
            iTween.MoveTo(go, iTween.Hash("path", path, "orienttopath", false, "time", time, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "OnBaseHoldCaptured", "oncompletetarget", this.gameObject, "oncompleteparams", args));

            // These counters rise only when a flight actually started; OnBaseHoldCaptured
            // decrements capturingCount when it lands.
            ++_captureCountOneFrame;
            ++capturingCount;
        }
        else
        {
            // With no flight, the display updates immediately. UpdateCount runs here only for the
            // mission types that the switch did not already count.
            if (_missionType != MissionType.HyperClear || count > 0)
            {
                if (_missionType != MissionType.JellyClear && _missionType != MissionType.BlockClear && _missionType != MissionType.CakeMove && _missionType != MissionType.HyperClear)
                {
                    mission.UpdateCount(category, count);
                }
                mission.UpdateCountForDisplay(category, count);
            }
        }
    }

    public float GetAchivedRatio(int category)
    {
        return mission.GetAchivedRatio(category);
    }

    public bool IsAchieved()
    {
        if (_mission)
        {
            bool achieved = _mission.IsAchieved(_stage.controls);
            if (achieved)
            {
                // Keeps the largest turn seen, so repeated checks never lower clearTurn.
                _clearTurn = Mathf.Max(_clearTurn, _stage.controls.turn);
            }

            return achieved;
        }
        return false;
    }

    static public Scoreboard instance { get; private set; }

    SecInt _score;
    SecInt _bonus; // 골든 타임에 획득한 보너스 점수
    SecInt _bonusRatio;

    SecInt _combo; // 스테이지 진행 중 일시적인 증가 수치

    void Awake()
    {
        // Creates the holders before any property reads them; the properties rely on SecInt
        // converting to and from int.
        instance = this;

        _score = new SecInt(0);
        _bonus = new SecInt(0);
        _combo = new SecInt(0);

        _bonusRatio = new SecInt(20);

        _gradePointOne = new SecInt(0);
        _gradePointTwo = new SecInt(0);
        _gradePointThree = new SecInt(0);

    }

    [SerializeField]
    Stage _stage;

    void Start()
    {
    
    }

    public void Reset()
    {
        // Goes through the setter, so the mission is told the score is now 0.
        score = 0;
    }

    public int score
    {
        get { return _score; }
        set
        {
            // Every assignment, including += in Record, notifies the mission of the new total.
            _score = value;

            if (mission)
            {
                mission.UpdateScore(this._score);
            }
        }
    }

    public void ShowBonusScore()
    {
        // Shows the golden-time bonus collected since the last call, then clears it whether or not
        // it was shown.
        if (_bonus > 0)
        {
            Logger.Log("_bonus = " + _bonus);
            GameUIControl.instance.SetBonusScore(_bonus);
        }

        _bonus = 0;
    }

    public byte grade
    {
        get
        {
            byte result = 0;

            // Checks from the highest threshold down. With thresholds 3000/6000/9000, a score of
            // 6500 gives 2 and 2999 gives 0.
            if (score >= gradePointThree) result = 3;
            else if (score >= gradePointTwo) result = 2;
            else if (score >= gradePointOne) result = 1;

            return result;
        }
    }

    public int combo
    {
        get { return _combo; }
        set { _combo = value; }
    }

    public void Match()
    {
        // Raised before Record reads it, so the first match in a chain already multiplies by 1.
        ++combo;
        
        _matchTime = Time.time;

        // The integer Random.Range excludes its upper bound, so index is 0 to 10 and picks one of
        // 11 consecutive sound tags.
        var index = Random.Range(0, 11);
        Speaker.instance.Play(SoundTags.Player_VoiceBefore_photographing + index);
    }

    int SeedPoint(Sequence seq)
    {
        int p = 0;

        int length = seq.Count;

        // Merged sequences earn 40 points per piece, and lengths 3, 4 and 5 earn 20, 30 and 40 per
        // piece; any other length scores 0. Example: a length-4 sequence gives 30 × 4 = 120.
        if (seq.merged)
        {
            p = 40;
        }
        else if (length == 3)
        {
            p = 20;
        }
        else if (length == 4)
        {
            p = 30;
        }
        else if (length == 5)
        {
            p = 40;
        }

        return p * seq.Count;
    }

    float _matchTime = 0;

    public void Record(Sequence seq)
    {
        int point = SeedPoint(seq);

        // With combo 2, that length-4 sequence gives 240; a combo of 0 gives 0.
        point *= (int)_combo; // 현재 콤보 수에 기반한 증가 배율치 계산
    
        Record(point);
    }

    public void Record(int point)
    {
        // The golden-time bonus is a percentage truncated toward zero. Example: 240 points at 50
        // gives a bonus of 120, so 360 is added to the score and 120 to the running bonus. The
        // local _bonus shadows the field, which is reached through this._bonus.
        if (LPCommon.instance.goldenTimeBonus > 0)
        {
            var _bonus = (int)(point * LPCommon.instance.goldenTimeBonus / 100.0f);
            point += _bonus;

            this._bonus += _bonus;
        }

        score += point;
    }

    public int GetMissionInfo(int category)
    {
        // Requires an attached mission, unlike Achieve, which checks for one first.
        return mission.GetMissionInfo(category);
    }

    public void UpdateUI()
    {
        mission.UpdateUI();
    }
}
