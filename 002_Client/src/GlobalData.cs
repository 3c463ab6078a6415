/// <summary>
/// Holds a static shared string array with one slot, initially null.
/// </summary>
public class GlobalData
{
    public static string[] Datas = new string[1];
}
