/*
 * Shows one frame per colour category and plays an animation whose clip length Play returns.
 */
using UnityEngine;
using XLua;

public class changeChamelColor : PackedSprite {
	[SerializeField] private Animation _anim;

	public override void OnDestroy() {
		base.OnDestroy();
		_anim = null;
	}

	public void SetCategory(Category category) {
		switch(category) {
			case Category.Yellow:
				SetFrame(0, 0);
				break;
			case Category.Brown:
				SetFrame(0, 1);
				break;
			case Category.Green:
				SetFrame(0, 2);
				break;
			case Category.Blue:
				SetFrame(0, 3);
				break;
			case Category.White:
				SetFrame(0, 4);
				break;
			case Category.Pink:
				SetFrame(0, 5);
				break;
			case Category.Red:
				SetFrame(0, 6);
				break;
			default:
				// Any category not listed above falls back to frame 7.
				SetFrame(0, 7);
				break;
		}

	}

	public float Play() {
		_anim.Play();
		// The length comes from the clip named changeChamelColor.
		return _anim["changeChamelColor"].length;
	}
}
