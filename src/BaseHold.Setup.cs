/*
 * Manages one board cell and what is attached to it. It resets and unloads the cell, decides
 * whether the cell counts as edited, and draws magic-glove and boundary markers from pooled
 * objects kept in `_stage` lists. It also moves wall bits between neighbours and syncs wall
 * objects with those bits. `UpdateBaseHoldInfo` is the main per-cell pass: it rebuilds entrance,
 * exit and generator decorations, picks `_clippingState`, fills `_baseHoldClippingRect3D` and sets
 * chain-link masks. `UpdateClippingInfo` then applies that state and rect to the jewel, so it
 * should run after `UpdateBaseHoldInfo`.
 */
using UnityEngine;
using static Fly;


public partial class BaseHold : StageObject {


    //--------------------------------------------
    // Basic
    //--------------------------------------------

    public void CheckWhetherEditedOrNot() {
        if (_baseState != BaseHoldState.None || _fixtureCategory != FixtureCategory.None) {
            isFixed = true;
            return;
        }
        if (ContainObject(Indexer.Conveyor)) {
            isFixed = true;
            return;
        }
        if (ContainObject(Indexer.Jelly)) {
            isFixed = true;
            return;
        }
        if (ContainObject(Indexer.ThiefWall)) {
            isFixed = true;
            return;
        }
        if ((jewel != null) && ((jewel.category != Category.None) || (jewel.equipment != Equipment.None))) {
            isFixed = true;
            return;
        }
        isFixed = false;
    }

    /// <summary>
    /// Detaches and removes every attached object, but leaves fixture, clipping, highlight and
    /// trigger fields as they were. Use `Unload` when those fields must also go back to their
    /// defaults.
    /// </summary>
    public void ClearUnLoad() {
        UnloadJewel();
        DestroyConveyor();
        DestroyEquipEffect();
        RemoveAllThief();
        RemoveAllPeripherals();
        RemoveAllObject();
    }

    /// <summary>
    /// Runs the same removals as `ClearUnLoad`, then resets the cell's state fields and base state.
    /// After this call, the next `UpdateBaseHoldInfo` starts from `ClippingState.None`.
    /// </summary>
    public void Unload() {
        UnloadJewel();
        DestroyConveyor();
        DestroyEquipEffect();
        RemoveAllThief();
        RemoveAllPeripherals();
        RemoveAllObject();
        _fixtureCategory = FixtureCategory.None;
        _clippingState = ClippingState.None;
        highlighted = false;
        _burstPartyTime = false;
        _isFixed = false;
        _savedTrigger = Category.None;
		InitBaseHoldState();
    }

    //--------------------------------------------
    // Function
    //--------------------------------------------
    public void SetCombiEffectEnable() {
        if (!HasJewel()) {
            return;
        }
        jewel.hyperXCombiEffEnable = !IsPared;
    }



    /// <summary>
    /// Applies the `_clippingState` chosen by `UpdateBaseHoldInfo` to the jewel. Hiding hides it
    /// and turns clipping off. Clipping shows it and clips it to the cell rect only while it is
    /// moving, so a jewel at rest is drawn whole. None and any other value show it without
    /// clipping.
    /// </summary>
    public void UpdateClippingInfo() {
        if (_jewel != null) {
            switch (_clippingState) {
            case ClippingState.Hiding:
                _jewel.Hide(true);
                _jewel.Unclip();
                break;

            case ClippingState.Clipping:
                _jewel.Hide(false);
                if (jewel.isMoving) {
                    _jewel.Clip(_baseHoldClippingRect3D);
                } else {
                    _jewel.Unclip();
                }
                break;
    
            case ClippingState.None:
                _jewel.Hide(false);
                _jewel.Unclip();
                break;
    
            default:
                _jewel.Hide(false);
                _jewel.Unclip();
                break;
            }
        }
    }


