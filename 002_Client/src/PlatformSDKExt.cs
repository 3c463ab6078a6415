/*
 * Implements IPlatformSDKExt with an empty body and declares no members of its own.
 */
using UnityEngine;

public class PlatformSDKExt : IPlatformSDKExt
{
}
