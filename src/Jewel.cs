using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board piece of a level. A jewel sits on one BaseHold (its cell), has a colour category and
/// at most one equipment (bomb, windmill, chameleon, mystery, coin, cupcake, sun or hyper). The
/// cell drives its motion each tick through updateMove; the stage resolves its breaks once no
/// jewel is getting ready (readyCount is zero).
/// </summary>
public partial class Jewel : StageObject
{
	/// <summary>
	/// A cell coordinate on the board; the judge walks lines of cells with it.
	/// </summary>
	public struct Offset
	{
		public int x;
		public int y;

		public bool isValid
		{
			get
			{
				return (0 <= x) && (x < Stage.MAX_BASE_WIDTH) && (0 <= y) && (y < Stage.MAX_BASE_HEIDHT);
			}
		}

		public Offset GetDirection(LPDirection dir)
		{
			int nx = x;
			int ny = y;
			Stage.Coordinate(dir, ref nx, ref ny);
			return new Offset { x = nx, y = ny };
		}

		/// <summary>
		/// The jewel on the cell, or null when the offset is off the board or the cell is empty.
		/// </summary>
		public static implicit operator Jewel(Offset offset)
		{
			if (!offset.isValid || _stage == null)
				return null;

			BaseHold hold = _stage.GetBaseHold(offset.x, offset.y);
			return hold != null ? hold.jewel : null;
		}
	}

	/// <summary>
	/// The cupcake kinds as the cake mission names them; the values are those of Equipment.CupCake1..3.
	/// </summary>
	public enum JEWEL_COLOR
	{
		CUPCAKE_A = Equipment.CupCake1,
		CUPCAKE_B = Equipment.CupCake2,
		CUPCAKE_C = Equipment.CupCake3,
	}

	#region statics
	/// <summary>
	/// Number of animations still running on the board (bangs, trails, effects). The stage resolves
	/// breaks and takes input only when it is zero.
	/// </summary>
	public static int readyCount = 0;

	/// <summary>
	/// Jewels per hyper category, indexed by (int)HyperCategory; Normal is not counted.
	/// </summary>
	public static int[] amounts = new int[HyperSlots()];

	/// <summary>
	/// Cupcakes of each kind made so far in this stage (reset by Stage.Initialize).
	/// </summary>
	public static int cupCakeCountA = 0;
	public static int cupCakeCountB = 0;
	public static int cupCakeCountC = 0;

	/// <summary>
	/// Cupcakes of each kind the cake mission asks for; no more of a kind are made once reached.
	/// </summary>
	public static int cupCakeMissionCountA = 0;
	public static int cupCakeMissionCountB = 0;
	public static int cupCakeMissionCountC = 0;

	public static bool IsCupCakeExist
	{
		get
		{
			if (_stage == null || _stage.baseholds == null)
				return false;

			foreach (BaseHold[] column in _stage.baseholds)
			{
				foreach (BaseHold hold in column)
				{
					if (hold != null && hold.jewel != null && hold.jewel.IsCupCake)
						return true;
				}
			}
			return false;
		}
	}

	public static LPDirection GetOpponent(LPDirection dir)
	{
		switch (dir)
		{
			case LPDirection.North: return LPDirection.South;
			case LPDirection.NorthEast: return LPDirection.SouthWest;
			case LPDirection.NorthWest: return LPDirection.SouthEast;
			case LPDirection.South: return LPDirection.North;
			case LPDirection.SouthEast: return LPDirection.NorthWest;
			case LPDirection.SouthWest: return LPDirection.NorthEast;
			case LPDirection.East: return LPDirection.West;
			case LPDirection.West: return LPDirection.East;
			default: return LPDirection.None;
		}
	}

	static int HyperSlots()
	{
		int max = 0;
		foreach (HyperCategory c in Enum.GetValues(typeof(HyperCategory)))
			max = Mathf.Max(max, (int)c);
		return max + 1;
	}

	static void CountHyper(HyperCategory c, int delta)
	{
		int index = (int)c;
		if (c != HyperCategory.Normal && index >= 0 && index < amounts.Length)
			amounts[index] += delta;
	}

	static bool IsColor(Category c)
	{
		return c >= Category.Yellow && c <= Category.Lime;
	}
	#endregion

	#region fields
	// Falling: speed grows by GRAVITY per second up to MAX_SPEED (board units, a cell is 79 high).
	const float GRAVITY = 3000f;
	const float MAX_SPEED = 1500f;
	const float BANG_TIME = 0.3f;
	const float EXPLOSION_TIME = 0.5f;

