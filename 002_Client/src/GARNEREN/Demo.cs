/*
 * A MonoBehaviour that keeps its GameObject across scene loads; Start does nothing.
 */
using GARNEREN.GlobalExt;
using GameBase.SingletonExt;
using UnityEngine;

namespace GARNEREN
{
    public class Demo : MonoBehaviour
    {
        public void Awake()
        {
            DontDestroyOnLoad(this);
        }

        public void Start()
        {
 
        }
    }
}