    /// <summary>
    /// Highlights this movable cell and each movable neighbour with no wall between, placing one
    /// pooled marker per highlighted cell. Each marker is appended to `_stage.magicgloveArround` so
    /// the stage keeps a reference to it. An immovable cell returns before anything is highlighted
    /// or acquired.
    /// </summary>
    public void MakeMagicGloveSelect() {
        if (!isMovable) {
            return;
        }
        highlighted = true;
        GameObject magicGloveBody = (GameObject)flyweights.Acquire(57);
        // The centre marker sits at this cell's position with z offset by -145, and it copies the
        // stage's scale so it matches a scaled board.
        magicGloveBody.transform.position = transform.position + new Vector3(0f, 0f, -145f);
        magicGloveBody.transform.localScale = _stage.transform.localScale;
        _stage.magicgloveArround.Add(magicGloveBody);

        // Reads all six neighbours. A missing neighbour is null-like and fails the `nth &&` style
        // tests below.
        BaseHold nth = GetDirection(LPDirection.North);
        BaseHold sth = GetDirection(LPDirection.South);
        BaseHold neth = GetDirection(LPDirection.NorthEast);
        BaseHold nwth = GetDirection(LPDirection.NorthWest);
        BaseHold seth = GetDirection(LPDirection.SouthEast);
        BaseHold swth = GetDirection(LPDirection.SouthWest);
        
        // Each neighbour block is the same apart from its rotation: N -60, S 120, NE -120, NW 0,
        // SE 180, SW 60. Opposite sides differ by 180 degrees, so each marker turns toward its own
        // side. The neighbour's z is replaced with -140, and the marker's animation plays only if
        // it has an Animation component.
        if (nth && nth.isMovable && !hasWall(nth)) {
            nth.highlighted = true;
            GameObject magicGloveArround1 = (GameObject)flyweights.Acquire(56);
            magicGloveArround1.transform.localEulerAngles = new Vector3(0f, 0f, -60f);
            Vector3 pos1 = nth.transform.position;
            pos1.z = -140f;
            magicGloveArround1.transform.position = pos1;
            magicGloveArround1.transform.localScale = _stage.transform.localScale;
            _stage.magicgloveArround.Add(magicGloveArround1);
            if (magicGloveArround1.GetComponent<Animation>()) {
                magicGloveArround1.GetComponent<Animation>().Play();
            }
        }
        
        if (sth && sth.isMovable && !hasWall(sth)) {
            sth.highlighted = true;
            GameObject magicGloveArround2 = (GameObject)flyweights.Acquire(56);
            magicGloveArround2.transform.localEulerAngles = new Vector3(0f, 0f, 120f);
            Vector3 pos2 = sth.transform.position;
            pos2.z = -140f;
            magicGloveArround2.transform.position = pos2;
            magicGloveArround2.transform.localScale = _stage.transform.localScale;
            _stage.magicgloveArround.Add(magicGloveArround2);
            if (magicGloveArround2.GetComponent<Animation>()) {
                magicGloveArround2.GetComponent<Animation>().Play();
            }
        }
        if (neth && neth.isMovable && !hasWall(neth)) {
            neth.highlighted = true;
            GameObject magicGloveArround3 = (GameObject)flyweights.Acquire(56);
            magicGloveArround3.transform.localEulerAngles = new Vector3(0f, 0f, -120f);
            Vector3 pos3 = neth.transform.position;
            pos3.z = -140f;
            magicGloveArround3.transform.position = pos3;
            magicGloveArround3.transform.localScale = _stage.transform.localScale;
            _stage.magicgloveArround.Add(magicGloveArround3);
            if (magicGloveArround3.GetComponent<Animation>()) {
                magicGloveArround3.GetComponent<Animation>().Play();
            }
        }
        if (nwth && nwth.isMovable && !hasWall(nwth)) {
            nwth.highlighted = true;
            GameObject magicGloveArround4 = (GameObject)flyweights.Acquire(56);
            magicGloveArround4.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            Vector3 pos4 = nwth.transform.position;
            pos4.z = -140f;
            magicGloveArround4.transform.position = pos4;
            magicGloveArround4.transform.localScale = _stage.transform.localScale;
            _stage.magicgloveArround.Add(magicGloveArround4);
            if (magicGloveArround4.GetComponent<Animation>()) {
                magicGloveArround4.GetComponent<Animation>().Play();
            }
        }
        if (seth && seth.isMovable && !hasWall(seth)) {
            seth.highlighted = true;
            GameObject magicGloveArround5 = (GameObject)flyweights.Acquire(56);
            magicGloveArround5.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
            Vector3 pos5 = seth.transform.position;
            pos5.z = -140f;
            magicGloveArround5.transform.position = pos5;
            magicGloveArround5.transform.localScale = _stage.transform.localScale;
            _stage.magicgloveArround.Add(magicGloveArround5);
            if (magicGloveArround5.GetComponent<Animation>()) {
                magicGloveArround5.GetComponent<Animation>().Play();
            }
        }
        if (swth && swth.isMovable && !hasWall(swth)) {
            swth.highlighted = true;
            GameObject magicGloveArround6 = (GameObject)flyweights.Acquire(56);
            magicGloveArround6.transform.localEulerAngles = new Vector3(0f, 0f, 60f);
            Vector3 pos6 = swth.transform.position;
            pos6.z = -140f;
            magicGloveArround6.transform.position = pos6;
            magicGloveArround6.transform.localScale = _stage.transform.localScale;
            _stage.magicgloveArround.Add(magicGloveArround6);
            if (magicGloveArround6.GetComponent<Animation>()) {
                magicGloveArround6.GetComponent<Animation>().Play();
            }
        }
    }


