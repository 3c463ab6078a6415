namespace Client
{
	/// <summary>
	/// value2 is a long for values that would overflow value1's int.
	/// </summary>
	public class p_attr_value
	{
		// 属性值的key
		public int key;
		// 属性值的值
		public int value1;
		// 属性值的值（防止值溢出）
		public long value2;
	}
}
