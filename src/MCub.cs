/*
 * Holds per-player data, including a Tips object whose numbered strings drive two lookups.
 * GetTipShow and GetTipNum both map an id to one tip string and split it on commas. GetTipShow
 * reads the first field as an on flag, and GetTipNum reads the second field as a count. GetTipShow
 * covers ids 1 to 23 and GetTipNum ids 1 to 27, so tip24 to tip27 are only reachable through
 * GetTipNum; any other id yields false or 0.
 */
namespace com.rg.VeldeTor
{
	public class MCub
	{
		public string i;
		public string n;
		public int img;
		public int l;
		public string e;
		public string p;
		public int t;
		
		public string pp;
		public int pt;

		public int g;
		public int s;
		public int frd;  //是否有发送过好友请求 1为有 0没有

		public int pvp;     //挑战币  pvp
		public int v;
		public int strenstone; // 镶嵌石   strenstone

		public int dan;
		public int dan2;
		public int clean;  // 速战点数

		public int aglory;

		public string guildid;			// 联盟编号  给上
		public int guildlvl;			// 等级类型

/*  1 普通军团 (0-15)
    2 大型军团 (16-30)
    3 超败军团 (31-50)
    4 帝王军团 (50-x) */

		public string b; //帮助地图新手引导id

		public string taskguide; //帮助地图新手引导id 任务做到哪里了

		/// <summary>
		/// Null until assigned. For an id in range, both lookups read tips directly and throw
		/// NullReferenceException while it is null; out-of-range ids return without touching it.
		/// </summary>
		public Tips tips = null;  //Tips提示数据

		//pow
		public double pow;  //当前体力值
		public int powmax;  //体力最大值

		public string cname;//改名卡名称
		public int idfa;
		public int cbfa;

		public string md; //后台指定的维护地图二进制值

		public int pnum;//Pet数量

        /// <summary>
		/// 返回标识是否大于0
		/// </summary>
		/// <param name="_id"></param>
		/// <returns></returns>
        public bool GetTipShow(int _id)
		{
			string _content=string.Empty;
            bool flag = false;
			// Ids outside 1 to 23 match no case and leave _content empty, so the result is false.
			switch(_id)
			{
				case 1:
					_content=tips.tip01;
					break;
				case 2:
					_content=tips.tip02;
					break;
				case 3:
					_content=tips.tip03;
					break;
				case 4:
					_content=tips.tip04;
					break;
				case 5:
					_content=tips.tip05;
					break;
				case 6:
					_content=tips.tip06;
					break;
				case 7:
					_content=tips.tip07;
					break;
				case 8:
					_content=tips.tip08;
					break;
				case 9:
					_content=tips.tip09;
					break;
				case 10:
					_content=tips.tip10;
					break;
				case 11:
					_content=tips.tip11;
					break;
				case 12:
					_content=tips.tip12;
					break;
				case 13:
					_content=tips.tip13;
					break;
				case 14:
					_content=tips.tip14;
					break;
				case 15:
					_content=tips.tip15;
					break;
				case 16:
					_content=tips.tip16;
					break;
				case 17:
					_content=tips.tip17;
					break;
				case 18:
					_content=tips.tip18;
					break;
				case 19:
					_content=tips.tip19;
					break;
				case 20:
					_content=tips.tip20;
					break;
				case 21:
					_content=tips.tip21;
					break;
				case 22:
					_content=tips.tip22;
					break;
				case 23:
					_content=tips.tip23;
					break;

			}
			if(!string.IsNullOrEmpty(_content)){
				string[] _tipArr=_content.Split(',');
				// True only when the first comma-separated field equals 1: "1,5" gives true, while
				// "2,5" and "0,5" give false. A first field that is not an integer makes int.Parse
				// throw.
				if(int.Parse(_tipArr[0])==1)
				{
                    flag = true;
				}
			}
			return flag;
		}

