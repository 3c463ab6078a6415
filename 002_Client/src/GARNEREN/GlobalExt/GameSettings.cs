/*
 * Supplies fixed screen and virtual joystick settings through a singleton with read-only
 * properties. The scale properties compare the current screen size with the reference size each
 * time they are read. The joystick values are constants with no setters.
 */
using GameBase.SingletonExt;
using UnityEngine;

//游戏的全局配置
namespace GARNEREN.GlobalExt
{
    public class GameSettings : Singleton<GameSettings>
    {
        //这是根据实际分辨率和默认分辨率的比值，可以根据以默认屏幕分辨率为基础，可做所有像素和屏幕操作结果运算

        //参考屏幕分辨率
        private Vector2 _StandradScreenSize = new Vector2(1334f, 750f);
        //游戏最重要属性之一，指定参考屏幕分辨率
        public Vector2 standradScreenSize
        {
            get { return _StandradScreenSize; }
        }

        public float screenHeightScale
        {
            // The division by a float makes the result fractional, so a height of 1080 gives 1080
            // / 750 = 1.44. The value is recomputed on each read, so it follows resolution
            // changes.
            get { return Screen.height / _StandradScreenSize.y; }
        }

        public float screenWidthScale
        {
            // Works the same way for width: 1920 / 1334 is about 1.44.
            get { return Screen.width / _StandradScreenSize.x; }
        }

        #region 虚拟遥杆数据
        private Vector2 _JoystickPostion = new Vector2(170, 160);
        //游戏的虚拟遥杆位置
        public Vector2 joystickPostion
        {
            get { return _JoystickPostion; }
        }

        private Vector2 _JoystickArea = new Vector2(340, 300);
        //游戏的虚拟遥杆的操作生效区域
        public Vector2 joystickArea
        {
            get { return _JoystickArea; }
        }
        //游戏虚拟摇杆中的摇杆球半径
        private float _JoystickThumbRadius = 128;
        public float joystickThumbRadius
        {
            get { return _JoystickThumbRadius; }
        }
        //游戏非触摸时虚拟摇杆的透明度
        private float _JoystickUnTouchAlpha = 0.7f;
        public float joystickUnTouchAlpha
        {
            get { return _JoystickUnTouchAlpha; }
        }
        //游戏触摸时虚拟摇杆的透明度
        private float _JoystickTouchAlpha = 1.0f;
        public float joystickTouchAlpha
        {
            get { return _JoystickTouchAlpha; }
        }
        //游戏非触摸时虚拟摇杆的摇杆球透明度
        private float _JoystickThumbUnTouchAlpha = 0.7f;
        public float joystickThumbUnTouchAlpha
        {
            get { return _JoystickThumbUnTouchAlpha; }
        }
        //游戏触摸时虚拟摇杆的摇杆球透明度
        private float _JoystickThumbTouchAlpha = 1.0f;
        public float joystickThumbTouchAlpha
        {
            get { return _JoystickThumbTouchAlpha; }
        }
        #endregion
    }
}
