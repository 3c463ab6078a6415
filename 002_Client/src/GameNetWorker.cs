/*
 * Delegate for handlers that take a toc as a plain object.
 */
using UnityEngine;

public delegate void TocHandle( object toc );
