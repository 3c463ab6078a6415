/*
 * Internal contract for an object whose text can be set and read back.
 */
using UnityEngine;

internal interface IBoard
{
    void SetText( string str );
    string GetText();
}
