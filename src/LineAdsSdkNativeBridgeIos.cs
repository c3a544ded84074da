/*
 * A hotfix-marked MonoBehaviour with no members, so attaching it adds no behavior.
 */
using UnityEngine;
using XLua;
[Hotfix]
public class LineAdsSdkNativeBridgeIos : MonoBehaviour {
}
