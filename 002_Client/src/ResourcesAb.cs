using UnityEngine;
using GameLoad;

//加载ab资源基类
public class ResourcesAb 
{
}