	[SerializeField]
	private PackedSprite _sprite;

	public Category _category = Category.None;
	private Equipment _equipment = Equipment.None;
	private HyperCategory _hyperCategory = HyperCategory.Normal;

	private BaseHold _basehold;
	private int _x;
	private int _y;

	private Movement _movement = Movement.None;
	private LPDirection _moveDirection = LPDirection.None;
	private float _speed;
	private float _landingTime;
	private bool _swapping;

	private bool _isAlreadyBang;
	private bool _isHyperFragment;
	private bool _breakIHyper;
	private bool _hyperCombiSound;
	private bool _hyperXCombiEffEnable;

	private int _bombTimer;
	private int _mistBomb;
	private int _jewelTurn;
	private int _jewelCoin;

	private int _extendedMainFrame;
	private AnimateScale _animScale;
	private int _bustRainbow;
	private bool _hidden;
	private bool _clipped;
	private Rect3D _clippingRect;

	// readyCount taken by this jewel's own animations, given back on Unload if they are cut short.
	private int _readyHeld;
	// Raised on every Unload, so a coroutine of an earlier life of a pooled jewel stops quietly.
	private int _life;
	#endregion

	#region properties
	public PackedSprite sprite
	{
		get { return _sprite; }
	}

	public Category category
	{
		get { return _category; }
		set
		{
			_category = value;
			UpdateSprite();
		}
	}

	public Equipment equipment
	{
		get { return _equipment; }
		set
		{
			if (_equipment == value)
				return;

			// Leaving an equipment takes back what it set up.
			switch (_equipment)
			{
				case Equipment.Bomb:
					if (_stage != null)
					{
						_stage.RemoveBombStartAction(OnBombTurnStart);
						_stage.RemoveBombEndAction(OnBombTurnEnd);
					}
					_bombTimer = 0;
					break;
				case Equipment.Chameleon:
					if (_stage != null)
						_stage.RemoveEndAction(ChangeChameleonColor);
					break;
				case Equipment.Coin:
					RemoveObject(Fly.Indexer.Coin);
					_jewelCoin = 0;
					break;
				case Equipment.Hyper:
					if (value != Equipment.Hyper)
						hyperCategory = HyperCategory.Normal;
					break;
			}

			_equipment = value;
			UpdateSprite();
		}
	}

	public HyperCategory hyperCategory
	{
		get { return _hyperCategory; }
		private set
		{
			if (_hyperCategory == value)
				return;
			CountHyper(_hyperCategory, -1);
			_hyperCategory = value;
			CountHyper(_hyperCategory, 1);
		}
	}

	public BaseHold basehold
	{
		get { return _basehold; }
	}

	public int x
	{
		get { return _x; }
	}

	public int y
	{
		get { return _y; }
	}

	public bool IsHyper
	{
		get { return _hyperCategory != HyperCategory.Normal; }
	}

	public bool IsCupCake
	{
		get
		{
			return _equipment == Equipment.CupCake1 || _equipment == Equipment.CupCake2 || _equipment == Equipment.CupCake3;
		}
	}

	public bool IsMistery
	{
		get { return _equipment == Equipment.Mistery; }
	}

	/// <summary>
	/// Whether the player may move it: on a cell that lets its piece move, and not breaking.
	/// </summary>
	public bool IsMovable
	{
		get { return _basehold != null && _basehold.isMovable && !_isAlreadyBang; }
	}

	/// <summary>
	/// Whether a swap may start now: resting on its cell, not swapping and not breaking.
	/// </summary>
	public bool IsPickable
	{
		get { return _basehold != null && !_isAlreadyBang && !_swapping && _movement == Movement.None; }
	}

	/// <summary>
	/// A coloured piece on a cell that lets its piece match.
	/// </summary>
	public bool IsMatchable
	{
		get { return IsColor(_category) && !IsCupCake && _basehold != null && _basehold.isMatchable; }
	}

	/// <summary>
	/// The judge's test: a matchable piece at rest that is not already breaking.
	/// </summary>
	public bool available
	{
		get { return IsMatchable && !_isAlreadyBang && !_swapping && _movement == Movement.None; }
	}

	/// <summary>
	/// A plain coloured piece that a shuffle may recolour.
	/// </summary>
	public bool isRefreshable
	{
		get { return IsColor(_category) && !IsHyper && !IsCupCake && !_isAlreadyBang && _equipment != Equipment.FireFlyLight; }
	}