    //--------------------------------------------
    // Wall
    //--------------------------------------------
    public void MakeBoundary() {
        if (!isBreakable) {
            return;
        }

        BaseHold nth = GetDirection(LPDirection.North);
        BaseHold sth = GetDirection(LPDirection.South);
        BaseHold neth = GetDirection(LPDirection.NorthEast);
        BaseHold nwth = GetDirection(LPDirection.NorthWest);
        BaseHold seth = GetDirection(LPDirection.SouthEast);
        BaseHold swth = GetDirection(LPDirection.SouthWest);

        // The `nth &&` part is redundant after `!nth`: the test is true when the neighbour is
        // absent or not breakable. For example, a breakable cell at the top edge with no north
        // neighbour gets a north piece.
        if ((!nth) || (nth && !nth.isBreakable)) {
            // North and south share pool slot 53 and differ only by 0 versus 180 degrees of
            // rotation. NW/SE share slot 50 and NE/SW share slot 52 and keep the pooled rotation.
            GameObject bdN = (GameObject)flyweights.Acquire(53);
            bdN.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            bdN.transform.position = transform.position + new Vector3(0f, 32f, -145f);
            _stage.boundary.Add(bdN);
        }
        if ((!nwth) || (nwth && !nwth.isBreakable)) {
            GameObject bdWN = (GameObject)flyweights.Acquire(50);
            bdWN.transform.position = transform.position + new Vector3(-38f, 32f, -145f);
            _stage.boundary.Add(bdWN);
        }
        if ((!neth) || (neth && !neth.isBreakable)) {
            GameObject bdEN = (GameObject)flyweights.Acquire(52);
            bdEN.transform.position = transform.position + new Vector3(42f, 28f, -145f);
            _stage.boundary.Add(bdEN);
        }
        if ((!seth) || (seth && !seth.isBreakable)) {
            GameObject bdES = (GameObject)flyweights.Acquire(50);
            bdES.transform.position = transform.position + new Vector3(42f, -26f, -145f);
            _stage.boundary.Add(bdES);
        }
        if ((!swth) || (swth && !swth.isBreakable)) {
            GameObject bdWS = (GameObject)flyweights.Acquire(52);
            bdWS.transform.position = transform.position + new Vector3(-39f, -31f, -145f);
            _stage.boundary.Add(bdWS);
        }
        if ((!sth) || (sth && !sth.isBreakable)) {
            GameObject bdS = (GameObject)flyweights.Acquire(53);
            bdS.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
            bdS.transform.position = transform.position + new Vector3(0f, -32f, -145f);
            _stage.boundary.Add(bdS);
        }
    }

