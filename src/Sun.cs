/*
 * Scales the sprite from 0.95 at value 0 to 1.0 at value 1; isRising is ignored.
 */
using UnityEngine;
using XLua;

public class Sun : MonoBehaviour {
	[SerializeField] private PackedSprite _sprite;

	public void OnDestroy() {
		_sprite = null;
	}

	public void UpdateSize(float value, bool isRising) {
		if(!_sprite)
			return;
		float s = 0.05f * value + 0.95f;
		_sprite.transform.localScale = s * Vector3.one;
	}

}
