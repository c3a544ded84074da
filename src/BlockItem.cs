/*
 * Shows one mission goal as a block icon in one of three layouts: a single sprite, a pair of
 * sprites joined by a plus sprite, or a three-sprite group. SetBlockItem stores the mission type
 * and category, picks the single or pair layout through the comb property, and sets the sprite
 * frames. SetThreeBlock switches the three-sprite group on or off, and SetCount shows either a
 * number or the check sprite. GetTransform and GetGoalPosition answer only for the type and
 * category stored last, so other code can find where a goal's icon sits.
 */
using UnityEngine;

public class BlockItem : MonoBehaviour
{
	[SerializeField]
	private PackedSprite _spriteCombA;

	[SerializeField]
	private PackedSprite _spriteCombB;

	[SerializeField]
	private PackedSprite _spritePlus;

	public PackedSprite _spriteSingle;

	[SerializeField]
	private PackedSprite _spriteThreeCombA;

	[SerializeField]
	private PackedSprite _spriteThreeCombB;

	[SerializeField]
	private PackedSprite _spriteThreeCombC;

	[SerializeField]
	private PackedSprite _spriteCheck;

	[SerializeField]
	private SpriteText _text;

	private string _aniName;

	public MissionType _type;

	public int _category;

	/// <summary>
	/// Backing field for comb; it is not serialized, so it is false when Awake runs.
	/// </summary>
	private bool _comb;

	public bool comb
	{
		get
		{
			return _comb;
		}
		set
		{
			// The layout is rebuilt only when the value changes, so setting the same value again
			// leaves a three-sprite layout from SetThreeBlock(true) showing.
			if (_comb != value)
			{
				_comb = value;
				// This runs first because SetThreeBlock(false) turns the pair sprites off and the
				// single sprite on; the four lines after it then apply the new value.
				SetThreeBlock(false);
				_spriteCombA.gameObject.SetActive(_comb);
				_spriteCombB.gameObject.SetActive(_comb);
				_spritePlus.gameObject.SetActive(_comb);
				_spriteSingle.gameObject.SetActive(!_comb);
			}
		}
	}

	private void Awake()
	{
		_spriteCombA.gameObject.SetActive(_comb);
		_spriteCombB.gameObject.SetActive(_comb);
		_spritePlus.gameObject.SetActive(_comb);
		_spriteSingle.gameObject.SetActive(!_comb);
		// This runs last and turns the pair sprites off again; since _comb is false here, the
		// result is the same single-sprite layout.
		SetThreeBlock(false);
	}

	private void OnDestroy()
	{
		_spriteCombA = null;
		_spriteCombB = null;
		_spriteThreeCombA = null;
		_spriteThreeCombB = null;
		_spriteThreeCombC = null;
		_spriteSingle = null;
		_spriteCheck = null;
		_spritePlus = null;
		_text = null;
	}

	private void Update()
	{
	}

	public Vector3 GetGoalPosition(MissionType type, int index)
	{
		Transform transform = GetTransform(type, index);
		if (transform != null)
		{
			return transform.position;
		}
		return Vector3.zero;
	}

	public Transform GetTransform(MissionType type, int index)
	{
		// Both the type and the category must match the ones from the latest SetBlockItem call;
		// otherwise this returns null, and GetGoalPosition then returns Vector3.zero.
		if (_type == type && index == _category)
		{
			return base.transform;
		}
		return null;
	}