    /// <summary>
    /// Moves a shared wall bit from the neighbour in `dir` onto this cell. `rd` is this cell's side
    /// facing `dir`, and `ru` is the neighbour's opposite side. For example, with North, if the
    /// north neighbour has S set, S is cleared there and N is set here. An unknown direction
    /// behaves like North.
    /// </summary>
    public void MurgeWalls(LPDirection dir) {
        BaseHold direction = GetDirection(dir);
        BaseHoldWall rd;
        BaseHoldWall ru;
        switch (dir) {
        case LPDirection.North:
            rd = BaseHoldWall.N;
            ru = BaseHoldWall.S;
            break;
        case LPDirection.NorthEast:
            rd = BaseHoldWall.EN;
            ru = BaseHoldWall.WS;
            break;
        case LPDirection.NorthWest:
            rd = BaseHoldWall.WN;
            ru = BaseHoldWall.ES;
            break;
        case LPDirection.South:
            rd = BaseHoldWall.S;
            ru = BaseHoldWall.N;
            break;
        case LPDirection.SouthEast:
            rd = BaseHoldWall.ES;
            ru = BaseHoldWall.WN;
            break;
        case LPDirection.SouthWest:
            rd = BaseHoldWall.WS;
            ru = BaseHoldWall.EN;
            break;
        default:
            rd = BaseHoldWall.N;
            ru = BaseHoldWall.S;
            break;
        }

        // The bit is checked as present before subtracting, so `-=` only clears that one flag and
        // cannot borrow from other bits. Nothing happens without a neighbour or without its
        // matching bit.
        if ((direction != null) && ((direction._wall & ru) == ru)) {
            direction._wall -= ru;
            _wall |= rd;
        }
    }

    /// <summary>
    /// Makes this cell's wall objects match the six bits in `_wall`. A set bit fetches the wall
    /// object, parents it to `_platform` and resets its local position and scale, and a clear bit
    /// removes it. Run it after `MurgeWalls`, or the objects keep showing the old bits.
    /// </summary>
    public void UpdateWall() {
        if ((_wall & BaseHoldWall.S) == BaseHoldWall.S) {
            GameObject sth = GetObject(Indexer.Wall_S);
            sth.transform.parent = _platform;
            sth.transform.localPosition = Vector3.zero;
            sth.transform.localScale = Vector3.one;
        } else {
            RemoveObject(Indexer.Wall_S);
        }

        if ((_wall & BaseHoldWall.N) == BaseHoldWall.N) {
            GameObject nth = GetObject(Indexer.Wall_N);
            nth.transform.parent = _platform;
            nth.transform.localPosition = Vector3.zero;
            nth.transform.localScale = Vector3.one;
        } else {
            RemoveObject(Indexer.Wall_N);
        }

        if ((_wall & BaseHoldWall.ES) == BaseHoldWall.ES) {
            GameObject seth = GetObject(Indexer.Wall_ES);
            seth.transform.parent = _platform;
            seth.transform.localPosition = Vector3.zero;
            seth.transform.localScale = Vector3.one;
        } else {
            RemoveObject(Indexer.Wall_ES);
        }

        if ((_wall & BaseHoldWall.EN) == BaseHoldWall.EN) {
            GameObject neth = GetObject(Indexer.Wall_EN);
            neth.transform.parent = _platform;
            neth.transform.localPosition = Vector3.zero;
            neth.transform.localScale = Vector3.one;
        } else {
            RemoveObject(Indexer.Wall_EN);
        }

        if ((_wall & BaseHoldWall.WS) == BaseHoldWall.WS) {
            GameObject swth = GetObject(Indexer.Wall_WS);
            swth.transform.parent = _platform;
            swth.transform.localPosition = Vector3.zero;
            swth.transform.localScale = Vector3.one;
        } else {
            RemoveObject(Indexer.Wall_WS);
        }

        if ((_wall & BaseHoldWall.WN) == BaseHoldWall.WN) {
            GameObject nwth = GetObject(Indexer.Wall_WN);
            nwth.transform.parent = _platform;
            nwth.transform.localPosition = Vector3.zero;
            nwth.transform.localScale = Vector3.one;
        } else {
            RemoveObject(Indexer.Wall_WN);
        }
    }


