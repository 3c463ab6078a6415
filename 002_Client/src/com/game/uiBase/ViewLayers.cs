/*
 * Sorting orders for the UI layer canvases: ViewTree casts each value to int and assigns it to
 * Canvas.sortingOrder, so a layer with a larger value draws above, and is hit by raycasts before,
 * one with a smaller value.
 */
namespace com.game.uiBase
{
    public enum ViewLayers
    {
        //主要UI层级，必开层级
        MainBaseLayer = 0,
        //一级弹出机可以弹
        FirstBaseLayer = 10,
        //二级弹出机可以弹
        SecondBaseLayer = 20,
        //三级弹出
        ThirdBaseLayer = 30,
        //四级弹出机可以弹
        FourthBaseLayer = 40,
        //五级弹出机可以弹，被引导遮蔽
        FifthBaseLayer = 50,
        //提示层，操作失败的提示信息会出现
        AlertBaseLayer = 110,
        //快速提示层，走马灯，公告，拍卖，跑马灯等不允许遮挡
        QuickTipsBaseLayer = 120,
        //遮蔽层，多数情况下加载资源会出现
        MaskLoadingBaseLayer = 130,
        //引导层，必须保持顶层
        GuideBaseLayer = 140,
        //活动系统级弹框
        SysAlertgBaseLayer = 150,
    }
}