	/// <summary>
	/// Whether it may be turned into something else (a sun, a hyper by an item).
	/// </summary>
	public bool isChangeable
	{
		get
		{
			return !IsCupCake && !_isAlreadyBang && _equipment != Equipment.Baram && _equipment != Equipment.BaramNew && _equipment != Equipment.Mistery;
		}
	}

	/// <summary>
	/// Pieces that honey does not cover and a rainbow does not pair with: cupcakes, suns and
	/// colourless pieces.
	/// </summary>
	public bool IsNotEffectedByHoney
	{
		get { return IsCupCake || _equipment == Equipment.FireFlyLight || !IsColor(_category); }
	}

	public bool isAlreadyBang
	{
		get { return _isAlreadyBang; }
	}

	public bool isHyperFragment
	{
		get { return _isHyperFragment; }
		set { _isHyperFragment = value; }
	}

	public bool breakIHyper
	{
		get { return _breakIHyper; }
		set { _breakIHyper = value; }
	}

	public bool hyperCombiSound
	{
		get { return _hyperCombiSound; }
		set { _hyperCombiSound = value; }
	}

	public bool hyperXCombiEffEnable
	{
		get { return _hyperXCombiEffEnable; }
		set { _hyperXCombiEffEnable = value; }
	}

	/// <summary>
	/// The highlight is the cell's.
	/// </summary>
	public bool highlighted
	{
		get { return _basehold != null && _basehold.highlighted; }
		set
		{
			if (_basehold != null)
				_basehold.highlighted = value;
		}
	}

	public bool isMoving
	{
		get { return _movement != Movement.None; }
	}

	public bool swapping
	{
		get { return _swapping; }
		set { _swapping = value; }
	}

	public Movement movement
	{
		get { return _movement; }
	}

	/// <summary>
	/// The direction of its last move (fall, slide or swap); a run of four takes its line from it.
	/// </summary>
	public LPDirection moveDirection
	{
		get { return _moveDirection; }
		set { _moveDirection = value; }
	}

	public float speed
	{
		get { return _speed; }
		set { _speed = value; }
	}

	/// <summary>
	/// When it last came to rest on a cell; the latest landed jewel of a run becomes its joint.
	/// </summary>
	public float landingTime
	{
		get { return _landingTime; }
	}

	/// <summary>
	/// Turns left before the bomb goes off.
	/// </summary>
	public int bombTimer
	{
		get { return _bombTimer; }
		set { _bombTimer = Mathf.Max(0, value); }
	}

	public int bombRemain
	{
		get { return _bombTimer; }
	}

	public int mistBomb
	{
		get { return _mistBomb; }
		set { _mistBomb = Mathf.Max(0, value); }
	}

	public int mistRemain
	{
		get { return _mistBomb; }
	}

	/// <summary>
	/// Moves this jewel gives when it breaks.
	/// </summary>
	public int jewelTurn
	{
		get { return _jewelTurn; }
	}

	/// <summary>
	/// Coins this coin jewel gives when it breaks.
	/// </summary>
	public int jewelCoin
	{
		get { return _jewelCoin; }
	}

	/// <summary>
	/// Setting another animation stops the running one; null also puts the sprite back to its size.
	/// </summary>
	public AnimateScale animScale
	{
		get { return _animScale; }
		set
		{
			if (_animScale != null && _animScale != value && _animScale.running)
				_animScale.Stop();
			_animScale = value;
			if (_animScale == null && _sprite != null)
				_sprite.transform.localScale = Vector3.one;
		}
	}

	public int extendedMainFrame
	{
		get { return _extendedMainFrame; }
		set
		{
			_extendedMainFrame = value;
			if (_sprite != null)
				_sprite.SetFrame((int)_category, _extendedMainFrame);
		}
	}
	#endregion

	#region neighbours
	public Jewel GetDirection(LPDirection dir)
	{
		BaseHold hold = _basehold != null ? _basehold.GetDirection(dir) : null;
		return hold != null ? hold.jewel : null;
	}

	/// <summary>
	/// The direction from this jewel to other, or None when other is not a neighbour.
	/// </summary>
	public LPDirection GetNeighborDir(Jewel other)
	{
		if (other == null || other == this)
			return LPDirection.None;

		for (LPDirection dir = LPDirection.North; dir <= LPDirection.SouthWest; dir++)
		{
			if (GetDirection(dir) == other)
				return dir;
		}
		return LPDirection.None;
	}

