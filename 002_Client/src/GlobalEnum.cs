using GameBase.SingletonExt;

//全局枚举类型和数据
public class GlobalEnum {

}
