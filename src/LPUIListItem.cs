/*
 * List item that records its position index, which is -1 until set.
 */
using UnityEngine;

public class LPUIListItem : ListItemBase {
	private int _index = -1;

	public int Index {
		get {
			return _index;
		}
	}

	public void SetIndex(int index){
		if (_index != index) {
			_index = index;
		}
	}

}