	public bool IsNeighbor(Jewel other)
	{
		return GetNeighborDir(other) != LPDirection.None;
	}

	/// <summary>
	/// One slot per hex direction, indexed by the direction's value; null where no jewel is.
	/// </summary>
	public Jewel[] CollectNeighbors()
	{
		Jewel[] neighbors = new Jewel[6];
		for (int i = 0; i < neighbors.Length; i++)
		{
			neighbors[i] = GetDirection((LPDirection)i);
		}
		return neighbors;
	}

	/// <summary>
	/// Whether it makes a line of three where it stands.
	/// </summary>
	public bool IsMatched()
	{
		if (_stage == null || !IsColor(_category))
			return false;
		return _stage.HasMatch(this, new List<Jewel>());
	}
	#endregion

	#region cell
	/// <summary>
	/// Puts the jewel on cell (x, y). A jewel that comes from the pool starts clean; a jewel that
	/// moves on keeps its state. The cell before is cleared by the caller.
	/// </summary>
	public void Load(int x, int y)
	{
		if (_stage == null)
			return;

		BaseHold hold = _stage.GetBaseHold(x, y);
		if (hold == null)
			return;

		if (_basehold == null)
			ResetState();

		Attach(hold);
	}

	/// <summary>
	/// Moves the jewel onto conveyor cell (x, y); the conveyor clears and refills the cells itself.
	/// </summary>
	public void Convey(int x, int y)
	{
		if (_stage == null)
			return;

		BaseHold hold = _stage.GetBaseHold(x, y);
		if (hold != null)
			Attach(hold);
	}

	/// <summary>
	/// Swaps the cells of the two jewels. Both keep their place on screen, so an animation to the
	/// cell origin shows the swap.
	/// </summary>
	public void Exchange(Jewel other)
	{
		if (other == null || other == this || _basehold == null || other._basehold == null)
			return;

		BaseHold mine = _basehold;
		BaseHold theirs = other._basehold;

		Attach(theirs);
		other.Attach(mine);

		_landingTime = other._landingTime = Time.time;
	}

	void Attach(BaseHold hold)
	{
		_basehold = hold;
		_x = hold.posX;
		_y = hold.posY;
		hold.jewel = this;

		// Re-parenting keeps the world position, so the offset to the new cell is what is left to move.
		Transform parent = hold._platform != null ? hold._platform : hold.transform;
		if (transform.parent != parent)
			transform.parent = parent;
	}

	/// <summary>
	/// Takes the jewel off the board and gives it back to the pool.
	/// </summary>
	public void Unload()
	{
		_life++;
		while (_readyHeld > 0)
			EndReady();

		if (_isAlreadyBang && _stage != null)
			_stage.breakJewels.Remove(this);

		if (_basehold != null && _basehold.jewel == this)
			_basehold.ClearJewel();
		_basehold = null;

		ResetState();
		RemoveAllObject();

		if (flyweights == null || !flyweights.Release(gameObject))
			gameObject.SetActive(false);
	}

	/// <summary>
	/// A pool that is full destroys the jewel it gets back. Only this jewel's own objects and hooks
	/// go; the stage and pool that all StageObjects share stay.
	/// </summary>
	public override void OnDestroy()
	{
		_life++;
		while (_readyHeld > 0)
			EndReady();
		equipment = Equipment.None;
		hyperCategory = HyperCategory.Normal;
		RemoveAllObject();
	}

