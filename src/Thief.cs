/*
 * Displays a thief that covers one board hold (small), a hold plus its ring of neighbors (middle),
 * or a hold plus a wider two-step area (large), each covered hold showing one sprite frame chosen
 * by its offset from the center. The center Thief keeps a bitmask of expected parts in _main. Each
 * piece's Complete call reports its part to the center's Completer, which clears that bit, and
 * once no bits remain the center runs _completeAll once. Neighbor pieces are pooled Thief objects
 * fetched from each neighbor hold and reparented onto its platform. SetThief must supply the hold
 * first, since every Equip method returns early without one.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Thief : MonoBehaviour
{
    /// <summary>
    /// Holds that received a piece from this center; RemoveAll calls RemoveThief on each with the
    /// current category.
    /// </summary>
    public List<BaseHold> _list = new List<BaseHold>();   
    public PackedSprite _sprite; 
    public BaseHold _basehold;
    /// <summary>
    /// Per-piece callback that reports _part once; on every piece, the center included, it is the
    /// center's Completer.
    /// </summary>
    public Action<PartCategory> _complete;
    /// <summary>
    /// Set only on the center, after equipping, and run once when every expected part has reported.
    /// </summary>
    public Action _completeAll;
    public ThiefCategory _category = ThiefCategory.None;   
    /// <summary>
    /// Bitmask of parts still awaited on the center; SetInfo resets it to NONE, so non-center
    /// pieces keep NONE.
    /// </summary>
    public PartCategory _main;
    public PartCategory _part;
    public int _anim = -1;
    /// <summary>
    /// Each lettered part is one bit, so a set of parts fits in one mask: MIDDLE is A through G
    /// (2^7 - 1 = 127) and LARGE is A through S (2^19 - 1 = 524287).
    /// </summary>
    public enum PartCategory
    {
        NONE = 0, 
        A = 1,
        B = 2,
        C = 4,
        D = 8,
        E = 16,
        F = 32,
        G = 64,
        MIDDLE = 127,
        H = 128,
        I = 256,
        J = 512,
        K = 1024,
        L = 2048,
        M = 4096,
        N = 8192,
        O = 16384,
        P = 32768,
        Q = 65536,
        R = 131072,
        S = 262144,
        LARGE = 524287
        
    }
    
    /// <summary>
    /// Drops references and the list without calling RemoveThief on the recorded holds.
    /// </summary>
    void OnDestroy()
    {
        if (_list != null)
        {
            _list.Clear();
            _list = null;
        }
        
        _sprite = null;
        _basehold = null;
        _complete = null;
        _completeAll = null;
    }

    /// <summary>
    /// Records the hold before equipping because each Equip method returns early without it, and
    /// clears the previous pieces while _category still holds the old value, so RemoveThief
    /// receives the category they were placed with.
    /// </summary>
    public void SetThief(BaseHold basehold, ThiefCategory category, int anim, Action completer)
    {
        _basehold = basehold;
        RemoveAll();
        _category = category;
               
        // ThiefA builds the large shape, ThiefB the middle one and ThiefC a single piece; any
        // other category equips nothing.
        switch (_category)
        {
            case ThiefCategory.ThiefA:
            {  
                EquipLarge(anim);
                break;
            }
            case ThiefCategory.ThiefB:
            {   
                EquipMiddle(anim);
                break;
            }
            case ThiefCategory.ThiefC:
            {
                EquipSmall(anim);
                break;
            }
        }

        // Assigned last because the center's own SetInfo call inside each Equip method sets
        // _completeAll to null.
        _completeAll = completer;
    }

    /// <summary>
    /// Covers the center and the holds returned by CollectNeighborsForThief, giving each hold a
    /// piece whose frame comes from its offset to the center.
    /// </summary>
    public void EquipLarge(int anim)
    {
        if (_basehold == null)
        {
            Logger.LogError("BaseHold is null!!!");
            return;
        }

        RemoveAll();
        // SetInfo runs before _main is set because it resets _main to NONE; the center shows part
        // A and reports to its own Completer.
        SetInfo(PartCategory.A, anim, Completer);
        _main = PartCategory.LARGE;

        var neighbors = _basehold.CollectNeighborsForThief();
        foreach (var neighbor in neighbors)
        {
            if (neighbor != null)
            {
                if (neighbor != _basehold)
                {
                    // The ThiefA piece is taken from the neighbor's pooled objects, reparented to
                    // the neighbor's platform with reset rotation and scale, and placed at a local
                    // z of -1.
                    var thief = neighbor.GetObject<Thief>(Fly.Indexer.ThiefA);
                    thief._basehold = neighbor;
		            thief.transform.parent = neighbor._platform;
		            thief.transform.localEulerAngles = Vector3.zero;
		            thief.transform.localScale = Vector3.one;
		            thief.transform.localPosition = new Vector3(0, 0, -1);

                    int dx = neighbor.posX - _basehold.posX;
                    int dy = neighbor.posY - _basehold.posY;

                    // The offset from the center selects the part through one of two tables chosen
                    // by the center's isOdd flag; for example (dx, dy) = (1, -1) gives D when
                    // isOdd is set and M otherwise.
                    if (_basehold.isOdd)
                    {
                        if (dx == 0 && dy == 1)
                            thief.SetInfo(PartCategory.B, anim, Completer);
                        else if (dx == 1 && dy == 0)
                            thief.SetInfo(PartCategory.C, anim, Completer);
                        else if (dx == 1 && dy == -1)
                            thief.SetInfo(PartCategory.D, anim, Completer);
                        else if (dx == 0 && dy == -1)
                            thief.SetInfo(PartCategory.E, anim, Completer);
                        else if (dx == -1 && dy == -1)
                            thief.SetInfo(PartCategory.F, anim, Completer);
                        else if (dx == -1 && dy == 0)
                            thief.SetInfo(PartCategory.G, anim, Completer);
                        else if (dx == 0 && dy == 2)
                            thief.SetInfo(PartCategory.H, anim, Completer);
                        else if (dx == 1 && dy == 1)
                            thief.SetInfo(PartCategory.I, anim, Completer);
                        else if (dx == 2 && dy == 1)
                            thief.SetInfo(PartCategory.J, anim, Completer);
                        else if (dx == 2 && dy == 0)
                            thief.SetInfo(PartCategory.K, anim, Completer);
                        else if (dx == 2 && dy == -1)
                            thief.SetInfo(PartCategory.L, anim, Completer);
                        else if (dx == 1 && dy == -2)
                            thief.SetInfo(PartCategory.M, anim, Completer);
                        else if (dx == 0 && dy == -2)
                            thief.SetInfo(PartCategory.N, anim, Completer);
                        else if (dx == -1 && dy == -2)
                            thief.SetInfo(PartCategory.O, anim, Completer);
                        else if (dx == -2 && dy == -1)
                            thief.SetInfo(PartCategory.P, anim, Completer);
                        else if (dx == -2 && dy == 0)
                            thief.SetInfo(PartCategory.Q, anim, Completer);
                        else if (dx == -2 && dy == 1)
                            thief.SetInfo(PartCategory.R, anim, Completer);
                        else if (dx == -1 && dy == 1)
                            thief.SetInfo(PartCategory.S, anim, Completer);
                    }
                    else
                    {
                        // Without isOdd, (0, 0) also maps to A. An offset outside both tables
                        // skips SetInfo, leaving the piece's earlier part, frame and callback in
                        // place.
                        if (dx == 0 && dy == 0)
                            thief.SetInfo(PartCategory.A, anim, Completer);
                        else if (dx == 0 && dy == 1)
                            thief.SetInfo(PartCategory.B, anim, Completer);
                        else if (dx == 1 && dy == 1)
                            thief.SetInfo(PartCategory.C, anim, Completer);
                        else if (dx == 1 && dy == 0)
                            thief.SetInfo(PartCategory.D, anim, Completer);
                        else if (dx == 0 && dy == -1)
                            thief.SetInfo(PartCategory.E, anim, Completer);
                        else if (dx == -1 && dy == 0)
                            thief.SetInfo(PartCategory.F, anim, Completer);
                        else if (dx == -1 && dy == 1)
                            thief.SetInfo(PartCategory.G, anim, Completer);
                        else if (dx == 0 && dy == 2)
                            thief.SetInfo(PartCategory.H, anim, Completer);
                        else if (dx == 1 && dy == 2)
                            thief.SetInfo(PartCategory.I, anim, Completer);
                        else if (dx == 2 && dy == 1)
                            thief.SetInfo(PartCategory.J, anim, Completer);
                        else if (dx == 2 && dy == 0)
                            thief.SetInfo(PartCategory.K, anim, Completer);
                        else if (dx == 2 && dy == -1)
                            thief.SetInfo(PartCategory.L, anim, Completer);
                        else if (dx == 1 && dy == -1)
                            thief.SetInfo(PartCategory.M, anim, Completer);
                        else if (dx == 0 && dy == -2)
                            thief.SetInfo(PartCategory.N, anim, Completer);
                        else if (dx == -1 && dy == -1)
                            thief.SetInfo(PartCategory.O, anim, Completer);
                        else if (dx == -2 && dy == -1)
                            thief.SetInfo(PartCategory.P, anim, Completer);
                        else if (dx == -2 && dy == 0)
                            thief.SetInfo(PartCategory.Q, anim, Completer);
                        else if (dx == -2 && dy == 1)
                            thief.SetInfo(PartCategory.R, anim, Completer);
                        else if (dx == -1 && dy == 2)
                            thief.SetInfo(PartCategory.S, anim, Completer);
                    }
                }

                // Added even when the neighbor is the center itself, unlike in EquipMiddle, so
                // RemoveAll will also call RemoveThief on the center hold if the collection
                // includes it.
                _list.Add(neighbor);
            }  
        }
    }
    
    /// <summary>
    /// Same procedure as EquipLarge, but over the immediate ring from CollectNeighbors, with ThiefB
    /// pieces and only parts A through G.
    /// </summary>
    public void EquipMiddle(int anim)
    {
        if (_basehold == null)
        {
            Logger.LogError("BaseHold is null!!!");
            return;
        }

        RemoveAll();
        SetInfo(PartCategory.A, anim, Completer);
        _main = PartCategory.MIDDLE;

        var neighbors = _basehold.CollectNeighbors();
        foreach (var neighbor in neighbors)
        {
            if (neighbor != null && neighbor != _basehold)
            {
                var thief = neighbor.GetObject<Thief>(Fly.Indexer.ThiefB);
                thief._basehold = neighbor;
		        thief.transform.parent = neighbor._platform;
		        thief.transform.localEulerAngles = Vector3.zero;
		        thief.transform.localScale = Vector3.one;
		        thief.transform.localPosition = new Vector3(0, 0, -1);

                int dx = neighbor.posX - _basehold.posX;
                int dy = neighbor.posY - _basehold.posY;

                // Both tables repeat the first-ring entries of EquipLarge, so a neighbor gets the
                // same letter in both shapes.
                if (_basehold.isOdd)
                {
                    if (dx == 0 && dy == 1)
                        thief.SetInfo(PartCategory.B, anim, Completer);
                    else if (dx == 1 && dy == 0)
                        thief.SetInfo(PartCategory.C, anim, Completer);
                    else if (dx == 1 && dy == -1)
                        thief.SetInfo(PartCategory.D, anim, Completer);
                    else if (dx == 0 && dy == -1)
                        thief.SetInfo(PartCategory.E, anim, Completer);
                    else if (dx == -1 && dy == -1)
                        thief.SetInfo(PartCategory.F, anim, Completer);
                    else if (dx == -1 && dy == 0)
                        thief.SetInfo(PartCategory.G, anim, Completer);
                }
                else
                {
                    if (dx == 0 && dy == 0)
                        thief.SetInfo(PartCategory.A, anim, Completer);
                    else if (dx == 0 && dy == 1)
                        thief.SetInfo(PartCategory.B, anim, Completer);
                    else if (dx == 1 && dy == 1)
                        thief.SetInfo(PartCategory.C, anim, Completer);
                    else if (dx == 1 && dy == 0)
                        thief.SetInfo(PartCategory.D, anim, Completer);
                    else if (dx == 0 && dy == -1)
                        thief.SetInfo(PartCategory.E, anim, Completer);
                    else if (dx == -1 && dy == 0)
                        thief.SetInfo(PartCategory.F, anim, Completer);
                    else if (dx == -1 && dy == 1)
                        thief.SetInfo(PartCategory.G, anim, Completer);
                }

                _list.Add(neighbor);
            }
        }
    }

    /// <summary>
    /// A single piece: _main becomes A alone, so the center's own Complete call is enough to run
    /// _completeAll.
    /// </summary>
    public void EquipSmall(int anim)
    {
        if (_basehold == null)
        {
            Logger.LogError("BaseHold is null!!!");
            return;
        }

        RemoveAll();
        SetInfo(PartCategory.A, anim, Completer);
        _main = PartCategory.A;
    }

    /// <summary>
    /// Tells every recorded hold to drop its piece of the current category and empties the list;
    /// the center's own sprite is left as is.
    /// </summary>
    public void RemoveAll()
    {
        if (_list != null)
        {
            foreach (var holder in _list)
            {
                if (holder != null)
                    holder.RemoveThief(_category);
            }

            _list.Clear();
        }
    }

    /// <summary>
    /// Returns the sprite frame for a single-bit part, which equals the bit's position: D = 8 = 2^3
    /// gives frame 3. NONE, MIDDLE, LARGE and any combined mask fall through to frame 0.
    /// </summary>
    private int GetFrame(PartCategory part)
    {
        int res = 0;
        switch (part)
        {
            case PartCategory.A:
                res = 0;
                break;
            case PartCategory.B:
                res = 1;
                break;
            case PartCategory.C:
                res = 2;
                break;
            case PartCategory.D:
                res = 3;
                break;
            case PartCategory.E:
                res = 4;
                break;
            case PartCategory.F:
                res = 5;
                break;
            case PartCategory.G:
                res = 6;
                break;
            case PartCategory.H:
                res = 7;
                break;
            case PartCategory.I:
                res = 8;
                break;
            case PartCategory.J:
                res = 9;
                break;
            case PartCategory.K:
                res = 10;
                break;
            case PartCategory.L:
                res = 11;
                break;
            case PartCategory.M:
                res = 12;
                break;
            case PartCategory.N:
                res = 13;
                break;
            case PartCategory.O:
                res = 14;
                break;
            case PartCategory.P:
                res = 15;
                break;
            case PartCategory.Q:
                res = 16;
                break;
            case PartCategory.R:
                res = 17;
                break;
            case PartCategory.S:
                res = 18;
                break;
        }

        return res;
    }

    /// <summary>
    /// Configures this object as one piece: it clears recorded holds without calling RemoveThief,
    /// shows the frame for the part, and stores the completion callback while dropping any previous
    /// _completeAll.
    /// </summary>
    private void SetInfo(PartCategory part, int anim, Action<PartCategory> completer)
    {
        if (_list != null && _list.Count > 0)
        {
            _list.Clear();
        }

        _anim = anim;
        _main = PartCategory.NONE;
        _part = part;
        _sprite.SetFrame(_anim, GetFrame(_part));
        _complete = completer;
        _completeAll = null;
    }

    /// <summary>
    /// Runs on the center. A report for a part no longer in the mask is ignored, so duplicates
    /// count once. For MIDDLE, 127 minus C (4) leaves 123, and after all seven letters have
    /// reported the mask reaches 0 and CompleteAll fires.
    /// </summary>
    private void Completer(PartCategory part)
    {
        if ((_main & part) == part)
        {
            _main -= part;
            if (_main == PartCategory.NONE)
            {
                CompleteAll();
            }
        }
    }

    /// <summary>
    /// Reports this piece's part at most once per setup, because the callback is cleared after use.
    /// </summary>
    public void Complete()
    {
        if (_complete != null)
        {
            _complete(_part);
            _complete = null;
        }
    }

    private void CompleteAll()
    {
        // Reads the center hold's name, so _basehold must still be set here.
        Logger.Log("CompleteAll name = " + _basehold.name);

        if (_completeAll != null)
        {
            _completeAll();
            _completeAll = null;
        }
    }
}
