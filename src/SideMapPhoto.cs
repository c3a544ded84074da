/*
 * Side-map photo with no members of its own.
 */
using UnityEngine;

public class SideMapPhoto : HorizontalPhoto
{

}
