/*
 * Empty popup subclass with no members of its own.
 */
using UnityEngine;
using RENVIVIA;

public class PackageItemPopup : LPCommonPopup
{
}