        /// <summary>
		/// 返回标识的值
		/// </summary>
		/// <param name="_id"></param>
		/// <returns></returns>
        public int GetTipNum(int _id)
        {
            string _content = string.Empty;
            int _backNum = 0;
            // Same id-to-field mapping as GetTipShow, extended to tip24 to tip27; other ids return
            // 0.
            switch (_id)
            {
                case 1:
                    _content = tips.tip01;
                    break;
                case 2:
                    _content = tips.tip02;
                    break;
                case 3:
                    _content = tips.tip03;
                    break;
                case 4:
                    _content = tips.tip04;
                    break;
                case 5:
                    _content = tips.tip05;
                    break;
                case 6:
                    _content = tips.tip06;
                    break;
                case 7:
                    _content = tips.tip07;
                    break;
                case 8:
                    _content = tips.tip08;
                    break;
                case 9:
                    _content = tips.tip09;
                    break;
                case 10:
                    _content = tips.tip10;
                    break;
                case 11:
                    _content = tips.tip11;
                    break;
                case 12:
                    _content = tips.tip12;
                    break;
                case 13:
                    _content = tips.tip13;
                    break;
                case 14:
                    _content = tips.tip14;
                    break;
                case 15:
                    _content = tips.tip15;
                    break;
                case 16:
                    _content = tips.tip16;
                    break;
                case 17:
                    _content = tips.tip17;
                    break;
                case 18:
                    _content = tips.tip18;
                    break;
                case 19:
                    _content = tips.tip19;
                    break;
                case 20:
                    _content = tips.tip20;
                    break;
                case 21:
                    _content = tips.tip21;
                    break;
                case 22:
                    _content = tips.tip22;
                    break;
                case 23:
                    _content = tips.tip23;
                    break;
                case 24:
                    _content = tips.tip24;
                    break;
                case 25:
                    _content = tips.tip25;
                    break;
                case 26:
                    _content = tips.tip26;
                    break;
                case 27:
                    _content = tips.tip27;
                    break;
            }
            if (!string.IsNullOrEmpty(_content))
            {
                string[] _tipArr = _content.Split(',');
                // A string with no second field, or an empty one, is logged as an error and yields
                // 0: "1,5" returns 5, while "1" and "1," log and return 0. A non-numeric second
                // field still makes int.Parse throw.
                if (_tipArr.Length < 2 || string.IsNullOrEmpty(_tipArr[1]))
                {
                    UtilG.LogError("tip标识返值有问题了===========================" + _tipArr[0]);
                }
                if (_tipArr.Length > 1 && !string.IsNullOrEmpty(_tipArr[1]))
                    _backNum = int.Parse(_tipArr[1]);
            }
            return _backNum;
        }

	}

    /// <summary>
    /// Each tipNN holds a comma-separated string whose first field GetTipShow compares with 1 and
    /// whose second field GetTipNum parses as an integer.
    /// </summary>
    public class Tips
	{
		//1=>抽宠物	   * 活动倒数 小红点提示
        public string tip01;
        //2=>精灵池	  * 活动倒数 小红点提示
        public string tip02;
        //3=>神秘商店	*活动倒数 小红点提示
        public string tip03;
        //4=>宠物强化	* 强化大师任务 27
        public string tip04;
        //5=>宠物产卵	* 强化大师任务 27
        public string tip05;
        //6=>宠物融合	* 强化大师任务 27
        public string tip06;
        //7=>宠物进阶	* 强化大师任务 27
        public string tip07;
        //8=>英雄强化	* 强化大师任务 26
        public string tip08;
        //9=>英雄进色	* 强化大师任务 26
        public string tip09;
        //10=>英雄进阶 * 强化大师任务 26
        public string tip10;
        //11=>重生熔炼 * 强化大师任务 26
        public string tip11;
        //12=>重生重铸 * 强化大师任务 26
        public string tip12;
        //13=>重生天赋 * 强化大师任务 26
        public string tip13;
        //14=>符文抽卡	* 强化大师任务
        public string tip14;
        //15=>符文强化	* 强化大师任务
        public string tip15;
        //16=>符文熔炼	* 强化大师任务
        public string tip16;
        //17=>符文宝库	* 宝库开启
        public string tip17;
        //18=>神树培养	*兑换
        public string tip18;
        //19=>神树兑换	*兑换
        public string tip19;
        //20=>幽灵塔   *幽灵塔次数提示
        public string tip20;
        //21=>苦痛 *打完当前章节boss
        public string tip21;
        //22=>神树寄存 *寄存
        public string tip22;
        //23=>月卡续费 *续费提示
        public string tip23;

        public string tip24;
        public string tip25;
        public string tip26;
        public string tip27;
	}
}
