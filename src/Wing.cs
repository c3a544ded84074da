/*
 * Shows a sprite with a "+count" label whose shared alpha can be faded, and plays an escape
 * animation whose length it returns.
 */
using UnityEngine;
using XLua;

public class Wing : MonoBehaviour {
	[SerializeField] private PackedSprite _sprite;
	[SerializeField] private SpriteText _moveCount;
	[SerializeField] private Animation _anim;

	private float _alpha = 0;

	public PackedSprite sprite {
		get{
			return _sprite;
		}
	}

	public float alpha {
		get{
			return _alpha;
		}
		set{
			_alpha = value;
			// Alpha is written into both the sprite's and the label's color values.
			_sprite.color.a = alpha;
			_moveCount.color.a = alpha;
		}
	}

	private void Start() {
	}
	private void Update() {
	}

	private void OnDestroy() {
		_sprite = null;
		_anim = null;
		_moveCount = null;
	}

	public void SetCount(int count) {
		_moveCount.Color = UnityEngine.Color.white;
		_moveCount.text = "+" + count.ToString();
		_moveCount.UpdateMesh();
	}

	public float AnimWing() {
		if(_anim == null)
			return 0;
		_anim.Stop();
		_anim.Play("EggEscape");
		// Returns the clip length so a caller can wait for it; without an Animation it returns 0.
		return _anim["EggEscape"].length;
	}

	public void LateUpdate(){
		// Pushes the label's color value, which alpha edits, through Color every frame.
		_moveCount.Color = _moveCount.color;
	}
}
