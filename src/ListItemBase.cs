/*
 * Base list item holding Prev and Next links, both cleared in Awake.
 */
using UnityEngine;

public class ListItemBase : MonoBehaviour {
	 [HideInInspector] public ListItemBase Prev;
	 [HideInInspector] public ListItemBase Next;

	void  Awake (){
		Prev = Next = null;
	}

}