	public void SetBlockItem(MissionType type, int category)
	{
		_type = type;
		_category = category;
		HyperCategory hyperCategory;
		// Types with no case keep the stored type and category but change no sprite or layout.
		switch (type)
		{
		case MissionType.BlockClear:
			comb = false;
			_spriteSingle.SetFrame("Normal", category);
			break;
		case MissionType.CakeMove:
			comb = false;
			// The frame index is offset by 7, so category 7 shows frame 0 and category 9 shows
			// frame 2.
			_spriteSingle.SetFrame("Key", category - 7);
			break;
		case MissionType.EggClear:
			comb = false;
			_spriteSingle.SetFrame("Egg", category);
			break;
		case MissionType.HyperClear:
			hyperCategory = (HyperCategory)category;
			// Single shapes use frame 0 for Four, 2 for I, and 1 for L, T and X; each Comb case
			// applies those frames to the two pair sprites, so CombFI gives 0 and 2. Values with
			// no case leave the layout as it was.
			switch (hyperCategory)
			{
			case HyperCategory.Four:
				comb = false;
				_spriteSingle.SetFrame("Hyper", 0);
				break;
			case HyperCategory.I:
				comb = false;
				_spriteSingle.SetFrame("Hyper", 2);
				break;
			case HyperCategory.L:
				comb = false;
				_spriteSingle.SetFrame("Hyper", 1);
				break;
			case HyperCategory.T:
				comb = false;
				_spriteSingle.SetFrame("Hyper", 1);
				break;
			case HyperCategory.X:
				comb = false;
				_spriteSingle.SetFrame("Hyper", 1);
				break;
			case HyperCategory.CombFF:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 0);
				_spriteCombB.SetFrame("Hyper", 0);
				break;
			case HyperCategory.CombFI:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 0);
				_spriteCombB.SetFrame("Hyper", 2);
				break;
			case HyperCategory.CombFL:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 0);
				_spriteCombB.SetFrame("Hyper", 1);
				break;
			case HyperCategory.CombFT:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 0);
				_spriteCombB.SetFrame("Hyper", 1);
				break;
			case HyperCategory.CombFX:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 0);
				_spriteCombB.SetFrame("Hyper", 1);
				break;
			case HyperCategory.CombII:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 2);
				_spriteCombB.SetFrame("Hyper", 2);
				break;
			case HyperCategory.CombLI:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 1);
				_spriteCombB.SetFrame("Hyper", 2);
				break;
			case HyperCategory.CombLL:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 1);
				_spriteCombB.SetFrame("Hyper", 1);
				break;
			case HyperCategory.CombLT:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 1);
				_spriteCombB.SetFrame("Hyper", 1);
				break;
			case HyperCategory.CombLX:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 1);
				_spriteCombB.SetFrame("Hyper", 1);
				break;
			case HyperCategory.CombTI:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 1);
				_spriteCombB.SetFrame("Hyper", 2);
				break;
			case HyperCategory.CombTT:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 1);
				_spriteCombB.SetFrame("Hyper", 1);
				break;
			case HyperCategory.CombTX:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 1);
				_spriteCombB.SetFrame("Hyper", 1);
				break;
			case HyperCategory.CombXI:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 1);
				_spriteCombB.SetFrame("Hyper", 2);
				break;
			case HyperCategory.CombXX:
				comb = true;
				_spriteCombA.SetFrame("Hyper", 1);
				_spriteCombB.SetFrame("Hyper", 1);
				break;
			}
			break;
		}
	}

	public void SetCount(int count)
	{
		// Any nonzero count, including a negative one, shows the number and calls Hide(true) on
		// the check sprite; zero clears the text and calls Hide(false).
		if (count != 0)
		{
			_spriteCheck.Hide(true);
			_text.Text = count.ToString();
		}
		else
		{
			_spriteCheck.Hide(false);
			_text.Text = string.Empty;
		}
	}

	public void SetThreeBlock(bool isTrue = true)
	{
		_spriteThreeCombC.gameObject.SetActive(isTrue);
		_spriteThreeCombA.gameObject.SetActive(isTrue);
		_spriteThreeCombB.gameObject.SetActive(isTrue);
		// Both branches set the pair and plus sprites inactive and differ only in the single
		// sprite: it is off when the group is shown and on when the group is hidden. The false
		// branch ignores _comb, which is why the comb setter reapplies it afterwards.
		if (isTrue)
		{
			_spriteCombA.gameObject.SetActive(!isTrue);
			_spriteCombB.gameObject.SetActive(!isTrue);
			_spritePlus.gameObject.SetActive(!isTrue);
			_spriteSingle.gameObject.SetActive(!isTrue);
		}
		else
		{
			_spriteCombA.gameObject.SetActive(isTrue);
			_spriteCombB.gameObject.SetActive(isTrue);
			_spritePlus.gameObject.SetActive(isTrue);
			_spriteSingle.gameObject.SetActive(!isTrue);
		}
	}
}
