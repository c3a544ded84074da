/*
 * A packed sprite whose durability setter shows frame 0 at durability 1 and frame 1 for any other
 * value, then stores it.
 */
using UnityEngine;
using XLua;

public class ThiefWall : PackedSprite {
	[SerializeField] private int _durability;

	public override void Start(){
		base.Start();
	}

	public int durability {
		get{
			return _durability;
		}
		set{
			switch(value) {
				case 1:
					SetFrame(0,0);
					break;
				default:
					SetFrame(0,1);
					break;
			}
			_durability = value;
		}
	}

}