    //--------------------------------------------
    // UPDATE
    //--------------------------------------------
    public void UpdateBaseHoldInfo() {
        // The size is copied before the transform is changed, and `localToWorldMatrix` may be
        // replaced below by a matrix taken at a temporarily shifted position.
        Vector2 baseHoldSize = _baseHoldSize;
        Matrix4x4 localToWorldMatrix = transform.localToWorldMatrix;
        
        // Destroy
        DestroyEntranceHole();
        // Decorations are removed first so that a change of base state never leaves an old hole,
        // arrow or generator behind. The matching `Equip*` calls below add back only what the
        // current state needs.
        DestroyExitHole();
        DestroyCakeArrow();
        DestroyGenerator();

		// Equip 
        UpdateWall();
		
        // A conveyor cell picks its clipping and hides its floor here. Every other cell goes
        // through the base-state switch in the else branch instead.
        if (ContainObject (Indexer.Conveyor)) {
            Conveyor conveyor = GetObject<Conveyor>(Indexer.Conveyor);
            conveyor.UpdateConveyor();

            // Move
            Vector3 offsetPos = Vector3.zero;
            // An end of a conveyor line, where `prev` or `next` is None, moves the clip area 15
            // units toward its one linked side. For example, prev None and next NorthEast gives
            // (15,15,0). A middle piece, or an end whose direction is not listed, keeps a zero
            // offset.
            if (conveyor.prev == LPDirection.None) {
                switch (conveyor.next) {
                    case LPDirection.North:
                        offsetPos = new Vector3(0, 15, 0);
                        break;
                    case LPDirection.NorthEast:
                        offsetPos = new Vector3(15, 15, 0);
                        break;
                    case LPDirection.NorthWest:
                        offsetPos = new Vector3(-15, 15, 0);
                        break;
                    case LPDirection.South:
                        offsetPos = new Vector3(0, -15, 0);
                        break;
                    case LPDirection.SouthEast:
                        offsetPos = new Vector3(15, -15, 0);
                        break;
                    case LPDirection.SouthWest:
                        offsetPos = new Vector3(-15, -15, 0);
                        break;
                }
            } else if (conveyor.next == LPDirection.None) {
                switch (conveyor.prev) {
                    case LPDirection.North:
                        offsetPos = new Vector3(0, 15, 0);
                        break;
                    case LPDirection.NorthEast:
                        offsetPos = new Vector3(15, 15, 0);
                        break;
                    case LPDirection.NorthWest:
                        offsetPos = new Vector3(-15, 15, 0);
                        break;
                    case LPDirection.South:
                        offsetPos = new Vector3(0, -15, 0);
                        break;
                    case LPDirection.SouthEast:
                        offsetPos = new Vector3(15, -15, 0);
                        break;
                    case LPDirection.SouthWest:
                        offsetPos = new Vector3(-15, -15, 0);
                        break;
                }
            }

            // The cell is shifted only long enough to capture the shifted matrix and is then put
            // back, so the cell itself never moves but its clip rect does.
            if (offsetPos.magnitude != 0) {
                transform.localPosition += offsetPos;
                localToWorldMatrix = transform.localToWorldMatrix;
                transform.localPosition -= offsetPos;
                _clippingState = ClippingState.Clipping;
            } else {
                // With no offset, the cell clips only when the cell to its north is an entrance or
                // a passage. A missing north cell counts as None, which gives no clipping.
                BaseHold north = GetDirection(LPDirection.North);
                BaseHoldState state = north ? north.baseState : BaseHoldState.None;
                if ((state & BaseHoldState.EntranceFilter) != 0 || state == BaseHoldState.Passage) {
                    _clippingState = ClippingState.Clipping;
                } else {
                    _clippingState = ClippingState.None;
                }
            }

            _floor.gameObject.SetActive(false);
        } else {
            // States not listed in this switch keep whatever `_clippingState` and floor visibility
            // they already had.
            switch (_baseState) {
            case BaseHoldState.Entrance:
            case BaseHoldState.BombEntrance:
            case BaseHoldState.WormholeEntrance:
            case BaseHoldState.BaramEntrance:
            case BaseHoldState.MisteryEntrance:
            case BaseHoldState.ChameleonEntrance:
            case BaseHoldState.NotUsed:
                // Entrance-type cells and unused cells hide their jewel entirely and show no
                // floor.
                _clippingState = ClippingState.Hiding;
                _floor.gameObject.SetActive(false);
                break;
            case BaseHoldState.Normal:
            case BaseHoldState.Fixture:
            case BaseHoldState.Empty:
                // Normal, fixture and empty cells clip under an entrance or passage and show their
                // floor. With no north neighbour, both clipping and floor are left unchanged.
                BaseHold upside = GetDirection(LPDirection.North);
                if (upside) {
                    BaseHoldState state = upside.baseState;
                    if ((state & BaseHoldState.EntranceFilter) != 0 || state == BaseHoldState.Passage) {
                        _clippingState = ClippingState.Clipping;
                    } else {
                        _clippingState = ClippingState.None;
                    }
                    _floor.gameObject.SetActive(true);
                }
                break;
            case BaseHoldState.Passage:
                // A passage under another entrance or passage hides its jewel. Otherwise it clips
                // with the rect raised 85 units, using the same shift-and-restore as the conveyor.
                // With no north neighbour, it changes nothing.
                BaseHold toppage = GetDirection(LPDirection.North);
                if (toppage) {
                    BaseHoldState state = toppage.baseState;
                    if ((state & BaseHoldState.EntranceFilter) != 0 || state == BaseHoldState.Passage) {
                        _clippingState = ClippingState.Hiding;
                    } else {
                        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 85, transform.localPosition.z);
                        localToWorldMatrix = transform.localToWorldMatrix;
                        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 85, transform.localPosition.z);
                        _clippingState = ClippingState.Clipping;
                    }
                    _floor.gameObject.SetActive(false);
                }
                break;
                
            case BaseHoldState.CakeExit:
            case BaseHoldState.CombEC:
            case BaseHoldState.CombBC:
            case BaseHoldState.CombWC:
            case BaseHoldState.CombRC:
            case BaseHoldState.CombMC:
            case BaseHoldState.CombCC:
                // Exit cells always clip with the rect raised 85 units and hide the floor.
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 85, transform.localPosition.z);
                localToWorldMatrix = transform.localToWorldMatrix;
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 85, transform.localPosition.z);
                _clippingState = ClippingState.Clipping;
                _floor.gameObject.SetActive(false);
                break;
            case BaseHoldState.WormholeExit:
            case BaseHoldState.CombEW:
            case BaseHoldState.CombBW:
            case BaseHoldState.CombWW:
            case BaseHoldState.CombRW:
            case BaseHoldState.CombMW:
            case BaseHoldState.CombCW:
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 85, transform.localPosition.z);
                localToWorldMatrix = transform.localToWorldMatrix;
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 85, transform.localPosition.z);
                _clippingState = ClippingState.Clipping;
                _floor.gameObject.SetActive(false);

                // An `_exitIndex` of -1 means no paired entrance. Otherwise both cells are linked
                // both ways, and `GetNextBottom` follows that link.
                if (_exitIndex != -1) {
                    oppositeEntrance = _stage.GetWormHoleEntrance(_exitIndex);
                    if (oppositeEntrance) {
                        oppositeEntrance.oppositeExit = this;
                    }
                }
                break;
            }

            // Masking with `EntranceFilter` picks the entrance kind. Bomb, baram, mistery and
            // chameleon entrances get a generator, a wormhole entrance gets a hole, and a plain
            // entrance gets no decoration.
            switch (_baseState & BaseHoldState.EntranceFilter) {
            case BaseHoldState.BombEntrance:
                EquipGenerator();
                break;
            case BaseHoldState.BaramEntrance:
                EquipGenerator();
                break;
            case BaseHoldState.MisteryEntrance:
                EquipGenerator();
                break;
            case BaseHoldState.ChameleonEntrance:
                EquipGenerator();
                break;
            case BaseHoldState.WormholeEntrance:
                EquipEntranceHole();
                break;
            }

            // Only a cake exit or wormhole exit, after masking, gets an arrow or exit hole.
            // Combined states get one only if their masked bits equal one of these cases.
            switch (_baseState & BaseHoldState.ExitFilter) {
            case BaseHoldState.CakeExit:
                EquipCakeArrow();
                break;
            case BaseHoldState.WormholeExit:
                EquipExitHole();
                break;
            }
        }

        if (_clippingState == ClippingState.Clipping) {
            // Passes three corners of a rect centred on the cell: top-left, top-right and
            // bottom-left. For example, a size of (80,60) gives (-40,30), (40,30) and (-40,-30).
            // These are then combined with the matrix captured above, so raised or shifted cases
            // carry their offset.
            _baseHoldClippingRect3D.FromPoints(
                new Vector3(-baseHoldSize.x * 0.5f, baseHoldSize.y * 0.5f),
                new Vector3(baseHoldSize.x * 0.5f, baseHoldSize.y * 0.5f),
                new Vector3(-baseHoldSize.x * 0.5f, -baseHoldSize.y * 0.5f)
                );
            _baseHoldClippingRect3D.MultFast(localToWorldMatrix);
        }

		// Child edit
		if (_baseState == BaseHoldState.Fixture) {
            // A chain fixture records which neighbours also hold a chain lock or big chain as a
            // six-bit mask. North is 1, South 2, NorthWest 4, NorthEast 8, SouthWest 16 and
            // SouthEast 32. For example, linked neighbours to the north and southeast give 33.
            if (fixtureCategory == FixtureCategory.ChainLock) {
                if (ContainObject (Indexer.ChainLock)) {
                    int direction = 0;
                    // Casts 0 through 5 to LPDirection to visit six neighbours, and skips any that
                    // are missing.
                    for (int i = 0; i <= 5; i++) {
                        LPDirection direct = (LPDirection)i;
                        BaseHold temp = GetDirection(direct);
                        if (temp == null) {
                            continue;
                        }
                        if(temp.ContainObject(Indexer.ChainLock) || temp.ContainObject(Indexer.BigChain)){
                            switch(direct) {
                                case LPDirection.North:
                                    direction|=  1;
                                    break;
                                case LPDirection.NorthEast:
                                    direction|=  8;
                                    break;
                                case LPDirection.NorthWest:
                                    direction|=  4;
                                    break;
                                case LPDirection.South:
                                    direction|=  2;
                                    break;
                                case LPDirection.SouthEast:
                                    direction|=  32;
                                    break;
                                case LPDirection.SouthWest:
                                    direction|=  16;
                                    break;
                            }
                        }

                        // The mask is written on every non-null iteration, and bits are only
                        // added, so the last write already holds every bit found. If all six
                        // neighbours are missing, `direction` on the lock is never written.
                        ChainLock ob = GetObject<ChainLock>(Indexer.ChainLock);
                        if (ob){
                            ob.direction = direction;
                        }
                    }
                }
            }else if (fixtureCategory == FixtureCategory.BigChain) {
                // Same neighbour scan and mask layout as the chain-lock branch, written to the
                // BigChain object instead.
                if (ContainObject (Indexer.BigChain)) {
                    int direction = 0;
                    for (int i = 0; i <= 5; i++) {
                        LPDirection direct = (LPDirection)i;
                        BaseHold temp = GetDirection(direct);
                        if (temp == null) {
                            continue;
                        }
                        if(temp.ContainObject(Indexer.ChainLock) || temp.ContainObject(Indexer.BigChain)){
                            switch(direct) {
                                case LPDirection.North:
                                    direction|=  1;
                                    break;
                                case LPDirection.NorthEast:
                                    direction|=  8;
                                    break;
                                case LPDirection.NorthWest:
                                    direction|=  4;
                                    break;
                                case LPDirection.South:
                                    direction|=  2;
                                    break;
                                case LPDirection.SouthEast:
                                    direction|=  32;
                                    break;
                                case LPDirection.SouthWest:
                                    direction|=  16;
                                    break;
                            }
                        }
                        BigChain ob = GetObject<BigChain>(Indexer.BigChain);
                        if (ob){
                            ob.direction = direction;
                        }
                    }
                }
            }
		}
    }
	
    /// <summary>
    /// Places the cake-exit arrow at the top anchor's origin and plays its "Arrow" clip. If no
    /// Animation is returned, nothing happens.
    /// </summary>
    public void EquipCakeArrow() {
        Animation component = GetObject<Animation>(Indexer.CakeArrow);
        if (component) {
            component.transform.parent = _topAnchor;
            component.transform.localPosition = new Vector3(0f, 0f, 0f);
            component.transform.localScale = Vector3.one;
            component.Play("Arrow");
        }
    }

    public void DestroyCakeArrow() {
        RemoveObject(Indexer.CakeArrow);
    }

    /// <summary>
    /// The rotating decoration is added only when an arrow already exists, and sits one unit behind
    /// it in local z.
    /// </summary>
    public void EquipCakeArrowDeco() {
        if (ContainObject(Indexer.CakeArrow)) {
            Animation anim = GetObject<Animation>(Indexer.CakeArrowDeco);
            if (anim) {
                anim.transform.parent = _topAnchor;
                anim.transform.localPosition = new Vector3(0f, 0f, 1f);
                anim.transform.localScale = Vector3.one;
                anim.Play("ef_rotate_01");
            }
        }
    }

    public void DestroyCakeArrowDeco() {
        RemoveObject(Indexer.CakeArrowDeco);
    }

    /// <summary>
    /// The entrance hole is parented to the platform and lowered 43 units, and the exit hole below
    /// is raised 39. Both return quietly if `GetObject` yields nothing.
    /// </summary>
    public void EquipEntranceHole() {
        GameObject temp = GetObject(Indexer.EntranceHole);
        if (temp) {
            temp.transform.parent = _platform;
            temp.transform.localPosition = new Vector3(0f, -43f, 0f);
            temp.transform.localScale = Vector3.one;
        }
    }

    public void DestroyEntranceHole() {
        RemoveObject(Indexer.EntranceHole);
    }

    public void EquipExitHole() {
        GameObject temp = GetObject(Indexer.ExitHole);
        if (temp) {
            temp.transform.parent = _platform;
            temp.transform.localPosition = new Vector3(0f, 39f, 0f);
            temp.transform.localScale = Vector3.one;
        }
    }

    public void DestroyExitHole() {
        RemoveObject(Indexer.ExitHole);
    }

    /// <summary>
    /// The generator sits at the platform's centre with a local z of -26.
    /// </summary>
    public void EquipGenerator() {
        GameObject temp = GetObject(Indexer.Generator);
        if (temp) {
            temp.transform.parent = _platform;
            temp.transform.localPosition = new Vector3(0f, 0f, -26f);
            temp.transform.localScale = Vector3.one;
        }
    }

    public void DestroyGenerator() {
        RemoveObject(Indexer.Generator);
    }
    
    /// <summary>
    /// Walks south from this cell and returns the first cell that is neither a passage nor a linked
    /// wormhole exit. A linked exit jumps to the cell south of its paired entrance, and a passage
    /// is stepped over. For example, with a passage below and a normal cell under it, the normal
    /// cell is returned. Running off the board returns null.
    /// </summary>
    public BaseHold GetNextBottom() {
        BaseHold bottom = GetDirection(LPDirection.South);
        while (bottom) {
            if (bottom.isWormHoldExit && bottom.oppositeEntrance) {
                bottom = bottom.oppositeEntrance.GetDirection(LPDirection.South);
            } else if (bottom.isPassage) {
                bottom = bottom.GetDirection(LPDirection.South);
            } else {
                break;
            }
        }
        return bottom;
    }
}
