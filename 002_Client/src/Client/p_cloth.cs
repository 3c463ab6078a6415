/*
 * Clothing entry: an id, a status code from 1 to 3, and missing material ids.
 */
namespace Client
{
	public class p_cloth
	{
		public int id;
		// 1未点亮2已点亮3已穿戴
		public int status;
		// 缺少的材料ID
		public int[] material;
	}
}
