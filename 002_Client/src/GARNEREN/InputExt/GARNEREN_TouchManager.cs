using UnityEngine;



using GameEvent;


namespace GARNEREN.InputExt
{
    //回调CB
    public delegate void OnTouchEvent( UnityEngine.Touch touch );
}
