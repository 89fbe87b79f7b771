namespace com.rg.VeldeTor
{
	public class MCtb
	{
		public string guildid; // 联盟编号  给上
		public int guildlvl; // 等级类型

/*  1 普通军团 (0-15)
    2 大型军团 (16-30)
    3 超败军团 (31-50)
    4 帝皇军团 (50-x) */
	}
}