	void ResetState()
	{
		equipment = Equipment.None;
		hyperCategory = HyperCategory.Normal;
		_isAlreadyBang = false;
		_isHyperFragment = false;
		_breakIHyper = false;
		_hyperCombiSound = false;
		_hyperXCombiEffEnable = false;
		_bombTimer = 0;
		_mistBomb = 0;
		_jewelTurn = 0;
		_jewelCoin = 0;
		_bustRainbow = 0;
		_extendedMainFrame = 0;
		_movement = Movement.None;
		_moveDirection = LPDirection.None;
		_speed = 0f;
		_swapping = false;
		animScale = null;
		Hide(false);
		Unclip();
		transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Takes over the state of the jewel it stands for (a passage or wormhole hands a piece on as a
	/// copy), including its offset from the cell and its speed.
	/// </summary>
	public void CopyJewelState(Jewel src)
	{
		if (src == null)
			return;

		_category = src._category;
		equipment = src._equipment;
		switch (src._equipment)
		{
			case Equipment.Bomb:
				EquipBomb(src._bombTimer);
				break;
			case Equipment.Chameleon:
				EquipChameleon();
				break;
			case Equipment.Coin:
				EquipCoin(src._jewelCoin);
				break;
		}
		hyperCategory = src._hyperCategory;
		_jewelTurn = src._jewelTurn;
		_mistBomb = src._mistBomb;
		_moveDirection = src._moveDirection;
		_speed = src._speed;
		transform.localPosition = src.transform.localPosition;
		UpdateSprite();
	}
	#endregion

	#region motion
	public void Falling()
	{
		_movement = Movement.Falling;
		_moveDirection = LPDirection.South;
	}

	/// <summary>
	/// A diagonal fall into the cell the jewel was just pushed into.
	/// </summary>
	public void Sliding(LPDirection dir)
	{
		_movement = Movement.Falling;
		_moveDirection = dir;
	}

	/// <summary>
	/// Sinks into a wormhole exit from the cell above; the cell shrinks it as it goes.
	/// </summary>
	public void HoleIn()
	{
		_movement = Movement.HoleIn;
		_moveDirection = LPDirection.South;
	}

	/// <summary>
	/// Comes out of the hole one cell above, growing as it drops into its cell.
	/// </summary>
	public void HoleOut()
	{
		_movement = Movement.HoleOut;
		_moveDirection = LPDirection.South;
		transform.localPosition = new Vector3(0f, Stage.BASE_DIS_Y, transform.localPosition.z);
		transform.localScale = Vector3.one * 0.5f;
	}

	public void Stop()
	{
		_movement = Movement.None;
		_speed = 0f;
	}

	public void Arrived()
	{
		_movement = Movement.None;
		_landingTime = Time.time;
		transform.localScale = Vector3.one;
	}

	public float UpdateSpeed(float tick)
	{
		_speed = Mathf.Min(_speed + GRAVITY * tick, MAX_SPEED);
		return _speed;
	}

	/// <summary>
	/// The local position after moving delta toward the cell origin. A slide is a diagonal step,
	/// which is corrected to take as long as a straight one.
	/// </summary>
	public Vector3 GetDelta(float delta)
	{
		if (_moveDirection != LPDirection.South && _moveDirection != LPDirection.North)
			delta *= Stage.SLIDE_CORRECT;

		Vector3 pos = transform.localPosition;
		Vector2 flat = new Vector2(pos.x, pos.y);
		float distance = flat.magnitude;
		if (distance <= delta)
			return new Vector3(0f, 0f, pos.z);

		flat -= flat * (delta / distance);
		return new Vector3(flat.x, flat.y, pos.z);
	}
	#endregion

	#region visual
	public void Hide(bool tf)
	{
		_hidden = tf;
		if (_sprite != null)
			_sprite.Hide(tf);
	}

	public void Clip(Rect3D rect)
	{
		_clippingRect = rect;
		_clipped = true;
	}

	public void Unclip()
	{
		_clipped = false;
	}

	public void OnFocusIn()
	{
		if (_sprite != null)
			_sprite.transform.localScale = Vector3.one * 1.1f;
	}

	public void OnFocusOut()
	{
		if (_sprite != null)
			_sprite.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Shows a piece of the given kind without making it one (a captured piece flying to the goal).
	/// </summary>
	public void DisplayHyper(Category c, HyperCategory h)
	{
		_category = c;
		if (_sprite != null)
			_sprite.SetFrame(h.ToString(), IsColor(c) ? (int)c : 0);
	}

	public void ShowHyperCombiBlockAni()
	{
		if (_sprite != null)
			_sprite.PlayAnim("HyperCombiBlock");
	}

	/// <summary>
	/// Marks the jewel as hit by a rainbow trail and covers it with the burst.
	/// </summary>
	public void AddBustRainbow()
	{
		_bustRainbow = 1;
		AttachEffect(Fly.Indexer.BurstRainbow);
	}

	public void AddSuperBustRainbow()
	{
		_bustRainbow = 2;
		AttachEffect(Fly.Indexer.BurstSuperRainbow);
	}

	/// <summary>
	/// Shows the rainbow frame on a jewel a rainbow trail hit; false when none did.
	/// </summary>
	public bool SetRainbowFrame()
	{
		if (_bustRainbow == 0 || _sprite == null)
			return false;

		_sprite.SetFrame("Rainbow", IsColor(_category) ? (int)_category : 0);
		return true;
	}

	public void CoverOff()
	{
		RemoveObject(Fly.Indexer.BurstRainbow);
		RemoveObject(Fly.Indexer.BurstSuperRainbow);
	}

	void AttachEffect(Fly.Indexer index)
	{
		GameObject go = GetObject(index);
		if (go)
		{
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0f, 0f, -10f);
			go.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Plain colours use the animation of their category (frame 0 rests, frame 1 blinks); other
	/// pieces use the animation named after their kind, framed by colour.
	/// </summary>
	void UpdateSprite()
	{
		if (_sprite == null)
			return;

		int color = IsColor(_category) ? (int)_category : 0;
		if (IsHyper)
			_sprite.SetFrame(_hyperCategory.ToString(), color);
		else if (_equipment != Equipment.None && _equipment != Equipment.Normal)
			_sprite.SetFrame(_equipment.ToString(), color);
		else if (IsColor(_category))
			_sprite.SetFrame((int)_category, 0);
		else
			_sprite.SetFrame(_category.ToString(), 0);
	}
	#endregion

	#region level data
	/// <summary>
	/// The jewel as level data, in BaseHold.Write's form: enums by name, numbers as ints. A random
	/// plain jewel needs nothing and writes null.
	/// </summary>
	public Dictionary<string, object> Write()
	{
		var dict = new Dictionary<string, object>();

		if (_category != Category.Random && _category != Category.None)
			dict["category"] = Enum.GetName(typeof(Category), _category);

		if (_equipment != Equipment.None)
			dict["equipment"] = Enum.GetName(typeof(Equipment), _equipment);

		if (_hyperCategory != HyperCategory.Normal)
			dict["hyper"] = Enum.GetName(typeof(HyperCategory), _hyperCategory);

		if (_equipment == Equipment.Bomb)
			dict["timer"] = _bombTimer;

		if (_jewelTurn > 0)
			dict["turn"] = _jewelTurn;

		if (_equipment == Equipment.Coin)
			dict["coin"] = _jewelCoin;

		return dict.Count > 0 ? dict : null;
	}

	/// <summary>
	/// Reads what Write wrote; numbers come as long (MiniJSON), enums as names (or numbers).
	/// </summary>
	public void Read(Dictionary<string, object> dict)
	{
		if (dict == null)
			return;

		object val;

		if (dict.TryGetValue("category", out val))
			category = (Category)ReadEnum(typeof(Category), val, (int)Category.Random);

		Equipment e = Equipment.None;
		if (dict.TryGetValue("equipment", out val))
			e = (Equipment)ReadEnum(typeof(Equipment), val, (int)Equipment.None);

		HyperCategory h = HyperCategory.Normal;
		if (dict.TryGetValue("hyper", out val))
			h = (HyperCategory)ReadEnum(typeof(HyperCategory), val, (int)HyperCategory.Normal);

		switch (e)
		{
			case Equipment.Bomb:
			{
				int timer = _stage != null ? _stage.controls.maxBombTimer : 0;
				if (dict.TryGetValue("timer", out val))
					timer = (int)(long)val;
				EquipBomb(timer);
				break;
			}
			case Equipment.Baram:
			case Equipment.BaramNew:
				EquipBaram();
				equipment = e;
				break;
			case Equipment.Chameleon:
				EquipChameleon();
				break;
			case Equipment.Mistery:
				EquipMistery();
				break;
			case Equipment.Coin:
				EquipCoin(dict.TryGetValue("coin", out val) ? (int)(long)val : 1);
				break;
			case Equipment.CupCake1:
			case Equipment.CupCake2:
			case Equipment.CupCake3:
				EquipCupCake(e, true);
				break;
			case Equipment.FireFlyLight:
				EquipFireFlyLight();
				break;
			case Equipment.Hyper:
				break;
			default:
				equipment = e;
				break;
		}

		if (h != HyperCategory.Normal)
			EquipHyper(h);

		if (dict.TryGetValue("turn", out val))
			_jewelTurn = (int)(long)val;
	}

	static int ReadEnum(Type type, object val, int fallback)
	{
		if (val is string)
		{
			object parsed = EnumHelper.Parse(type, (string)val);
			return parsed is int ? fallback : Convert.ToInt32(parsed);
		}
		if (val is long)
			return (int)(long)val;
		if (val is int)
			return (int)val;
		return fallback;
	}
	#endregion
}
