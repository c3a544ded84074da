/*
 * Previews and animates the currently touched jewel, _LastTouchJw. showTrail picks a preview
 * pattern from its hyper category and lights the holds that pattern covers. The nictation methods
 * blink a plain jewel's sprite through a self-rescheduling Invoke loop, and the cancel and stop
 * methods end that loop. SavePickedJewel records each pick and turns a tap on a neighbouring jewel
 * into a Swap event.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Stage : MonoBehaviour
{
    void showTrail()
    {
        // Any other hyper category, including Normal, shows no preview.
        switch (_LastTouchJw.hyperCategory)
        {
            case HyperCategory.FourAsc:
            case HyperCategory.FourDsc:
            case HyperCategory.FourVrt:
                showFourTrail();
                break;
            case HyperCategory.L:
                showTrailL();
                break;
            case HyperCategory.T:
                showTrailT();
                break;
            case HyperCategory.X:
                showTrailX();
                break;
        }
    }

    void showFourTrail()
    {
        // Collects the two lines through the center in the category's directions, then walks both
        // lists together, lighting every hold except the center itself.
        var dirs = Sequence.GetDirections(_LastTouchJw.hyperCategory);
        var center = _LastTouchJw.basehold;

        List<BaseHold> cs = new List<BaseHold>(),
            ds = new List<BaseHold>();

        cs.AddRange(center.CollectExceptBaram(dirs[0]));
        ds.AddRange(center.CollectExceptBaram(dirs[1]));

        int i, c_Count = cs.Count, d_Count = ds.Count;
        // The bounds checks let the shorter list run out. For example, lengths 3 and 5 give five
        // rounds, and the first list is idle for the last two.
        for (i = 0; i < d_Count || i < c_Count; ++i)
        {
            if (i < c_Count && cs[i] != center)
            {
                if (cs[i].jewel && cs[i].jewel.IsHyper)
                {                   
                    cs[i].ShowPreviewHintEffect();
                }
                else
                {
                    cs[i].ShowPreviewHintEffect();
                }
            }

            if (i < d_Count && ds[i] != center)
            {
                if (ds[i].jewel && ds[i].jewel.IsHyper)
                {                    
                    ds[i].ShowPreviewHintEffect();
                }
                else
                {
                    ds[i].ShowPreviewHintEffect();
                }
            }
        }
    }

    void showTrailL()
    {
        // L preview: the center's neighbours plus three holds two steps away, each reached by a
        // two-hop path. A hop that leaves the board gives null and is skipped, and only holds on
        // the map are added.
        var mb = new List<BaseHold>();
        var center = _LastTouchJw.basehold;
        var cs = center.CollectNeighbors();
        mb.AddRange(cs);
        var cd = center.GetDirection(LPDirection.SouthEast);
        var dir = cd ? cd.GetDirection(LPDirection.NorthEast) : null;
        if (dir && dir.isMap)
            mb.Add(dir);
        cd = center.GetDirection(LPDirection.South);
        dir = cd ? cd.GetDirection(LPDirection.SouthWest) : null;
        if (dir && dir.isMap)
            mb.Add(dir);
        cd = center.GetDirection(LPDirection.North);
        dir = cd ? cd.GetDirection(LPDirection.NorthWest) : null;
        if (dir && dir.isMap)
            mb.Add(dir);

        // Holds whose floor object is inactive get no preview.
        foreach (var bb in mb)
        {
            if (bb && bb._floor.isActiveAndEnabled)
                bb.ShowPreviewHintEffect();
        }
    }

    void showTrailT()
    {
        // T preview: the neighbours plus up to six second-ring holds, reached by way of the north,
        // south, south-east and south-west neighbours.
        var mb = new List<BaseHold>();
        var center = _LastTouchJw.basehold;
        var cs = center.CollectNeighbors();
        mb.AddRange(cs);
        var cd = center.GetDirection(LPDirection.North);
        var dir = cd ? cd.GetDirection(LPDirection.NorthEast) : null;
        if (dir && dir.isMap)
            mb.Add(dir);
        cd = center.GetDirection(LPDirection.North);
        dir = cd ? cd.GetDirection(LPDirection.NorthWest) : null;
        if (dir && dir.isMap)
            mb.Add(dir);
        cd = center.GetDirection(LPDirection.South);
        dir = cd ? cd.GetDirection(LPDirection.SouthEast) : null;
        if (dir && dir.isMap)
            mb.Add(dir);
        cd = center.GetDirection(LPDirection.South);
        dir = cd ? cd.GetDirection(LPDirection.SouthWest) : null;
        if (dir && dir.isMap)
            mb.Add(dir);
        cd = center.GetDirection(LPDirection.SouthEast);
        dir = cd ? cd.GetDirection(LPDirection.NorthEast) : null;
        if (dir && dir.isMap)
            mb.Add(dir);
        cd = center.GetDirection(LPDirection.SouthWest);
        dir = cd ? cd.GetDirection(LPDirection.NorthWest) : null;
        if (dir && dir.isMap)
            mb.Add(dir);

        foreach (var bb in mb)
        {
            if (bb && bb._floor.isActiveAndEnabled)
                bb.ShowPreviewHintEffect();
        }
    }

    void showTrailX()
    {
        // X preview: up to two steps in each of the six directions 0 to 5 from the touched hold. A
        // missing hold ends that ray. An off-map hold is skipped but still stepped through, so the
        // second step can land back on the map.
        var mb = new List<BaseHold>();
        BaseHold dir = null;
        for (int direction = 0; direction <= 5; direction++)
        {
            dir = _LastTouchJw.basehold;
            for (int i = 0; i < 2; i++)
            {
                dir = dir.GetDirection((LPDirection)direction);
                if (!dir)
                    break;
                if (dir.isMap)
                    mb.Add(dir);
            }
        }

        foreach (var bb in mb)
        {
            if (bb && bb._floor.isActiveAndEnabled)
                bb.ShowPreviewHintEffect();
        }
    }
    void cancelLastTouchState()
    {
		// Undoes the touch visuals but keeps the jewel reference. The click hint is removed. For a
		// plain jewel (Normal hyper, no equipment, category 0 to 6), the blink loop is cancelled
		// and the sprite goes back to frame 0.
		if (_LastTouchJw == null)
			return;

        if (_LastTouchJw.basehold != null)
        {
            _LastTouchJw.basehold.RemoveClickHintEffect();
        }

        bool isNormal = _LastTouchJw.hyperCategory == HyperCategory.Normal
            && _LastTouchJw.equipment == Equipment.None
            && (int)_LastTouchJw.category >= 0 && (int)_LastTouchJw.category <= 6;

        if (isNormal)
        {
            //nictation을 끄고,
            CancelInvoke("showNictation");

            _LastTouchJw.sprite.SetFrame((int)_LastTouchJw.category, 0);
        }
    }


    public void stopLastTouchState()
    {
		// Like cancelLastTouchState, but this also clears _LastTouchJw, so later showNictation
		// calls return at once.
		if (_LastTouchJw == null)
			return;

        cancelLastTouchState();

        _LastTouchJw = null;
    }
    
    void showNictation()
    {
        // Blink loop driven by Invoke by name, which lets CancelInvoke stop it. State 1 shows
        // frame 1 and returns after 0.3 s. State 2 shows frame 0 and returns after 2 s. Any other
        // _Nictationstate value ends the loop.
        if (_LastTouchJw == null)
			return;

		bool isNormal = _LastTouchJw.hyperCategory == HyperCategory.Normal
            && _LastTouchJw.equipment == Equipment.None
            && (int)_LastTouchJw.category >= 0 && (int)_LastTouchJw.category <= 6;

        if (!isNormal)
        {
            return;
        }

        if (_Nictationstate == 1)
        {
            _Nictationstate = 2;

            _LastTouchJw.sprite.SetFrame((int)_LastTouchJw.category, 1);

            Invoke("showNictation", 0.3f);
        }
        else if (_Nictationstate == 2)
        {
            _Nictationstate = 1;

            _LastTouchJw.sprite.SetFrame((int)_LastTouchJw.category, 0);

            Invoke("showNictation", 2f);
        }
    }

    void SavePickedJewel(Jewel lhs, Jewel rhs)
    {
        // For a single pick, a different jewel already touched that neighbours lhs becomes a Swap
        // passed to AddFirst. Input then resets to PickLhs and the touch state ends. Otherwise lhs
        // becomes the new last touch.
        if (rhs == null)
        {
            if (_LastTouchJw && _LastTouchJw != lhs)
            {
                if (_LastTouchJw.IsNeighbor(lhs))
                {
                    lhs.basehold.RemoveClickHintEffect();
                    var evt = new Swap(_LastTouchJw, lhs, false);
                    AddFirst(evt);

                    NewInput(new PickLhs());

                    lhs.OnFocusOut();
                    stopLastTouchState();
                }
                else
                {
                    setLasetTouch(lhs);
                }
            }
            else
            {
                setLasetTouch(lhs);
            }
        }
        // The pair is stored in every case, including after a swap was queued.
        _pickedJewels._lhs = lhs;
        _pickedJewels._rhs = rhs;
    }
}
