/*
 * Empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;
using RENVIVIA;

public class PackageItem : MonoBehaviour
{
}
