/*
 * Makes centering act on this object's UIDraggablePanel2 component.
 */
using UnityEngine;

public class LPCenterOnChild : UICenterOnChild
{
	public override UIScrollView GetScrollView (){
		return	gameObject.GetComponent<UIDraggablePanel2>();
	}
}
