/*
 * Fills the per-language text tables with Traditional Chinese strings by overriding Init of its
 * base class Lang. Init builds four integer-keyed dictionaries in turn: mPublicDic for short
 * shared names such as resources, stats, grades and affixes; mViewDic for interface labels,
 * prompts and messages; mOtherDic, left empty; and mGuideDic for opening captions, stage-unlock
 * lines and a block of names. Scripted dialogue rows go through AddGuideData into mGuideData,
 * which keeps each row as a positional object array and ignores repeated ids. Init allocates the
 * four dictionaries itself but not mGuideData, so that table must already exist when Init runs.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// 語言定義——繁體中文
    /// ヽ(￣ω￣(￣ω￣〃)ゝ
    /// </summary>
    public class ChineseTraditional : Lang
    {
        /// <summary>
        /// Does no work of its own. In C# the base-class constructor runs before this empty body,
        /// and every entry below is written by Init, so lookups find this text only after Init has
        /// run.
        /// </summary>
        public ChineseTraditional()
        {

        }

        /// <summary>
        /// Each of the four dictionaries is replaced by a new instance before it is filled, so a
        /// second call to Init rebuilds them instead of throwing on duplicate keys. mGuideData is
        /// not replaced. On a repeat call every AddGuideData id already exists, so the check there
        /// keeps the rows from the first call. Within one call, adding a key twice to the same
        /// dictionary makes Dictionary.Add throw ArgumentException, which stops Init and leaves
        /// every later table unfilled.
        /// </summary>
        protected override void Init()
        {
            // Assigning a new dictionary rather than clearing the old one means any reference to
            // the previous table held elsewhere still sees the previous contents.
            mPublicDic = new Dictionary<int, string>();
            //--- 通用名稱 ---
            mPublicDic.Add(1009,"{1}的滑板鞋,{2}好用, 確定要{3}嗎?");
            // Keys 1 to 8 hold short item names. Their wording is repeated literally inside
            // mViewDic messages, for example key 1's text inside 94, 95 and 103, so renaming an
            // item here leaves those messages unchanged.
            mPublicDic.Add(1, "幻神石");
            mPublicDic.Add(2, "銅幣");
            mPublicDic.Add(3, "友情點");
            mPublicDic.Add(4, "強化石");
            mPublicDic.Add(5, "榮譽");
            mPublicDic.Add(6, "挑戰券");
            mPublicDic.Add(7, "月卡");
            mPublicDic.Add(8, "季卡");

            // Keys 10 to 19 are two-character stat labels. Key 20 is never added. The indexer
            // throws KeyNotFoundException for a key that was never added, while TryGetValue
            // returns false.
            mPublicDic.Add(10, "等級");
            mPublicDic.Add(11, "體力");
            mPublicDic.Add(12, "攻擊");
            mPublicDic.Add(13, "防禦");
            mPublicDic.Add(14, "攻速");
            mPublicDic.Add(15, "暴擊");
            mPublicDic.Add(16, "抵抗");
            mPublicDic.Add(17, "命中");
            mPublicDic.Add(18, "爆傷");
            mPublicDic.Add(19, "閃避");

            // Keys 71 to 73 are longer spellings of the labels at 18, 14 and 15. They sit under
            // separate keys, so the short and long forms can be edited independently. 74 has the
            // same text as view key 895.
            mPublicDic.Add(71, "暴擊傷害");
            mPublicDic.Add(72, "攻擊速度");
            mPublicDic.Add(73, "暴擊率");
            mPublicDic.Add(74, "吸血");

            // Keys 21 to 30 are ten two-character titles. The text of 21 is echoed in guide rows
            // 243 and 252 to 254, which refer to it by wording only, not by key.
            mPublicDic.Add(21, "永生");
            mPublicDic.Add(22, "猛襲");
            mPublicDic.Add(23, "狂暴");
            mPublicDic.Add(24, "殺戮");
            mPublicDic.Add(25, "迅猛");
            mPublicDic.Add(26, "鷹眼");
            mPublicDic.Add(27, "堅固");
            mPublicDic.Add(28, "抵禦");
            mPublicDic.Add(29, "幻影");
            mPublicDic.Add(30, "嗜血");

            // １.【普通】(白色) ２.【魔法】(绿色) ３.【精良】(蓝色) ４.【英雄】(紫色) ５.【史詩】(橙色)
            mPublicDic.Add(31, "普通");
            // Keys 31 to 35 hold the five grades in the order numbered in the comment above, so
            // grade n from 1 to 5 lands on key 30 + n. Grade 3 gives key 33.
            mPublicDic.Add(32, "魔法");
            mPublicDic.Add(33, "精良");
            mPublicDic.Add(34, "英雄");
            mPublicDic.Add(35, "史詩");

            // 36 and 37 are the two opposing side labels. They follow the grades directly, so keys
            // 38 to 40 are never added.
            mPublicDic.Add(36, "我方");
            mPublicDic.Add(37, "敵方");


            // Keys 41 to 47 are seven adjective forms ending in 的, which read before a noun. Keys
            // 48 to 50 are never added, so this set is shorter than the ten titles at 21 to 30 and
            // cannot be indexed in step with them.
            mPublicDic.Add(41, "強韌的");
            mPublicDic.Add(42, "猛烈的");
            mPublicDic.Add(43, "結實的");
            mPublicDic.Add(44, "急速的");
            mPublicDic.Add(45, "致命的");
            mPublicDic.Add(46, "精巧的");
            mPublicDic.Add(47, "抵抗的");

            // Keys 51 to 56 are six jade items: a general one at 51, then fire, water, wind, light
            // and dark. View keys 341 to 345 put water first and fire second, so one offset does
            // not pick the same element in both ranges.
            mPublicDic.Add(51, "魔力勾玉");
            mPublicDic.Add(52, "火之勾玉");
            mPublicDic.Add(53, "水之勾玉");
            mPublicDic.Add(54, "風之勾玉");
            mPublicDic.Add(55, "光之勾玉");
            mPublicDic.Add(56, "暗之勾玉");


            //--- UI顯示語言 ---
            mViewDic = new Dictionary<int, string>();
            // mViewDic holds interface text grouped in blocks under the headings. Keys are not
            // dense; for example 20, 60 and 90 are never added.
            mViewDic.Add(11, "（禮物最多可保存7天）");
            mViewDic.Add(12, "您當前沒有可領取的友情點數，快讓您的好友贈送吧！");
            mViewDic.Add(13, "您當前沒有禮物可收取！");
            mViewDic.Add(14, "榮譽點");
            // Unlike the hex-coded tags in 201, the brackets in 15 and 16 enclose a word rather
            // than a color code.
            mViewDic.Add(15, "[式神]倉庫已滿，無法繼續收取。");
            mViewDic.Add(16, "[御守]倉庫已滿，無法繼續收取。");
            mViewDic.Add(17, "沒有郵件");

            //登入
            mViewDic.Add(21, "密碼");
            mViewDic.Add(22, "QQ(註冊)");
            // 23 to 25 and 35 are four short status words. 35 sits apart from the other three, so
            // no contiguous key range covers all four.
            mViewDic.Add(23, "爆滿");
            mViewDic.Add(24, "繁忙");
            mViewDic.Add(25, "維護");
            mViewDic.Add(26, "上次登入");
            mViewDic.Add(27, "服務器列表");
            mViewDic.Add(28, "服務器信息");
            // 29 to 31 and 34 are prompts for an input left empty. 34 comes after the loading
            // messages at 32 and 33.
            mViewDic.Add(29, "得輸入名字哦~");
            mViewDic.Add(30, "得輸入密碼哦~");
            mViewDic.Add(31, "得輸入QQ號哦~");
            mViewDic.Add(32, "正在加載數據....");
            mViewDic.Add(33, "正在進入遊戲...");
            mViewDic.Add(34, "請輸入遊戲暱稱~~");
            mViewDic.Add(35, "流暢");
            mViewDic.Add(36, "确定要删除账号？");
            // The trailing \n in 37 means any text appended after it starts on a new line.
            mViewDic.Add(37, "迁移码已复制.\n");
            mViewDic.Add(38, "是否确定删除所有服务器的全部游戏数据？删除后数据无法复原，请谨慎操作。");
            mViewDic.Add(39, "數據已經刪除了。可以用新的帳號進行遊戲了。");
            mViewDic.Add(40, "请输入迁移码");
            //商店
            mViewDic.Add(41, "確認出售{0}?");
            mViewDic.Add(42, "看起來修行還是不夠呢~");
            mViewDic.Add(43, "獲得更強大的式神！讓通關更加輕鬆！");
            mViewDic.Add(44, "極品御守讓你的式神如虎添翼！");
            mViewDic.Add(45, "升級式神技能，壓倒性的輸出不是夢！");
            //好友
            mViewDic.Add(46, "是否添加");
            // 52 is added right after 46 although its key is larger; Dictionary lookup does not
            // depend on insertion order. 46 and 52 are the two halves of the question that 269
            // holds as one string with a {0} slot. A caller can either join 46, a name and 52, or
            // format 269.
            mViewDic.Add(52, "為好友？");
            mViewDic.Add(47, "當前好友數量：");
            // 48 takes one argument in {0}. If a string like this is passed to string.Format, any
            // literal brace must be doubled as {{ or }}, or the call throws FormatException.
            mViewDic.Add(48, "恭喜您：{0}已發送到收件箱！");
            mViewDic.Add(49, string.Empty);
            mViewDic.Add(50, "申請成功");

            mViewDic.Add(51, "消耗：");
            // 53 and 54 end without punctuation. 192 and 483 hold a longer form of 54's message,
            // each under its own key.
            mViewDic.Add(53, "挑戰次數不足");
            mViewDic.Add(54, "體力不足");
            mViewDic.Add(55, "挑戰次數：");

            //掃蕩
            mViewDic.Add(56, "當前難度關卡的掃蕩開啟啦~快去體驗吧~");
            // 57 is the negative counterpart of 56. Both are full sentences with no slot.
            mViewDic.Add(57, "只有打通當前難度副本才可以掃蕩哦~親~");
            //試煉之塔
            mViewDic.Add(61, "階段獎勵");
            mViewDic.Add(62, "當前所在層 ：");
            // 63 has two slots. With {0} = 3 and {1} = 10 it reads 通關 3-10 BOSS獎勵. The hyphen
            // between them is literal text.
            mViewDic.Add(63, "通關 {0}-{1} BOSS獎勵");
            mViewDic.Add(64, "BOSS獎勵");
            //幻之淵_賽季排名
            mViewDic.Add(65, "賽季排名");
            mViewDic.Add(66, "排名");
            mViewDic.Add(67, "玩家名字");
            mViewDic.Add(68, "最高層數");
            mViewDic.Add(69, "到達時間");
            mViewDic.Add(70, "本賽季獎勵");
            mViewDic.Add(71, "上次賽季排名");
            mViewDic.Add(72, "只能開啓一個獎勵包");
            mViewDic.Add(73, "需要點數 ");
            mViewDic.Add(74, "剩餘兌換點");
            mViewDic.Add(75, "該寶箱可獲得隨機道具一件");


            //試煉塔 規則
            mViewDic.Add(76,"[ffc600]18級（含18級）以上[-]的玩家可參加試煉塔。\n");
            // 76 to 81 each end in \n, so appending them in key order gives six lines: 76 without
            // a leading asterisk, then five starred rules. By 77's own figures, 15 floors of 10
            // stages make 150 stages. With stages 5 and 10 of each floor being boss stages, that
            // is 30 boss stages.
            mViewDic.Add(77,"*試煉塔一共十五層，每層10小關，其中第5、10小關為BOSS關，合計150關。\n");
            mViewDic.Add(78, "*試煉塔[ffc600]每個月刷新[-]一次，試煉塔在每個月重置當天的[ffc600]21：00進行重置[-]。\n");
            mViewDic.Add(79, "*在限制時間內擊敗每層的對手即可通過該層。\n");
            mViewDic.Add(80, "*試煉塔[ffc600]不可尋求好友的協助[-]\n");
            // By the text of 81, a stage reward comes every 5 stages. Over the 150 stages named in
            // 77 that gives 30 such rewards.
            mViewDic.Add(81, "*每通過[ffc600]5關[-]可領取額外的[ffc600]階段獎勵[-]。\n");
            mViewDic.Add(82,"重置時間");
            mViewDic.Add(83,"個人最高層數：");
            mViewDic.Add(84, "本層守衛者：");
            mViewDic.Add(85, "關卡獎勵：");
            // 86 takes the floor number. {0} = 12 reads 試煉塔第12層.
            mViewDic.Add(86, "試煉塔第{0}層");
            mViewDic.Add(87, "天");
            mViewDic.Add(88, "歷史最高排位");
            mViewDic.Add(89, "試煉塔規則");

            //购买
            mViewDic.Add(91, "購買失敗！");
            // 92 and 95 report a shortage without a slot, while 93 and 94 take the price in {0}.
            mViewDic.Add(92, "榮譽值不足");
            mViewDic.Add(93, "用{0}榮譽購買嗎？");
            mViewDic.Add(94, "用{0}幻神石購買嗎？");
            mViewDic.Add(95, "幻神石不足");
            // 96 takes two arguments, days first and then count. {0} = 7 and {1} = 3 read 7天限購3次.
            // 1014 has the same shape, with 日 and spaces around {1}.
            mViewDic.Add(96, "{0}天限購{1}次");
            mViewDic.Add(97, "次");
            mViewDic.Add(98, "本日限購{0}次");
            mViewDic.Add(99, "不足1天");
            // 101 and 1153 say the same thing with different spacing around {0}. They are separate
            // keys, so a change to one does not reach the other.
            mViewDic.Add(101,"還剩{0}天");
            mViewDic.Add(102,"購買次數不足");
            mViewDic.Add(103,"幻神石不夠啦！還想要更多！");

            //技能
            mViewDic.Add(111, "除領袖技能外，其他技能上限為7級。");
            // 111 and 112 state the rule in words only. The cap of 7 is literal text, not a
            // placeholder.
            mViewDic.Add(112, "每次升級時會隨機提升任意技能的等級。");
            mViewDic.Add(113, "升級費用");
            mViewDic.Add(114, "未選擇需要升級的式神！");
            mViewDic.Add(115, "未選擇需要升級式神技能的材料！");
            // 116 wraps only the currency name in a color tag: a six-digit hex code in brackets
            // opens the colored span and [-] closes it.
            mViewDic.Add(116, "[ffff00]銅幣[-]不足！");
            mViewDic.Add(117, "暫無可選材料");

            //強化,進化學習的東西
            mViewDic.Add(121, "經驗值");
            // 122 to 125 pad two-character labels with three spaces. 391 to 395 carry the same
            // words padded with two spaces, plus 392 for stars. Changing the padding of one set
            // leaves the other untouched.
            mViewDic.Add(122, "等   級");
            mViewDic.Add(123, "攻   擊");
            mViewDic.Add(124, "體   力");
            mViewDic.Add(125, "防   御");

            // 126 combines a tag with \n, so the colored heading sits on its own line above the
            // plain second line.
            mViewDic.Add(126, "[ffff00]突破進化限制的道具[-]\n可在榮譽商店中購買");
            mViewDic.Add(127, "強化費用");
            mViewDic.Add(128, "選擇需要強化的式神");
            mViewDic.Add(129, "缺少材料式神");
            // The 100% in 131 is literal. Composite formatting treats only braces as special, so a
            // % sign needs no escaping even where a string is formatted.
            mViewDic.Add(131, "本次強化式神的結果，將導致進化槽的增長超過100%，溢出部分的進化點將無法保留，是否繼續？");
            mViewDic.Add(132, "本次進化不吞噬式神，只消耗[ffff00]進化材料[-]，進化點清零，確認進化？");
            mViewDic.Add(133, "[ffff00]進化度[-]不足！");
            mViewDic.Add(134, "[ffff00]進化材料[-]不足！");
            // 135 is a plain yes/no question with no slot, unlike 335 and 708, which include a
            // price.
            mViewDic.Add(135, "被吞噬式神含高星級式神，是否確認強化？");
            //強化
            mViewDic.Add(136, "式神已經達到最大等級，強化不會再獲得經驗，確定要強化嗎？");

            //技能學習
            mViewDic.Add(137,"技能升級條件");
            // 138 describes the same rule as 112 from the material side. Both are fixed text.
            mViewDic.Add(138, "式神吃掉其他同名式神或溫泉饅頭後可隨機使一個技能等級+1");
            mViewDic.Add(139, "沒有可自動添加的式神");
            // 141 uses an upper-case hex code where most tags here are lower-case. Both spellings
            // occur in the table; 350 also uses upper case.
            mViewDic.Add(141, "您丫真無聊,[FF99FF]到底召不召[-]?");

            //召喚
            mViewDic.Add(142, "救世主之證");
            // 143 states its minimum of 3 stars in the text itself, not through a slot.
            mViewDic.Add(143, "必獲3星或以上式神");
            mViewDic.Add(144, "星");
            mViewDic.Add(145, "持有");
            mViewDic.Add(146, "神秘召喚");
            mViewDic.Add(147, "友情召喚");
            mViewDic.Add(148, "免費");
            mViewDic.Add(149, "距離下次免費召喚");
            mViewDic.Add(151, "可立即進行召喚：");
            mViewDic.Add(152, "可以召喚：");
            // 153 has four slots: {0} is the price inside the tag, {1} the currency name, and {2}
            // and {3} the star range. With 300, key 1's name, 3 and 5 it reads
            // 花費[ffff00]300[-]幻神石可以召喚3~5星同伴，是否召喚？. Formatting it with fewer than four arguments
            // throws FormatException.
            mViewDic.Add(153, "花費[ffff00]{0}[-]{1}可以召喚{2}~{3}星同伴，是否召喚？");
            mViewDic.Add(154, "[ffff00]{0}[-]不足！");
            mViewDic.Add(155, "[ffff00]召喚書[-]不足！");
            mViewDic.Add(156, "[ffff00]喚神門[-] 完成任意三次戰鬥後開啓！");
            // 157 to 159 are unit words for hours, minutes and seconds. If a remaining time of
            // 3725 seconds is split into those units, it reads 1小時2分5秒.
            mViewDic.Add(157, "小時");
            mViewDic.Add(158, "分");
            mViewDic.Add(159, "秒");

            //幻之許願池
            mViewDic.Add(161, "（免費/次)");
            // 162 takes the number of free uses in {0}. 161 has no slot.
            mViewDic.Add(162, "(免費{0}次)");
            mViewDic.Add(163, "開始搖獎嗎？");
            mViewDic.Add(164, "幻神石不足");
            mViewDic.Add(165, "距下次免費許願還需：");
            mViewDic.Add(166, "花費");

            //組隊
            mViewDic.Add(171, "競技場");
            // 172 and 831 hold the same single character under two keys.
            mViewDic.Add(172, "無");
            mViewDic.Add(173, "材料怪不能上陣哦~");
            mViewDic.Add(174, "陣容已滿哦~");
            // 175 and 176 are one-character range labels. The two-character forms are at 346 and
            // 347.
            mViewDic.Add(175, "遠");
            mViewDic.Add(176, "近");
            mViewDic.Add(177, "援助式神");
            mViewDic.Add(178, "領袖技能:");
            mViewDic.Add(179, "邀請好友協助獲取友情值");
            mViewDic.Add(181, "測試副本1W");
            mViewDic.Add(182, "測試副本10W");
            mViewDic.Add(183, "在戰鬥中邀請好友幫助吧!");
            mViewDic.Add(184, "當前戰鬥中無法得到好友的幫助!");
            // 185 fixes the streak count at 2 in the text and takes only the reward in {0}. 186
            // takes the count in {0} and the reward in {1}.
            mViewDic.Add(185, "[00ff00]2連勝時{0}[-]追加獲得");
            // 186 and 832 hold identical text, so either key gives the same result. {0} = 5 and
            // {1} = 100 read [00ff00]5連勝時100[-]追加獲得.
            mViewDic.Add(186, "[00ff00]{0}連勝時{1}[-]追加獲得");
            mViewDic.Add(187, "對手沒有防守陣容，無法決鬥。");
            mViewDic.Add(188, "戰鬥組錯誤。");
            mViewDic.Add(189, "關卡錯誤！");

            mViewDic.Add(191, "至少選擇一個式神");
            mViewDic.Add(192, "體力不足, 快去商店看看吧~");
            // The \n in 193 splits the two words onto two lines of the same text.
            mViewDic.Add(193, "選擇\n上陣");
            mViewDic.Add(194, "敵人很強大，隊友還有空缺，可以召喚新的式神，是否繼續？");
            mViewDic.Add(195, "是否消耗5倍體力進行戰鬥，勝利後獲得5倍的獎勵？");

            //背包
            mViewDic.Add(201, "[ffff00]式神[-]倉庫已滿，將無法繼續獲得新的式神，是否繼續？");
            // 201 has no slot, while 202 puts the category name in {0}. Both end in a yes/no
            // question.
            mViewDic.Add(202, "[ffff00]{0}[-]御守倉庫已滿，無法繼續獲得同類御守，是否繼續？");
            mViewDic.Add(203, "可裝備提升式神實力。");
            // 204 and 227 differ only by the space after the colon. Each takes the price in {0};
            // 500 reads 出售價格：[f0ff00]500[-] 銅幣.
            mViewDic.Add(204, "出售價格：[f0ff00]{0}[-] 銅幣");

            mViewDic.Add(205, "恭喜獲得新獎勵!!!");
            mViewDic.Add(206, "恭喜獲得");
            mViewDic.Add(207, "持有式神數量");
            mViewDic.Add(208, "確定擴大式神欄嗎？");
            mViewDic.Add(209, "欄");
            // 211 and 213 are the same expansion question with the currency name fixed in the
            // text. Only the amount comes through {0}.
            mViewDic.Add(211, "要使用{0}銅幣來進行擴大嗎？");
            mViewDic.Add(212, "銅幣不足");
            mViewDic.Add(213, "要使用{0}幻神石來進行擴大嗎？");
            // 214 to 218 and 222 are role labels. 219 to 221 sit between them with unrelated text,
            // so the six roles do not form one contiguous key range.
            mViewDic.Add(214, "材料型");
            mViewDic.Add(215, "攻擊型");
            mViewDic.Add(216, "體力型");
            mViewDic.Add(217, "輔助型");
            mViewDic.Add(218, "防禦型");

            mViewDic.Add(219, "靈力消耗：");
            mViewDic.Add(221, "我們立即前往珊瑚所在的區域吧");
            mViewDic.Add(222, "治療型");

            mViewDic.Add(223, "點擊可以查看在戰鬥中可獲得的道具或式神。");
            mViewDic.Add(224, "點擊可以打開遊戲設置菜單。");
            mViewDic.Add(225, "點擊“圖鑒”按鈕可以查看全部式神的信息哦");
            mViewDic.Add(226, "點擊自動戰鬥按鈕可以讓式神自動釋放技能");
            mViewDic.Add(227, "出售價格： [f0ff00]{0}[-] 銅幣");

            //關卡
            mViewDic.Add(231, "歡迎來到");
            mViewDic.Add(232, "親~明天再來噢~");
            mViewDic.Add(233, "首次過關獎勵");
            mViewDic.Add(234, "通關獎勵");
            mViewDic.Add(235, "關卡掉落");
            mViewDic.Add(236, "件套");
            mViewDic.Add(237, "獎勵已發送至郵箱，請注意查收！");
            mViewDic.Add(238, "剩餘挑戰次數：");
            mViewDic.Add(239, "每日");
            // 2391 to 2398 start with the digits 239, so numerically they come after 2390 and do
            // not take any three-digit key. 2391 holds the word for open, and 2392 to 2398 hold
            // Monday through Sunday.
            mViewDic.Add(2391, "開放");
            // With Monday as 1 through Sunday as 7, day d maps to 2391 + d; Friday, 5, gives 2396.
            // System.DayOfWeek numbers Sunday as 0, so adding it directly would give 2391 for
            // Sunday instead of 2398. Sunday has to be counted as 7.
            mViewDic.Add(2392, "周一");
            mViewDic.Add(2393, "周二");
            mViewDic.Add(2394, "周三");
            mViewDic.Add(2395, "周四");
            mViewDic.Add(2396, "周五");
            mViewDic.Add(2397, "周六");
            mViewDic.Add(2398, "周日");


            // 240 carries the meaning of 237 in different wording. Both exist as separate keys.
            mViewDic.Add(240, "獎勵已經發送到郵箱，請查收");

            //招財貓
            mViewDic.Add(241, "點擊招財貓獲得大量銅幣！");
            mViewDic.Add(242, "今日次數已用完。！");
            mViewDic.Add(243, "明天再來吧,喵~");
            // 244 puts spaces inside the tag around {0}. With 50 it reads 要消耗[ffff00] 50
            // [-]幻神石來搖取大量銅幣嗎？！.
            mViewDic.Add(244, "要消耗[ffff00] {0} [-]幻神石來搖取大量銅幣嗎？！");

            //紅石礦脈
            mViewDic.Add(245, "幻神石收集");
            // 246 has a run of spaces inside the parentheses and no slot, so formatting puts no
            // value there. The hourly amount is not part of this string either.
            mViewDic.Add(246, "個/小時(剩餘時間            )");
            mViewDic.Add(247, "最大儲存");
            mViewDic.Add(248, "個");

            //藏寶船
            mViewDic.Add(249, "銅幣收集");

            //居酒屋
            mViewDic.Add(251, "人物等級達到[ffff00] {0} [-]級開啓！");
            // 252 is a short notice with no level. 251, 317 and 809 are the templates that take a
            // level in {0}.
            mViewDic.Add(252, "幻之淵開啓");

            //好友
            mViewDic.Add(261, "玩家暱稱");
            // 262 and 263 label guild sections even though they sit in the friends block. Only the
            // key decides lookup.
            mViewDic.Add(262, "工會信息");
            mViewDic.Add(263, "工會成員");
            mViewDic.Add(264, "最近登入：");
            // 265 takes a rank in {0}. 3 reads [FFFF00]3[-]名獎勵.
            mViewDic.Add(265, "[FFFF00]{0}[-]名獎勵");
            // 275 is added between 265 and 266. Its position in the source has no effect on
            // lookup.
            mViewDic.Add(275, "是否從好友列表中刪除{0}");
            mViewDic.Add(266, "Lv.9 驚抓抓小老師");
            mViewDic.Add(267, "最近登入：1小時前");
            mViewDic.Add(268, "需要輸入暱稱,才好查找~");
            // 269 is the one-string form of the question split across 46 and 52. {0} takes the
            // nickname.
            mViewDic.Add(269, "是否添加 {0} 為好友");
            mViewDic.Add(271, "找不到該好友");
            mViewDic.Add(272, "請添加好友！");
            mViewDic.Add(273, "收到的邀請：");

            mViewDic.Add(281, "請輸入文字");
            mViewDic.Add(282, "敬請期待！");

            //喇叭
            mViewDic.Add(283, "【通知】 ");
            // 283 ends with a space, so text appended to it stays separated. 284 to 288 are five
            // titles under consecutive keys.
            mViewDic.Add(284, "傳奇");
            mViewDic.Add(285, "守護者");
            mViewDic.Add(286, "征服者");
            mViewDic.Add(287, "終結者");
            mViewDic.Add(288, "挑戰者");


            // The \n in 289 puts the parenthesized note on its own line.
            mViewDic.Add(289, "要暫時屏蔽此玩家嗎？\n（重新登入遊戲時，自動解除）");
            mViewDic.Add(291, "已屏蔽成功。");

            //勾玉合成
            mViewDic.Add(301, "只有初級或中級勾玉可以合成。");
            // 302 is a bare shortage message. 301 and 303 cover the type rule and the
            // confirmation.
            mViewDic.Add(302, "勾玉不足");
            mViewDic.Add(303, "是否確定要合成？");

            //便利店
            mViewDic.Add(311, "距下次刷新商品還需：");
            // 312 writes its cost inside the tag as literal text, so a different cost means
            // editing the string. 706 is the templated form, with {0}.
            mViewDic.Add(312, "要使用[ffff00]8[-]幻神石刷新目錄嗎");
            // 313 begins with no noun, so it reads as a suffix to a name placed before it.
            mViewDic.Add(313, "不足！");
            // 314 takes the amount in {0} and the currency name in {1}. 50 and key 2's name read
            // 用[ffff00]50[-]銅幣購買嗎？.
            mViewDic.Add(314, "用[ffff00]{0}[-]{1}購買嗎？");
            mViewDic.Add(315, "要使用[ffff00] {0} [-]個銅幣增加欄位嗎？");
            mViewDic.Add(316, "要使用[ffff00] {0} [-]個幻神石增加欄位嗎？");
            // 317 and 809 share the level slot {0}. 317 adds the building name in front.
            mViewDic.Add(317, "[ffff00]居酒屋[-] 人物等級到達[ffff00]{0}[-]級開啓！");
            mViewDic.Add(318, "更新");


            //式神資料

            mViewDic.Add(321, "英文名：");
            // 321 to 329 and 331 are profile field labels. Each ends in a full-width colon so a
            // value can follow directly. Key 330 is never added.
            mViewDic.Add(322, "日文名：");
            mViewDic.Add(323, "生日：");
            mViewDic.Add(324, "星座：");
            mViewDic.Add(325, "血型：");
            mViewDic.Add(326, "瞳色：");
            mViewDic.Add(327, "身高：");
            mViewDic.Add(328, "發色：");
            mViewDic.Add(329, "偶像：");

            mViewDic.Add(331, "害怕的東西：");
            // 332 to 334, 372 and 383 give reasons why a unit cannot be released. 372 and 383 hold
            // identical text.
            mViewDic.Add(332, "該式神是主要式神無法解除召喚");
            mViewDic.Add(333, "該式神處於鎖定狀態無法解除召喚");
            mViewDic.Add(334, "該式神處於防禦狀態無法解除召喚");
            // 335 takes the sale price in {0}. 708 says the same, with blank space after [-] where
            // the currency name appears in 335.
            mViewDic.Add(335, "是否以[ffff00]{0}[-]銅幣的價格出售式神？（該式神會永久消失）");

            mViewDic.Add(336, "設置主要式神");
            mViewDic.Add(337, "鎖定式神");
            // 341 to 345 list the element names in a different order from public keys 52 to 56:
            // here water is 341 and fire is 342.
            mViewDic.Add(341, "水");
            mViewDic.Add(342, "火");
            mViewDic.Add(343, "風");
            mViewDic.Add(344, "光");
            mViewDic.Add(345, "暗");
            // 346 and 347 are the two-character forms of 175 and 176.
            mViewDic.Add(346, "遠程");
            mViewDic.Add(347, "近戰");
            // 348 is a rate unit read after a number. 1.5 followed by it reads 1.5秒/次.
            mViewDic.Add(348, "秒/次");


            //覺醒
            mViewDic.Add(349, "覺醒開啓");
            // 351 has no slot and begins with 星, so it reads as a suffix after a star count. 5
            // followed by it reads 5星開啓.
            mViewDic.Add(351, "星開啓");
            mViewDic.Add(352, "覺醒技能");
            mViewDic.Add(353, "隊長技能");
            // 354 repeats 130 word for word under a different key.
            mViewDic.Add(354, "消耗：");
            mViewDic.Add(355, "覺醒所需勾玉不足");
            mViewDic.Add(356, "覺醒失敗");
            mViewDic.Add(357, "基本能力值大幅增加");
            mViewDic.Add(358, "將變身為有著固有名稱的式神");
            mViewDic.Add(359, "獲得技能");
            mViewDic.Add(361, "覺醒後無新技能");
            mViewDic.Add(362, "覺醒完成");
            mViewDic.Add(363, "無法覺醒");

            //強化進化設定界面
            mViewDic.Add(364, "強化順序");
            mViewDic.Add(365, "進化順序");
            mViewDic.Add(366, "屬性");
            mViewDic.Add(367, "最近使用");

            //打效果
            mViewDic.Add(368, "按照關卡的順序，依次掉落1~6號御守。");
            // 369 is a suffix for a charm number. 3 followed by it reads 3號御守, matching the
            // numbering 1 to 6 given in 368.
            mViewDic.Add(369, "號御守");
            mViewDic.Add(370, "小貼士");

            //戰鬥中上一個技能
            mViewDic.Add(371, "戰鬥中釋放該技能,需要消耗: [FF9933]{0}[-] 靈力值");

            //工會戰
            mViewDic.Add(372, "該式神處於公會戰防禦狀態無法解除召喚");

            //工會親和
            mViewDic.Add(381, "覺醒");
            mViewDic.Add(382, "大幅提升基礎屬性");
            mViewDic.Add(383, "該式神處於公會戰防禦狀態無法解除召喚");

            //new
            mViewDic.Add(391, "等  級");
            mViewDic.Add(392, "星  級");
            mViewDic.Add(393, "攻  擊");
            mViewDic.Add(394, "體  力");
            mViewDic.Add(395, "防  御");

            //進化
            mViewDic.Add(396, "進化費用");
            // 397 and 398 are the evolution counterparts of 114 and 115 in the skill block.
            mViewDic.Add(397, "未選擇需要進化的式神！");
            mViewDic.Add(398, "材料式神不滿足！");

            // The text 進化費用 is stored six times, at 396, 399, 405, 406, 417 and 418. Each key is
            // independent, so editing one leaves the others as they are.
            mViewDic.Add(399, "進化費用");
            mViewDic.Add(401, "本次進化吞噬式神，確認進化？");
            // 402 takes the star count in {0}. 6 reads 當前式神已經達到最大星級!! 6星!!!.
            mViewDic.Add(402, "當前式神已經達到最大星級!! {0}星!!!");
            // 403 takes the current level in {0} and the cap in {1}. 40 and 60 read 式神滿級才能進化!
            // 這貨才Lv.40/Lv.60.
            mViewDic.Add(403, "式神滿級才能進化! 這貨才Lv.{0}/Lv.{1}");
            mViewDic.Add(404, "材料式神,哼哼!");
            mViewDic.Add(405, "進化費用");

            mViewDic.Add(406, "進化費用");
            mViewDic.Add(407, "進化條件");
            // 408 states the rule as text only. The +1 is literal.
            mViewDic.Add(408, "式神滿級後吃掉若干數量的同星級式神可進化，進化後星級+1");

            //融合
            mViewDic.Add(411, "融合費用");
            // 412 to 416 cover the fusion prompts: choosing, not meeting the requirement,
            // confirming, no match, and a choice between several matches.
            mViewDic.Add(412, "請確定希望用來融合的式神");
            mViewDic.Add(413, "融合條件式神不滿足");
            mViewDic.Add(414, "確定要融合所選式神麼？");
            mViewDic.Add(415, "沒有符合融合要求的式神！");
            mViewDic.Add(416, "有多個符合要求的式神，請選擇參與融合的式神");

            mViewDic.Add(417, "進化費用");
            mViewDic.Add(418, "進化費用");
            mViewDic.Add(421, "拆解獲得");
            mViewDic.Add(422, "拆解列表");
            mViewDic.Add(423, "兌換列表");
            // 424 and 429 keep trailing spaces inside the value. Trimming them changes the width
            // of the stored text.
            mViewDic.Add(424, "剩餘：       ");
            mViewDic.Add(425, "請選擇要兌換的物品！");
            mViewDic.Add(426, "確定要兌換所選物品嗎？");
            mViewDic.Add(427, "道具不足！");
            mViewDic.Add(428, "剩餘刷新次數：");
            mViewDic.Add(429, "拆解費用      ");
            //拆解
            mViewDic.Add(431, "請選擇要拆解的式神！");
            // 432 mirrors 414, with dismantling in place of fusion.
            mViewDic.Add(432, "確定要拆解所選式神麼？");
            mViewDic.Add(433, "欄位已滿");

            //御守
            mViewDic.Add(441, "套裝屬性");
            // 442 takes the sale price in {0}. 453 to 455 use the same pattern for removal.
            mViewDic.Add(442, "要以[ffff00]{0}[-]個銅幣價格進行出售嗎？");
            mViewDic.Add(443, "請選擇御守。");
            mViewDic.Add(444, "強化成功時");
            // The \n in 445 puts the drop note on a second line below the colored heading.
            mViewDic.Add(445, "[ffff00]提高御守強化率[-]\n掉落信息：地獄難度副本");
            mViewDic.Add(446, "即將出現追加屬性!");
            mViewDic.Add(447, "即將強化追加屬性");
            mViewDic.Add(448, "強化石不足，無法使用。");
            mViewDic.Add(449, "已達到最大等級");

            //御守鑲嵌
            mViewDic.Add(451, "要鑲嵌御守嗎?\n(鑲嵌後將綁定)");
            // 452 is the replacing case: its text says the charm already set will be lost.
            mViewDic.Add(452, "已鑲嵌的御守將消失，是否鑲嵌?");
            // 453, 454 and 455 hold identical text. Each takes the price in {0}.
            mViewDic.Add(453, "要以[ffff00]{0}[-]個銅幣解除御守嗎？");
            mViewDic.Add(454, "要以[ffff00]{0}[-]個銅幣解除御守嗎？");
            mViewDic.Add(455, "要以[ffff00]{0}[-]個銅幣解除御守嗎？");
            mViewDic.Add(456, "御守");

            //教學
            mViewDic.Add(461, "<點擊螢幕繼續>");

            //副本
            mViewDic.Add(471, "通關獎勵");
            // 472 to 474 start with a space and wrap the level in parentheses, so they can follow
            // a stage name directly. 476 to 478 are the bare words.
            mViewDic.Add(472, " (普通難度)");
            mViewDic.Add(473, " (困難難度)");
            mViewDic.Add(474, " (地獄難度)");
            mViewDic.Add(475, "掉落信息");
            mViewDic.Add(476, "普通");
            mViewDic.Add(477, "困難");
            mViewDic.Add(478, "地獄");

            //活動
            mViewDic.Add(479, "您丫真無聊,快去[FF99FF]闖關[-]吧");

            //戰鬥斷線
            mViewDic.Add(481, "哼! 哼哼!");
            mViewDic.Add(482, "想要我的寶藏嗎？");
            // 483 repeats 192 word for word.
            mViewDic.Add(483, "體力不足, 快去商店看看吧~");
            mViewDic.Add(484, "尚未解鎖難度。");

            //facebook
            mViewDic.Add(491, "登入第    天");

            //資料
            mViewDic.Add(501, "已是當前頭像，請選擇其他頭像。");
            // 502 to 504 are setting labels with no slot.
            mViewDic.Add(502, "效果音");
            mViewDic.Add(503, "背景音");
            mViewDic.Add(504, "BOSS出場動畫");
            mViewDic.Add(505, "是否要切換帳號？");
            mViewDic.Add(506, "重新登入");
            mViewDic.Add(507, "熱酷客服 : obvara.service@support.example");
            mViewDic.Add(508, "暱稱: ");
            mViewDic.Add(509, "請輸入角色暱稱");
            //暱稱修改
            mViewDic.Add(511, "需要花費： 200");
            // 512 repeats 508 under a different key.
            mViewDic.Add(512, "暱稱: ");

            //設定
            mViewDic.Add(513, "聯繫我們");
            // 514 to 516 label the gift code dialog. 670 and 671 are a second pair of code
            // prompts.
            mViewDic.Add(514, "禮物碼");
            mViewDic.Add(515, "領取禮包");
            mViewDic.Add(516, "沒有禮物碼喔~");
            // 517 is one long paragraph with no \n. It is the only multi-sentence entry in this
            // block.
            mViewDic.Add(517, "Elmero Japan株式會社? 營業時間：平日10時30分~18時30分（週末兩日、年末年初、弊社的休息日除外） 請注意??我們會回覆您寄過來的郵件。?請確認郵件地址有無錯誤。以及進行了場所指定之類的情況下，為了能受到弊社發來的郵件（@elmero.example），請變更設定。如若和詢問相關的事，請用郵件在執行程序裡進行提問。因為根據所問的問題，有時需要花費時間調查，還請諒解。");

            //組隊
            mViewDic.Add(521, "至少選擇一個式神");
            // 522 joins the label and the word for none in one string. 178 and 523 hold the label
            // alone.
            mViewDic.Add(522, "領袖技能：無");
            mViewDic.Add(523, "領袖技能");
            mViewDic.Add(524, "請佈置防禦陣容！！！");


            //式神生日
            mViewDic.Add(531, "在生日當日的每場戰鬥中獲得被動增益效果：");
            // The label 領袖技能 is stored at 523, 532, 533, 1185 and 1302. All five are independent
            // keys.
            mViewDic.Add(532, "領袖技能");
            mViewDic.Add(533, "領袖技能");

            //網絡
            mViewDic.Add(541, "返值異常:");
            // 541 and 542 end with a colon so an error detail can follow.
            mViewDic.Add(542, "通訊異常:");

            // 543 separates the verb from the item name with a space and has no slot for the
            // amount.
            mViewDic.Add(543, "贈送了 幻神石");
            mViewDic.Add(544, "兌換成功");
            mViewDic.Add(545, "領取成功");

            mViewDic.Add(546, "戰鬥結果異常");

            //啓動讀取頁面
            mViewDic.Add(561, "正在加載資源...");
            // 561 and 562 are phase messages, and 564 and 565 are prefixes ending in a colon. 566
            // to 569 and 571 are five category words; 570 is never added.
            mViewDic.Add(562, "正在配置資源...");
            mViewDic.Add(563, "首次下載資源198.56MB，加載時間稍長請冒險家耐心等候。");
            mViewDic.Add(564, "正在下載:");
            mViewDic.Add(565, "正在加載:");
            mViewDic.Add(566, "場景");
            mViewDic.Add(567, "模型");
            mViewDic.Add(568, "聲音");
            mViewDic.Add(569, "特效");
            mViewDic.Add(571, "其他");

            //引导
            mViewDic.Add(581, "儲值(儲值;VIP)");
            // 582 to 589 name eight areas in the same order as guide keys 50 to 57, so guide key k
            // pairs with view key k + 532. 53 and 585 both name the same area.
            mViewDic.Add(582, "調查【遺忘之港】地區");
            mViewDic.Add(583, "調查【影之岩】地區");
            mViewDic.Add(584, "調查【靈王殿】地區");
            mViewDic.Add(585, "調查【終結之城】地區");
            mViewDic.Add(586, "調查【夢幻的劍聖】地區");
            mViewDic.Add(587, "調查【世界樹】地區");
            mViewDic.Add(588, "調查【大漩渦】地區");
            mViewDic.Add(589, "調查【戰艦之上】地區");



            // 591 to 605 come in pairs for each building: a tap prompt, then a level suffix with
            // no slot that reads after a level number, as in 10 followed by 592.
            mViewDic.Add(591, "點擊開啓【劍塚】");
            mViewDic.Add(592, "級開啓【劍塚】建築");
            mViewDic.Add(593, "點擊開啓【居酒屋】");
            mViewDic.Add(594, "級開啓【居酒屋】建築");
            mViewDic.Add(595, "點擊開啓【許願池】");
            mViewDic.Add(596, "級開啓【許願池】建築");
            mViewDic.Add(597, "點擊開啓【幻之淵】");
            mViewDic.Add(598, "級開啓【幻之淵】建築");
            mViewDic.Add(599, "點擊開啓【神殿】");
            // 601 follows 599 because 600 is never added, so the pair for this building is 599 and
            // 601. Every other pair in this run is n and n + 1.
            mViewDic.Add(601, "級開啓【神殿】建築");
            mViewDic.Add(602, "點擊開啓【試煉塔】");
            mViewDic.Add(603, "級開啓【試煉塔】建築");
            mViewDic.Add(604, "點擊開啓【紅石礦脈】");
            mViewDic.Add(605, "級開啓【紅石礦脈】建築");
            // 606 stands alone after the building pairs.
            mViewDic.Add(606, "新副本敬請期待，後續更精彩！");


            // 610 takes the amount in {0} and the item name in {1}.
            mViewDic.Add(610, "確定要購買 {0} {1}嗎？");
            mViewDic.Add(611, "每日登入可領取 {0} 幻神石");
            mViewDic.Add(612, "另贈送 {0} 幻神石，限首儲");
            // 613 and 614 put spaces after {0} and end without the rank name, so that name is not
            // part of these strings.
            mViewDic.Add(613, "再儲值{0}     就可以成為");
            mViewDic.Add(614, "再儲值{0}     或者達到20級就可以成為");
            mViewDic.Add(620, "活動時間");
            mViewDic.Add(621, "活動獎勵");
            mViewDic.Add(622, "活動內容");


            //VIP特权
            mViewDic.Add(630, "累計儲值 {0} 幻神石即可獲得該等級特權");
            // 631 to 642 and 649 are bullet lines starting with •. Each takes one number in {0}
            // inside a color tag.
            mViewDic.Add(631, "•每日可購買體力 [ffff00]{0}[-] 次");
            mViewDic.Add(632, "•每日招財貓可使用 [ffff00]{0}[-] 次");
            mViewDic.Add(633, "•每日副本關卡可挑戰 [ffff00]{0}[-] 次");
            mViewDic.Add(634, "•每日幻之淵可挑戰 [ffff00]{0}[-] 次");
            mViewDic.Add(635, "•活動幻之淵可挑戰 [ffff00]{0}[-] 次");
            mViewDic.Add(636, "•每日可免費許願 [ffff00]{0}[-] 次");
            // 637 and 639 put a literal % after the tag. {0} = 20 reads •紅石礦脈的幻神石補充速度提高
            // [ffff00]20[-] %.
            mViewDic.Add(637, "•紅石礦脈的幻神石補充速度提高 [ffff00]{0}[-] %");
            mViewDic.Add(638, "•紅石礦脈的幻神石收取量 [ffff00]{0}[-]");
            mViewDic.Add(639, "•藏寶船的銅幣補充速度提高 [ffff00]{0}[-] %");
            mViewDic.Add(640, "•藏寶船的銅幣收取量 [ffff00]{0}[-]");
            mViewDic.Add(641, "•每日神殿可刷新 [ffff00]{0}[-] 次");
            mViewDic.Add(642, "•每日御守寶箱可購買 [ffff00]{0}[-] 次");

            mViewDic.Add(643, "超值禮包");
            mViewDic.Add(644, "原價");
            mViewDic.Add(645, "現價");
            mViewDic.Add(646, "可購買");
            mViewDic.Add(647, "已購買");
            // 648 takes the pack name in {0}, between quotation marks.
            mViewDic.Add(648, "是否確認購買”{0}“？");
            mViewDic.Add(649, "•每日巫女之淚可購買 [ffff00]{0}[-] 次");
            mViewDic.Add(650,"每日任务也可以获得VIP经验哦~");


            // 660 to 666 are seven tab titles under consecutive keys.
            mViewDic.Add(660, "簽到福利");
            mViewDic.Add(661, "神之召唤");
            mViewDic.Add(662, "衝級福利");
            mViewDic.Add(663, "兌換禮包");
            mViewDic.Add(664, "月卡福利");
            mViewDic.Add(665, "首儲禮包");
            mViewDic.Add(666, "救世基金");
            // 667 takes a day count. 3 reads （3天後初始化）.
            mViewDic.Add(667, "（{0}天後初始化）");
            // 668 takes a month number with spaces between the characters. 674 and 686 hold
            // identical currency templates under two keys.
            mViewDic.Add(668, "{0} 月 份");
            mViewDic.Add(669, "距離領取還有：");
            mViewDic.Add(670, "請在下方輸入兌換碼內容。");
            mViewDic.Add(671, "請輸入兌換碼");

            //文本1
            mViewDic.Add(672, "購買        ，\n可立即獲得          幻神石\n以後{0}天，\n每日額外獲得          幻神石");
            //文本2
            mViewDic.Add(673, "月卡");
            //文本3
            mViewDic.Add(674, "港幣 {0}");


            //文本4
            mViewDic.Add(675, "十倍返還");
            //文本5
            mViewDic.Add(676, "[00ff00]{0}[-] 幻神石購買救世基金\n總計可獲得[fff000] {1}[-]幻神石");

            //文本6
            mViewDic.Add(677, "需達到[f39800]VIP{0}[-]方可購買\n當前VIP等級：VIP{1}");
            //文本7
            mViewDic.Add(678, "確認花費[ffff00]{0}[-]幻神石購買嗎？");
            //文本8
            mViewDic.Add(679, "分享給更多的小夥伴們，讓大家一起來遺忘者之鄉冒險吧！\n還有              等妳拿喲~");
            //文本9
            mViewDic.Add(680, "豐富獎勵");
            //文本10
            mViewDic.Add(681, "獎勵：");
            //文本11
            mViewDic.Add(682, "分享有禮");
            //文本12
            mViewDic.Add(683, "剩餘：{0} 天");
            //文本13
            mViewDic.Add(684, "購買           ，\n可立即獲得          幻神石\n以後每天（永久有效），\n每日額外獲得          幻神石");
            //文本14
            mViewDic.Add(685, "至尊卡");
            //文本15
            mViewDic.Add(686, "港幣 {0}");

            // 691 and 692 differ only in the resource name.
            mViewDic.Add(691, "再等會了親！幻神石還未到領取時間哦！");
            mViewDic.Add(692, "再等會了親！銅幣還未到領取時間哦！");

            mViewDic.Add(701, "您有可領取的獎勵");
            //通用語言
            mViewDic.Add(702, "類型");
            // 703 to 710 each put {0} inside the tag and leave a run of spaces after [-] with no
            // slot, so the resource name is not part of these strings.
            mViewDic.Add(703, "確認花費[ffff00] {0}[-]      嗎？");
            mViewDic.Add(704, "確認花費[ffff00] {0}[-]      進行購買嗎？");
            mViewDic.Add(705, "要消耗[ffff00] {0}[-]      來搖取大量    嗎？");
            mViewDic.Add(706, "要消耗[ffff00] {0}[-]      刷新目錄嗎？");
            mViewDic.Add(707, "要消耗[ffff00] {0}[-]      開始搖獎嗎？");
            // 708 places a \n before the parenthesized warning, which 335 keeps on one line.
            mViewDic.Add(708, "是否以[ffff00] {0}[-]      的價格出售該式神？\n（該式神會永久消失）");
            mViewDic.Add(709, "是否以[ffff00] {0}[-]      的價格出售御守？");
            mViewDic.Add(710, "是否以[ffff00] {0}[-]      的價格解除御守？");

            //式神類型說明
            mViewDic.Add(711, "材料式神");
            //文本
            mViewDic.Add(712, "吃掉它，可以獲得大量的經驗哦！");
            // 712 to 714 are three short descriptions following the heading at 711.
            mViewDic.Add(713, "殘忍的賣掉它，換取財富吧！喵嗚~");
            mViewDic.Add(714, "吃掉它，可以隨機提升1級式神的技能等級哦！");

            //副本評價
            mViewDic.Add(715, "評價");
            // 716 to 719 are rating labels, one per mode, each ending in a colon.
            mViewDic.Add(716, "副本評級：");
            mViewDic.Add(717, "幻之淵評價：");
            mViewDic.Add(718, "試練塔評價：");
            mViewDic.Add(719, "劍塚評價：");

            //VIP豪華禮包面板
            mViewDic.Add(720, "累計儲值");
            // 722 is a one-character connector with no slot.
            mViewDic.Add(721, "累計消費");
            mViewDic.Add(722, "至");

            mViewDic.Add(723, "您當前已儲值");
            mViewDic.Add(724, "再儲值");
            mViewDic.Add(725, "即可獲得獎勵");

            mViewDic.Add(726, "您當前已消費");
            // 727 repeats 724 word for word.
            mViewDic.Add(727, "再儲值");

            //新増（儲值回饋）
            mViewDic.Add(7271, "每日儲值");
            // 7272 takes a day number. 7271 to 7281 use four-digit keys that do not overlap the
            // three-digit 720 to 729, so the two ranges never collide.
            mViewDic.Add(7272, "第 {0} 天");
            // 7273 takes the daily amount in {0}. 300 reads 每日儲值滿300幻神石，可領取豐厚獎勵.
            mViewDic.Add(7273, "每日儲值滿{0}幻神石，可領取豐厚獎勵");
            mViewDic.Add(7274, "儲值排行");
            mViewDic.Add(7275, "打折商城");
            mViewDic.Add(7276, "儲值幻神石數量");
            mViewDic.Add(7277, "無排名");
            mViewDic.Add(7278, "未儲值");
            mViewDic.Add(7279, "儲值獎勵");
            // 7280 takes a rank. 1 reads 儲值第1名.
            mViewDic.Add(7280, "儲值第{0}名");
            mViewDic.Add(7281, "可購買次數：");


            // 7290 and 7291 are a title and a description with no slots, numbered outside the
            // surrounding 7xx run.
            mViewDic.Add(7290, "《式神幻想》-和風可愛RPG大冒險");
            mViewDic.Add(7291, "多達300種式神類型，全體候命，正聽候主人你的召喚！快來和小夥伴們一起組隊冒險，踏上這個獨一無二的魔幻世界啦！");
            // 731 has a space between its two characters, like the padded labels at 122 and 391.
            mViewDic.Add(731, "進 度");
            mViewDic.Add(732, "倒計時.");

            mViewDic.Add(733, "手動操作");
            mViewDic.Add(734, "已開啟:自動操作");


            //巫女的祝福
            mViewDic.Add(740, "當前");
            // 741 and 742 are colon-terminated labels for a cost and for current holdings.
            mViewDic.Add(741, "需要消耗：");
            mViewDic.Add(742, "當前擁有：");

            // 743 to 749 are seven names, and 750 to 756 are seven templates with one slot each.
            // With {0} = 5% the template at 750 reads 增加出場式神的攻擊5%.
            mViewDic.Add(743, "巫女之勇武");
            mViewDic.Add(744, "巫女之堅毅");
            mViewDic.Add(745, "巫女之體魄");
            mViewDic.Add(746, "巫女之靈動");
            mViewDic.Add(747, "巫女之精準");
            mViewDic.Add(748, "巫女之銳利");
            mViewDic.Add(749, "巫女之怒火");
            mViewDic.Add(750, "增加出場式神的攻擊{0}");
            mViewDic.Add(751, "增加出場式神的防禦{0}");
            mViewDic.Add(752, "增加出場式神的生命{0}");
            mViewDic.Add(753, "增加出場式神的閃避{0}");
            mViewDic.Add(754, "增加出場式神的命中{0}");
            mViewDic.Add(755, "增加出場式神的暴擊{0}");
            mViewDic.Add(756, "增加出場式神的暴擊傷害{0}");
            mViewDic.Add(757, "巫女之淚不足");
            // 758 takes the name being upgraded in {0}.
            mViewDic.Add(758, "確認要升級{0}麽？");
            // 759 takes a level. 30 reads (30級開啟).
            mViewDic.Add(759, "({0}級開啟)");
            mViewDic.Add(801, "居酒屋開啟");
            mViewDic.Add(802, "許願池開啟");
            mViewDic.Add(803, "神殿開啟");
            mViewDic.Add(804, "試煉塔開啟");
            mViewDic.Add(805, "紅石礦脈開啟");
            mViewDic.Add(806, "完成任意三次戰鬥後開啟！");
            // 807 and 808 hold identical text.
            mViewDic.Add(807, "完成喚神門新手引導後開啟！");
            mViewDic.Add(808, "完成喚神門新手引導後開啟！");
            mViewDic.Add(809, "人物等級到達[ffff00]{0}[-]級開啟！");

            //竞技场
            mViewDic.Add(821, "暫無戰鬥記錄！");
            mViewDic.Add(822, "趕快去找其他的救世主們決鬥吧！");
            mViewDic.Add(823, "該玩家暫無防禦陣容！");
            mViewDic.Add(824, "防守失敗");
            mViewDic.Add(825, "防守成功");
            mViewDic.Add(826, "排名：");
            mViewDic.Add(827, "每周獎勵：");
            mViewDic.Add(828, "排行");
            mViewDic.Add(829, "點數");
            mViewDic.Add(830, "當前等級");
            mViewDic.Add(831, "無");
            mViewDic.Add(832, "[00ff00]{0}連勝時{1}[-]追加獲得");
            mViewDic.Add(833, "持續時間:");
            mViewDic.Add(834, "確定刷新對戰列表嗎？");
            mViewDic.Add(835, "挑戰券不足");
            mViewDic.Add(836, "請先設置防守陣容。");

            // 850 to 852 are standalone prompts with no slot.
            mViewDic.Add(850, "有新版本內容需要更新");
            mViewDic.Add(851, "退出遊戲？");
            mViewDic.Add(852, "確定要遷移帳號？");
            // 860 to 874 are effect category words under consecutive keys. 875 to 889 are never
            // added, and the longer effect names resume at 890.
            mViewDic.Add(860, "傷害");
            mViewDic.Add(861, "治療");
            mViewDic.Add(862, "增益");
            mViewDic.Add(863, "減益");
            mViewDic.Add(864, "冰凍");
            mViewDic.Add(865, "灼燒");
            mViewDic.Add(866, "破甲");
            mViewDic.Add(867, "致盲");
            mViewDic.Add(868, "眩暈");
            mViewDic.Add(869, "中毒");
            mViewDic.Add(870, "無敵");
            mViewDic.Add(871, "驅散");
            mViewDic.Add(872, "回靈");
            mViewDic.Add(873, "反傷");
            mViewDic.Add(874, "護盾");

            // 895 has the same text as public key 74 but is stored separately in this table.
            mViewDic.Add(890, "提高生命上限");
            mViewDic.Add(891, "降低生命上限");
            mViewDic.Add(892, "分擔傷害");
            mViewDic.Add(893, "提高額外攻擊機率");
            mViewDic.Add(894, "降低額外攻擊機率");
            mViewDic.Add(895, "吸血");
            mViewDic.Add(896, "提高被吸血機率");
            mViewDic.Add(897, "降低吸血機率");
            mViewDic.Add(898, "靈力");
            mViewDic.Add(899, "提高靈力恢復速度");
            mViewDic.Add(900, "降低靈力恢復速度");
            mViewDic.Add(901, "沈默");
            mViewDic.Add(902, "生命護盾");
            mViewDic.Add(903, "多重目標");
            mViewDic.Add(904, "減傷護盾");
            mViewDic.Add(905, "暴擊詛咒");
            mViewDic.Add(906, "死亡詛咒");
            mViewDic.Add(907, "造成額外傷害");
            mViewDic.Add(908, "提高連擊機率");
            mViewDic.Add(909, "連擊");
            mViewDic.Add(910, "靈力上限");
            mViewDic.Add(911, "偷取");
            mViewDic.Add(912, "免疫");
            mViewDic.Add(913, "打斷");
            mViewDic.Add(914, "激怒");
            // 915 and 918 read as suffixes after a number of seconds. 922 repeats 918.
            mViewDic.Add(915, "秒後敵人憤怒");
            mViewDic.Add(916, "敵人已激怒");
            mViewDic.Add(917, "憤怒");
            mViewDic.Add(918, "秒後敵人狂暴");
            mViewDic.Add(919, "敵人已憤怒");
            mViewDic.Add(920, "狂暴");
            mViewDic.Add(921, "敵人已狂暴");
            mViewDic.Add(922, "秒後敵人狂暴");
            mViewDic.Add(923, "額外攻擊");
            // 924 takes a count. 3 reads 必然暴擊+3次.
            mViewDic.Add(924, "必然暴擊+{0}次");


            // 931 is the ten-thousand unit. If a count is divided by 10000 and this is appended,
            // 35000 reads 3.5万.
            mViewDic.Add(931, "万");
            mViewDic.Add(932, "已讀");

            //unionUI
            mViewDic.Add(1001, "請輸入要搜索的公會名稱");
            // Several guild prompts are stored twice: 1001 and 1007, 1003 and 1013, 1008 and 1018,
            // and 1005 and 1133 hold identical text.
            mViewDic.Add(1002, "請輸入2-7字符的公會名稱");
            mViewDic.Add(1003, "請輸入公會簡介");
            mViewDic.Add(1004, "沒有申請加入公會");
            mViewDic.Add(1005, "公會積分不足！");
            mViewDic.Add(1006, "成員數量");
            mViewDic.Add(1007, "請輸入要搜索的公會名稱");

            mViewDic.Add(1008, "請輸入公會名稱");
            mViewDic.Add(1009, "召喚師等級達到 LV.10 才可創建公會");
            // 1009 to 1012 state fixed rules with their numbers written into the text: level 10, a
            // cost of 300000, and 10 to 200 characters.
            mViewDic.Add(1011, "創建公會需消耗 300000 銅幣");
            mViewDic.Add(1012, "公會簡介請輸入10-200位中文、數字或字母。");
            mViewDic.Add(1013, "請輸入公會簡介");
            mViewDic.Add(1014, "{0}日限購 {1} 次");
            mViewDic.Add(1015, "已申請公會");
            mViewDic.Add(1016, "（10-200字）");
            mViewDic.Add(1017, "等級不足");
            mViewDic.Add(1018, "請輸入公會名稱");
            mViewDic.Add(1019, "請加入公會");

            mViewDic.Add(1100, "未開啟公會戰");
            mViewDic.Add(1101, "未申請公會戰");
            mViewDic.Add(1102, "剩餘時間：");
            mViewDic.Add(1103, "確定要認輸本次公會戰嗎？");
            // 1111 has three slots: the number selected, the limit, and a rank in {2}. With 3, 5
            // and 10 it reads 請選擇攻擊成員 （3/5）,10名為基準.
            mViewDic.Add(1111, "請選擇攻擊成員 （{0}/{1}）,{2}名為基準");
            mViewDic.Add(1112, "未設置防禦陣容！");
            mViewDic.Add(1113, "攻擊人員已滿！");
            mViewDic.Add(1114, "請選擇要作為防守的成員！");
            // 1115 fixes its limit of 25 in the text, while 1116 takes the count and the limit
            // through {0} and {1}.
            mViewDic.Add(1115, "防守成員最多25人！");
            mViewDic.Add(1116, "請選擇防守成員 （{0}/{1}）");
            mViewDic.Add(1117, "請等待公會管理開始戰鬥！");
            mViewDic.Add(1118, "公會戰已開始！");
            mViewDic.Add(1121, "公會成員名稱");
            mViewDic.Add(1122, "請輸入內容");
            mViewDic.Add(1123, "請輸入新的公會簡介（10-200字）");
            // 1123 and 1124 give their length limits in the text: 10 to 200 and 10 to 50.
            mViewDic.Add(1124, "請輸入新的公會公告（10-50字）");
            mViewDic.Add(1125, "請輸入新的內容");
            mViewDic.Add(1126, "公會成員");
            mViewDic.Add(1127, "確定要退出公會嗎？退出後12小時內無法加入公會！");
            mViewDic.Add(1128, "確認要解散公會嗎？");
            mViewDic.Add(1129, "公會成員數量為 1 時才可解散公會！");
            mViewDic.Add(1131, "最多能有兩名副會長");
            mViewDic.Add(1132, "請輸入要委任的會員名稱");
            mViewDic.Add(1133, "公會積分不足！");
            mViewDic.Add(1134, "收到的申請：");
            mViewDic.Add(1141, "第一場");
            mViewDic.Add(1142, "第二場");
            mViewDic.Add(1143, "上陣式神不能為空");
            mViewDic.Add(1144, "隊伍人數已滿！");
            // 1145 and 1146 repeat the text of 1142.
            mViewDic.Add(1145, "第二場");
            mViewDic.Add(1146, "第二場");
            mViewDic.Add(1147, "已陣亡式神本次公會戰無法使用。");
            mViewDic.Add(1148, "相同式神只能上陣一個！");

            mViewDic.Add(1151, "暫無戰鬥記錄！");
            mViewDic.Add(1152, "周統計");
            mViewDic.Add(1153, "还剩 {0} 天");
            mViewDic.Add(1154, "排名獎勵，根據貢獻度分配。");
            // 1155 is the tail of 1111 held as a separate template with one slot.
            mViewDic.Add(1155, "{0} 名為基準");
            mViewDic.Add(1156, "各等級公會分數獲得量");

            mViewDic.Add(1171, "攻擊：");
            // 1178 is added among 1171 to 1177. Only the key matters for lookup.
            mViewDic.Add(1178, "防守：");
            mViewDic.Add(1172, "失敗");
            mViewDic.Add(1173, "勝利");
            mViewDic.Add(1174, "平手");
            // 1175 to 1177 are the three results of two rounds, so w wins map to key 1175 + w. 0
            // gives 1175 (0 勝 2 敗) and 2 gives 1177.
            mViewDic.Add(1175, "0 勝 2 敗");
            mViewDic.Add(1176, "1 勝 1 敗");
            mViewDic.Add(1177, "2 勝 0 敗");

            mViewDic.Add(1181, "攻擊");
            mViewDic.Add(1182, "防守");
            mViewDic.Add(1183, "無法攻擊已攻擊過的公會。");
            mViewDic.Add(1184, "攻擊機會已全部用完。");

            mViewDic.Add(1185, "領袖技能");
            mViewDic.Add(1186, "每隊最少上陣一個式神");
            mViewDic.Add(1187, "防禦陣容已滿！");
            mViewDic.Add(1200, "稍等,有點忙");

            mViewDic.Add(1301, "被動技能");
            mViewDic.Add(1302, "領袖技能");
            mViewDic.Add(1400, "異動感知");
            mViewDic.Add(1401, "命定式神");
            // 1402 has two percentage slots, each followed by a literal %. 20 and 10 read
            // …提高20%，受到BOSS的傷害降低10%.
            mViewDic.Add(1402, "具有“命定之力”的式神，在活動持續期間，對BOSS的傷害提高{0}%，受到BOSS的傷害降低{1}%");
            mViewDic.Add(1403, "兌換獎勵");
            // 1404 and 1405 take a time string in {0}.
            mViewDic.Add(1404, "離去時間:{0}後");
            mViewDic.Add(1405, "降臨時間:{0}後");
            mViewDic.Add(1406, "魔神屬性：");

            mViewDic.Add(1407, "累計PT點數：");
            mViewDic.Add(1408, "剩餘PT點數：");
            // 1409 takes a point count. 50 reads 50PT點數.
            mViewDic.Add(1409, "{0}PT點數");
            mViewDic.Add(1410, "兌換");

            mViewDic.Add(1412, "總PT點數");
            mViewDic.Add(1413, "單局最高傷害");

            mViewDic.Add(1414, "總PT點數排行榜");
            mViewDic.Add(1415, "覺醒魔神單局傷害排行榜");

            mViewDic.Add(1416, "獎勵");
            mViewDic.Add(1417, "總PT點數排名獎勵");
            mViewDic.Add(1418, "覺醒魔神單局最高傷害排名獎勵");

            mViewDic.Add(1419, "總PT點數");
            // 1420 takes a time and 1421 takes a count.
            mViewDic.Add(1420, "剩餘兌換時間:{0}");
            mViewDic.Add(1421, "剩餘兌換次數:{0}");
            mViewDic.Add(1431, "打副本可觸發魔神戰！");
            mViewDic.Add(1432, "造成傷害：");
            mViewDic.Add(1433, "魔神戰說明");
            // 1500 to 1503 each hold a description, then \n, then a title, so one string fills two
            // lines.
            mViewDic.Add(1500, "LUCK100必定獲得\n幸運抽卡");
            mViewDic.Add(1501, "所有5星卡概率翻倍！\n★5FEVER");
            mViewDic.Add(1502, "一步一步提升獎勵！\n步步高抽卡");
            mViewDic.Add(1503, "期間限定豪華獎品GET！\n寶藏抽卡"); 
            mViewDic.Add(1504, "活動式神");
            mViewDic.Add(1505, "額外獎勵");
            // 1506 takes a step number. 2 reads 第2步.
            mViewDic.Add(1506, "第{0}步");
            // 1507 and 1523 take a multiplier. 3 in 1523 reads 獲得活動式神概率提升3倍.
            mViewDic.Add(1507, "召喚概率提升：召喚獲得活動指定式神的概率提升{0}倍");
            mViewDic.Add(1508, "該步驟必然召喚獲得活動式神");
            mViewDic.Add(1509, "活動倒計時");
            mViewDic.Add(1510, "活動結束了");
            mViewDic.Add(1511, "明日重置所有步驟");
            mViewDic.Add(1512, "今日如果完成所有步驟，則明日重置所有步驟");
            mViewDic.Add(1513, "獲得{0}份獎品");
            mViewDic.Add(1514, "全服獎池");
            mViewDic.Add(1515, "獎品等級");
            mViewDic.Add(1516, "獎品");
            mViewDic.Add(1517, "獎品數量");
            mViewDic.Add(1518, "當某項獎品的數量較低時，會自動補充");
            // 1519 has its counts of 10 and 5 written into the text.
            mViewDic.Add(1519, "十連召喚會獲得5個獎品!!");
            mViewDic.Add(1520, "獲得獎品");
            mViewDic.Add(1521, "luck點數");
            // 1522 takes a point threshold. 100 reads 達到100PT.
            mViewDic.Add(1522, "達到{0}PT");
            mViewDic.Add(1523, "獲得活動式神概率提升{0}倍");
            mViewDic.Add(1524, "點數");
            mViewDic.Add(1525, "完成該步驟一定獲得活動式神之一");
            mViewDic.Add(1526, "點數額外獎勵");
            mViewDic.Add(1527, "luck額外獎勵");
            mViewDic.Add(1528, "獎勵已發送到郵箱");
            mViewDic.Add(1529, "抽取式神即可獲得一定數量的獎勵");
            mViewDic.Add(1530, "抽取概率提升");
            mViewDic.Add(1531, "當前進度：");
            mViewDic.Add(1532, "當前點數：");

            // 1533 fixes both multipliers as tagged literal text, unlike 1507 and 1523, which take
            // them as {0}.
            mViewDic.Add(1533, "召喚得到5☆式神的概率提高至[ffff00]2[-]倍,\n召喚得到活動式神的概率提高至[ffff00]3[-]倍.");
            mViewDic.Add(1534, "到達100PT後再次召喚必定獲得活動指定式神");
            mViewDic.Add(1535, "神秘的寶箱");
            mViewDic.Add(1536, "隨機獲得1個豪華的禮品");

            // 1600 to 1603 are one prompt followed by three choices.
            mViewDic.Add(1600, "喜歡我們的遊戲嗎？如果可以的話辛苦您花幾分鐘支持一下我們！非常感謝！");
            mViewDic.Add(1601, "現在去評分!");
            mViewDic.Add(1602, "稍後再說");
            mViewDic.Add(1603, "不再提示");
            mViewDic.Add(1604, "活動還未開啟");

            mViewDic.Add(1700, "無法鏈接到服務器。");
            mViewDic.Add(1701, "獲得點數：{0}PT");
            mViewDic.Add(1702, "魔神出現排名報酬");
            mViewDic.Add(1703, "魔神覺醒傷害排名報酬");
            mViewDic.Add(1704, "剩餘時間");
            mViewDic.Add(1750, "獲得的魔神討伐積分：");
            // 1751 begins with two \n, so its announcement starts two lines below any text it is
            // appended to.
            mViewDic.Add(1751, "\n\n魔神BOSS出現了！！！");

            //SDK验证
            mViewDic.Add(1801, "提示");
            mViewDic.Add(1802, "關閉");
            mViewDic.Add(1803, "未開服");
            mViewDic.Add(1804, "伺服器验证成功驗證錯誤");

            // 2001 to 2020 are twenty consecutive keys, each split by \n into two lines. A uniform
            // pick over 2001 to 2020 inclusive has 20 outcomes.
            mViewDic.Add(2001, "姊姊姊姊\n你看這個人在看我們。");
            mViewDic.Add(2002, "他是不是想知道\n我們會說什麼?");
            mViewDic.Add(2003, "因為第一次加載遊戲會\n等很久，所以我們在這！");
            mViewDic.Add(2004, "你是不是很無聊\n一直盯著我們?");
            mViewDic.Add(2005, "你猜左邊的是姊姊\n還是右邊的呢?");
            mViewDic.Add(2006, "如果你繼續點擊，\n進遊戲就送你首抽!");
            mViewDic.Add(2007, "剛剛姊姊騙你的，\n我們比較傲嬌嘛~");
            mViewDic.Add(2008, "希望你在遊戲裡面\n召喚出厲害的式神!");
            mViewDic.Add(2009, "看來你很無聊\n一直打擾我們。");
            mViewDic.Add(2010, "其實我也不知道說什麼\n但你一直點畫面。");
            mViewDic.Add(2011, "遊戲裡面有元素相剋\n一定要背起來喔!");
            mViewDic.Add(2012, "你覺得遊戲下載很慢? \n再等等嘛！");
            mViewDic.Add(2013, "遊戲下載越久，\n就代表它越好玩的~");
            mViewDic.Add(2014, "我的名字不叫雷姆，\n我叫做玲音！");
            mViewDic.Add(2015, "你知道中二病嗎? \n它是日本的流行語！");
            mViewDic.Add(2016, "式神有很多種類，\n連天照都能召喚~");
            mViewDic.Add(2017, "月讀是日本的神祇，\n可以掌管夜晚喔~");
            mViewDic.Add(2018, "這遊戲召喚的動畫很棒，\n我們有3D轉移畫面喔!");
            mViewDic.Add(2019, "你覺得我們講話無聊? \n太難過了!");
            mViewDic.Add(2020, "如果你沒空，\n可以放著手機去做其他事~");

            //--- 其他----
            mOtherDic = new Dictionary<int, string>();

            //--- 引导文件----
            mGuideDic = new Dictionary<int, string>();

            //第零章
            mGuideDic.Add(1, "那一天   大量的『幻之本』入侵了妖怪的世界");
            // mGuideDic holds key ranges that do not overlap: 1 to 3 for the opening captions, 50
            // to 57 for stage unlocks, and 1000 to 1015 for names. 2 contains \n twice, so it
            // spans three lines, the last two being a single full stop each.
            mGuideDic.Add(2, "一定是我打開的方式不對.\n.\n.");
            // 3 contains three \n, giving four lines.
            mGuideDic.Add(3, "異世界開始崩毀，式神們散播混亂……\n遺忘鄉因此不再如仙境般悠遠寧靜……\n傳說會有勇者降誕於此，令式神臣服，拯救遺忘鄉，\n而此世界，亦會脫離出崩壞的命運螺旋……");

            //--- 引導指向 ---
            mGuideDic.Add(50, "開啟【遺忘之港】副本");
            // 50 to 57 pair with view keys 582 to 589 by the offset of 532.
            mGuideDic.Add(51, "開啟【影之岩】副本");
            mGuideDic.Add(52, "開啟【靈王殿】副本");
            mGuideDic.Add(53, "開啟【終結之城】副本");
            mGuideDic.Add(54, "開啟【夢幻的劍聖】副本");
            mGuideDic.Add(55, "開啟【世界樹】副本");
            mGuideDic.Add(56, "開啟【大漩渦】副本");
            mGuideDic.Add(57, "開啟【戰艦之上】副本");

            //--- 引导剧情剧情 ---
            AddGuideData(101, 0, 9, "終於等到妳了。", "2", true, 0, 2, false, false);
            // Each call stores one dialogue row under its id. For 102 the stored array is {0, 9,
            // text, "3", true, 0, 3, false, false}.
            AddGuideData(102, 0, 9, "先自我介紹一下吧，我是[ffc600]遺忘鄉[-]的管理者——神主。", "3", true, 0, 3, false, false);
            AddGuideData(103, 0, 9, "能夠見到妳真是我的榮幸。", "4", true, 0, 2, false, false);
            AddGuideData(104, 0, 9, "聽說是居酒屋的鶴子推薦來的，大家都紛紛表示歡迎。", "5", true, 0, 2, false, false);
            AddGuideData(105, 0, 9, "妳和鶴子是怎麼認識的來著？", "6", true, 0, 2, false, false);
            AddGuideData(106, 0, 9, "哎，我這記性……還真是讓妳見笑了。", "7", true, 0, 2, false, false);
            AddGuideData(107, 0, 9, "鶴子對妳很是信任呢！能讓她刮目相看的人可不多！", "8", true, 0, 2, false, false);
            AddGuideData(108, 0, 9, "若能有妳相助，真是感激不盡。", "9", true, 0, 3, false, false);
            AddGuideData(109, 0, 9, "最近這段時間大家真的是過得相當艱難。", "10", true, 0, 5, false, false);
            AddGuideData(111, 0, 9, "遺忘鄉飽受了周邊[ffc600]魔物的騷擾[-]，想必妳一定是做好了準備來的吧！", "11", true, 0, 1, false, false);
            AddGuideData(112, 0, 9, "我相信妳一定能把魔物從遺忘鄉驅逐出去，一個不留！", "12", true, 0, 1, false, false);
            AddGuideData(113, 0, 9, "順帶一提，遺忘鄉的[ffc600]建築[-]都被入侵的魔物[ffc600]玩壞掉了[-]。", "13", true, 0, 5, false, false);
            AddGuideData(114, 0, 9, "先去看看能不能修好吧。", "14", true, 0, 5, false, false);
            AddGuideData(115, 0, 9, "哇，我發現了什麼！這不是擱淺多年的[ffc600]藏寶船[-]麼？發財啦！", "15", true, 0, 2, false, false);
            AddGuideData(116, 0, 9, "據說藏寶船常年擱淺在遺忘鄉岸邊，看來要常去那裏，多獲得一些[ffc600]銅幣[-]才好", "16", true, 0, 3, false, false);
            AddGuideData(117, 0, 9, "對了，有個建築非常重要！那就是傳說中的[ffc600]喚神門[-]！", "17", true, 0, 2, false, false);
            AddGuideData(118, 0, 9, "就是這裏。這裏就是[ffc600]使用紙人形召喚[-]助戰[ffc600]式神[-]的地方。", "18", true, 0, 2, false, false);
            AddGuideData(119, 0, 9, "正好[ffc600]救世主召喚[-]時間到了，既然來了就試著[ffc600]召喚[-]看看吧！", "19", true, 0, 2, false, false);
            AddGuideData(121, 0, 9, "哈啊？這一坨是什麼？！", "20", true, 0, 4, false, false);
            // 122 passes the opposite shape from 102: left id 15, right id 0, whoSay false, left
            // face 2 and right face 0. In both rows the nonzero face id sits on the side whose
            // speaker id is nonzero.
            AddGuideData(122, 15, 0, "啊咧咧……？怎麼啦怎麼啦？這裏是哪裏呀？", "c009", false, 2, 0, false, false);
            AddGuideData(123, 0, 9, "看來這奇葩就是[ffc600]式神[-]沒跑了！", "21", true, 0, 4, false, false);
            AddGuideData(124, 0, 9, "嘛，先不管這個奇葩的姑娘了，來試試用強力的[ffc600]幻神石進行召喚[-]吧！", "22", true, 0, 2, false, false);
            AddGuideData(131, 0, 9, "誒！？琉璃？！妳出現在這裏又是什麼鬼？！", "23", true, 0, 4, false, false);
            // 132 passes a right id of 3 with the same layout as 102. Speaker ids are stored as
            // given and not checked here.
            AddGuideData(132, 0, 3, "！？這是！", "050", true, 0, 1, false, false);
            AddGuideData(133, 15, 0, "這……這裝束是！？", "006", false, 2, 0, false, false);
            AddGuideData(134, 0, 3, "萬分抱歉！", "099", true, 0, 3, false, false);
            AddGuideData(135, 15, 0, "這位是？", "094", false, 4, 0, false, false);
            AddGuideData(136, 0, 3, "這位就是神主大人，遺忘鄉的管理者，亦是我的師傅。", "095", true, 0, 4, false, false);
            AddGuideData(137, 15, 0, "哦？看起來遺忘鄉也有其他人類的嘛！", "096", false, 1, 0, false, false);
            AddGuideData(138, 0, 3, "只是頭髮厚擋住了斷角而已，神主大人也是靈鹿族。", "097", true, 0, 4, false, false);
            AddGuideData(141, 0, 3, "不久前靈道再開，大量“幻之本”自人界散落至遺忘鄉，很多心智尚不成熟的妖怪受“幻之本”影響而暴走，我的小妹也是其中之一……", "003", true, 0, 3, false, false);
            AddGuideData(151, 15, 0, "那我們應該怎麼做呢？", "055", false, 4, 0, false, false);
            AddGuideData(152, 0, 4, "呀吼！妳是偉大世界那邊的人嗎？看起來很強啊？！做我的夥伴吧！", "005", true, 0, 4, false, false);
            AddGuideData(153, 15, 0, "唉？！", "c008", false, 3, 0, false, false);
            AddGuideData(154, 0, 4, "別不理我嘛！我可是要成為海賊王的妖怪，是否有資格成為我的夥伴也要有足夠的實力才行！現在就來試試妳的實力吧！", "007", true, 0, 5, false, false);
            AddGuideData(155, 0, 3, "只要[ffc600]輕點[-]手中的[ffc600]符咒[-]可以查看它的效果，[ffc600]連續點擊[-]就可以[ffc600]施展[-]其法術了！", "014", true, 0, 4, false, false);
            // Sound names are strings, not numbers. 156 passes "015a", 157 passes "015b", and
            // other rows use letter prefixes such as b or c, so a reader must not parse them as
            // integers.
            AddGuideData(156, 0, 3, "需要注意的是，使用咒符需要[ffc600]消耗相應的靈力[-].", "015a", true, 0, 4, false, false);
            AddGuideData(157, 0, 3, "只有在[ffc600]靈力值足夠[-]的情況下才能使用咒符。", "015b", true, 0, 4, false, false);
            AddGuideData(158, 0, 3, "如果以“[ffc600]紙人形[-]”來作為媒介，也可以召喚出強大的同伴來哦。", "048", true, 0, 4, false, false);
            AddGuideData(159, 0, 3, "看來這種展開不是我們能應付的了。懇請麗花閣下隨我暫返遺忘鄉！", "042", true, 0, 4, false, false);
            AddGuideData(161, 0, 3, "太好了！這回終於召喚出來像樣一點的式神了呢！", "046", true, 0, 4, false, false);
            AddGuideData(162, 15, 0, "喂喂！妳那句“像樣一點”是什麼意思！？", "047", false, 4, 0, false, false);
            AddGuideData(171, 0, 3, "麗花閣下，我們取得了從珊瑚身上掉落的“[ffc600]御守[-]”", "020", true, 0, 4, false, false);
            AddGuideData(172, 15, 0, "“[ffc600]御守[-]”？可以吃咩？", "021", false, 4, 0, false, false);
            AddGuideData(173, 0, 3, "在遺忘鄉是一種能夠[ffc600]強化自身能力[-]的便利道具，多加利用會對今後的戰鬥大有幫助。", "029", true, 0, 4, false, false);
            AddGuideData(181, 15, 0, "竟有這種功用！但如何[ffc600]使用御守[-]呢？", "030", false, 5, 0, false, false);
            AddGuideData(182, 0, 3, "麗花閣下請按照我說的方法[ffc600]佩戴御守[-]。", "031", true, 0, 4, false, false);
            AddGuideData(183, 0, 3, "這樣同伴就能夠得到御守的加護了。", "032", true, 0, 4, false, false);
            AddGuideData(184, 15, 0, "原來如此，非常簡單呢。", "033", false, 5, 0, false, false);
            AddGuideData(185, 0, 3, "同時我們也可以通過[ffc600]強化御守[-]來提升御守的效果。", "034", true, 0, 4, false, false);
            AddGuideData(186, 0, 9, "是的，[ffc600]御守強化[-]後，會獲得更多的[ffc600]屬性[-]。", "24", true, 0, 2, false, false);
            AddGuideData(187, 0, 9, "現在馬上試試強化麗花的御守吧！", "25", true, 0, 2, false, false);
            AddGuideData(188, 15, 0, "唔……", "b039", false, 1, 0, false, false);
            AddGuideData(191, 0, 9, "強化很順利嘛。來，再強化一下？每個御守[ffc600]強化成功3次[-]後會有[ffc600]額外屬性加成[-]哦！", "26", true, 0, 2, false, false);
            AddGuideData(201, 0, 9, "麗花閣下，每個御守在每強化三次的時候都會獲得額外的加成效果。", "27", true, 0, 2, false, false);
            AddGuideData(202, 0, 9, "我們再強化一次看看會獲得什麼樣的[ffc600]加成效果[-]吧？", "28", true, 0, 3, false, false);
            AddGuideData(203, 15, 0, "哼哼~這點小事當然難不倒我啦。", "036", false, 1, 0, false, false);
            // 204 passes string.Empty as the sound name, which equals the parameter's default
            // empty string. The row still stores all nine values.
            AddGuideData(204, 0, 9, "………………", string.Empty, true, 0, 5, false, false);
            AddGuideData(205, 0, 3, "………………", string.Empty, true, 0, 3, false, false);
            AddGuideData(206, 0, 9, "同一個式神[ffc600]鑲嵌2個相同套裝的御守[-]就會獲得[ffc600]1個套裝屬性加成[-]，湊齊御守套裝才是王道呢！", "29", true, 0, 2, false, false);
            AddGuideData(207, 0, 9, "可惜剛才只獲得了一個御守，接下來妳們慢慢收集吧！", "30", true, 0, 5, false, false);
            AddGuideData(211, 0, 9, "想要提高式神的能力，除了鑲嵌御守以外還可以對式神進行[ffc600]強化[-]和[ffc600]進化[-]。讓琉璃帶路吧！", "31", true, 0, 2, false, false);
            AddGuideData(212, 0, 3, "麗花大人請隨我前往[ffc600]聚靈石[-]。", "056", true, 0, 4, false, false);
            AddGuideData(213, 0, 13, "啊~初次見面，麗花醬~", "059", true, 0, 2, false, false);
            AddGuideData(221, 0, 13, "我的能力是式神的[ffc600]融合[-]，能夠將其他式神的經驗和能力融合到一個式神身上，從而使這個式神能夠在短暫時間內得到快速的[ffc600]成長進化[-]。", "064", true, 0, 6, false, false);
            AddGuideData(222, 15, 0, "原來如此，非常簡單呢。", "033", false, 5, 0, false, false);
            AddGuideData(223, 0, 9, "………………", string.Empty, true, 0, 5, false, false);
            AddGuideData(224, 0, 3, "………………", string.Empty, true, 0, 3, false, false);
            AddGuideData(225, 0, 9, "式神可以通過戰鬥來升級，不過想要[ffc600]快速升級[-]的話，[ffc600]強化[-]是最佳選擇哦！", "32", true, 0, 2, false, false);
            AddGuideData(226, 0, 9, "當式神[ffc600]達到等級上限[-]的時候還可以[ffc600]進化[-]，不過先別著急，努力升級吧！", "33", true, 0, 2, false, false);
            AddGuideData(227, 15, 0, "哈哈哈！無知的小妖怪們，接受麗花大人的神罰吧！", "040", false, 5, 0, false, false);
            AddGuideData(228, 0, 9, "………………", string.Empty, true, 0, 5, false, false);
            AddGuideData(229, 0, 3, "………………", string.Empty, true, 0, 3, false, false);
            AddGuideData(231, 0, 9, "講到這裏，差不多都已經說完了，接下來去看看[ffc600]任務提示[-]吧。", "34", true, 0, 2, false, false);
            AddGuideData(232, 0, 9, "那麼，接下來遺忘之港的整個區域就拜托妳們了！", "35", true, 0, 2, false, false);
            AddGuideData(233, 0, 9, "通過妳們剛才展現出來的實力，我相信妳們沒有問題的，等待妳們的好消息！", "36", true, 0, 2, false, false);
            AddGuideData(241, 0, 3, "這些妖怪常年宅在領地裏，防範意識很強，靠近此地的我們，在他們眼裏就是入侵者。", "039", true, 0, 1, false, false);
            AddGuideData(242, 0, 9, "呼~果然妳們還是十分厲害的嘛~", "37", true, 0, 2, false, false);
            AddGuideData(243, 0, 9, "妳們獲得了第二個永生御守，回去後可以完成[ffc600]套裝[-]了！", "38", true, 0, 2, false, false);
            AddGuideData(244, 0, 9, "接下來的戰鬥可沒這麼間單，還是先提升自己的實力再出戰吧！", "39", true, 0, 2, false, false);
            AddGuideData(251, 0, 9, "我們來把剛才戰鬥中獲得的御守[ffc600]鑲嵌[-]上吧！", "40", true, 0, 2, false, false);
            AddGuideData(252, 0, 9, "馬上就要做出[ffc600]永生御守套裝[-]了！", "41", true, 0, 2, false, false);
            AddGuideData(253, 0, 9, "這樣我們就擁有了[ffc600]永生御守的套裝效果[-]啦。", "42", true, 0, 2, false, false);
            AddGuideData(254, 0, 9, "[ffc600]永生御守2件套[-]完成了，繼續去收集[ffc600]更多的套裝[-]吧！", "43", true, 0, 2, false, false);
            AddGuideData(255, 15, 0, "來吧琉璃，讓我們用救世之力打服他們吧！", "b038", false, 5, 0, false, false);
            AddGuideData(256, 0, 3, "………………", string.Empty, true, 0, 3, false, false);
            AddGuideData(257, 0, 9, "對了，每個副本掉落的御守屬性似乎是固定的。", "44", true, 0, 2, false, false);
            AddGuideData(258, 0, 9, "舉個栗子，[ffc600]遺忘之港[-]掉落的是[ffc600]永生御守[-]。[ffc600]其他副本[-]掉落的應該就是[ffc600]其他御守[-]啦！", "45", true, 0, 2, false, false);
            AddGuideData(259, 0, 9, "[ffc600]按照關卡的順序掉落1~6號御守[-]。不過也有掉落出奇怪東西的時候……", "46", true, 0, 2, false, false);
            AddGuideData(261, 0, 9, "據說每個副本的[ffc600]最後一關會掉落1~6號的所有御守[-]哦！不過，想得到可不容易，因為最終關[ffc600]比較難[-]哦！", "47", true, 0, 2, false, false);
            AddGuideData(262, 15, 0, "哼，吾之強大無需畏懼任何強敵！", "b004", false, 5, 0, false, false);
            AddGuideData(263, 0, 3, "………………", string.Empty, true, 0, 3, false, false);
            AddGuideData(264, 15, 0, "怎麼了？小琉璃？！被我強大的實力震懾住了麼？", "051", false, 5, 0, false, false);
            AddGuideData(265, 0, 3, "唉~這個中二病拯救遺忘鄉的居本真沒搞錯嗎？", "041", true, 0, 2, false, false);
            AddGuideData(266, 0, 9, "啊~！這麼快就想解除御守？怎麼也先得先弄一套永生御守再說啊~", "48", true, 0, 1, false, false);
            AddGuideData(271, 0, 9, "哎呀！竟然有一個沒有御守的式神哦。[ffc600]御守[-]可是讓式神[ffc600]變強[-]的最直接的辦法哦", "49", true, 0, 1, false, false);

            //7圖
            AddGuideData(281, 0, 9, "呼~不簡單啊。得讓式神變得更強才行。正好有一些銀星級的式神，去[ffc600]強化[-]一下怎麼樣呢？", "50", true, 0, 1, false, false);
            // A call that leaves out the later arguments stores the defaults instead: whoSay
            // false, both face ids 1 and both tweens false. The calls here pass all ten arguments,
            // including 0 for the face on the silent side.
            AddGuideData(291, 0, 9, "！！就是這裏！", "51", true, 0, 2, false, false);
            AddGuideData(292, 0, 9, "沈睡於此的遠古神明啊，聆聽我的請求，現身於我面前，助我解救這片妳所守護的土地吧！", "52", true, 0, 2, false, false);
            AddGuideData(293, 15, 0, "唉？！", "c008", false, 4, 0, false, false);
            AddGuideData(294, 0, 9, "這就是守護這塊土地的遠古大神——天照大人。", "53", true, 0, 3, false, false);
            AddGuideData(295, 15, 0, "這傢伙看起來和上帝一樣？", "b069", false, 4, 0, false, false);
            AddGuideData(296, 0, 9, "只因此處靈力充盈，故而能夠施展這種上等的法術。也因如此，生長在此處的其他式神也很強大，保險起見，有強大式神的協助也能夠緩解本次戰鬥的壓力。", "54", true, 0, 2, false, false);
            AddGuideData(297, 15, 0, "唔……", "b039", false, 4, 0, false, false);
            AddGuideData(298, 0, 9, "經過認真的修行後，您也一定能夠做到的！", "55", true, 0, 2, false, false);
            AddGuideData(299, 15, 0, "聽起來頗有難度呢！", "b081", false, 2, 0, false, false);

            //引導教學第8圖
            AddGuideData(305, 0, 9, "妳們似乎遇到了一些棘手的敵人啊，試試看去[ffc600]強化一下御守[-]吧！", "56", true, 0, 1, false, false);

            AddGuideData(311, 0, 3, "麗花閣下，妳已經被競技之神所選中，能夠挑戰其他平行世界的救世主了！", "b001", true, 0, 4, false, false);
            AddGuideData(312, 15, 0, "不如說為什麼現在才選中吾，吾可是救世主啊！", "b002", false, 3, 0, false, false);
            AddGuideData(313, 0, 3, "能夠被競技之神所選中實屬不易，這也是妳能力得到認可的證明！", "b003", true, 0, 4, false, false);
            AddGuideData(314, 15, 0, "哼，以吾的能力即便再強大的對手也不足為懼！", "b004", false, 1, 0, false, false);
            AddGuideData(315, 0, 3, "那麼，首先我們要去[ffc600]登入自己世界的隊伍[-]。", "b005", true, 0, 4, false, false);
            AddGuideData(316, 0, 3, "麗花閣下，請將自己最信賴的式神配置到[ffc600]防禦陣容[-]中吧。", "b006", true, 0, 4, false, false);
            AddGuideData(317, 0, 3, "現在，麗花閣下，讓其他世界的救世主見識一下妳的實力吧！", "b007", true, 0, 4, false, false);

            //居酒屋
            AddGuideData(321, 0, 8, "哦？哪裏來的小丫頭？出去出去，這裏可不是小孩子該來的地方！", "b021", true, 0, 3, true, false);
            AddGuideData(322, 0, 3, "鶴子嬸嬸，這位是救世主麗花閣下。", "b022", true, 0, 1, false, false);
            AddGuideData(323, 15, 0, "這裏是[ffc600]居酒屋[-]？異世界竟也有這樣的地方？", "b023", false, 2, 0, false, false);
            // 321, 324, 327 and 328 pass true for _isLeftTween while their left id is 0. The flag
            // is stored as given, at index 7.
            AddGuideData(324, 0, 8, "哦~呵呵呵~~救世主小妹妹，要買糖果的話在外面的貨架上，裏面的“糖果”……要成年之後才能吃哦？", "b024", true, 0, 2, true, false);
            AddGuideData(325, 15, 0, "妳這……！！", "b025", false, 3, 0, false, false);
            AddGuideData(326, 0, 3, "麗花閣下，請不要動怒，其實鶴子嬸嬸是一個很好的人，我們可以從嬸嬸經營的雜貨屋裏面買到對我們很[ffc600]有幫助的道具[-]。", "b026", true, 0, 3, false, false);
            AddGuideData(327, 0, 8, "嬸嬸，嬸嬸的，我看起來有那麼老麼？不過不是我自吹，只要妳們能想到的沒有我這裏不買的哦~", "b027", true, 0, 2, true, false);
            AddGuideData(328, 0, 8, "那麼，兩位請慢慢挑選~", "b028", true, 0, 2, true, false);

            AddGuideData(331, 0, 9, "麗花大人，歡迎來到我的居所。", "57", true, 0, 2, false, false);
            AddGuideData(332, 15, 0, "這裏是？", "094", false, 4, 0, false, false);
            AddGuideData(333, 0, 9, "這裏是神主大人管理遺忘鄉式神的場所。", "58", true, 0, 2, false, false);
            AddGuideData(334, 0, 9, "如果您有希望[ffc600]解散[-]的式神可以來找我。", "59", true, 0, 2, false, false);
            AddGuideData(335, 0, 9, "不想要的式神在這裏可以用來[ffc600]融合[-]。", "60", true, 0, 2, false, false);
            AddGuideData(336, 0, 9, "神主大人可以通過放歸儀式解散式神。", "61", true, 0, 2, false, false);
            AddGuideData(337, 0, 9, "式神們會心存感激的留下他們的回贈之物。", "62", true, 0, 3, false, false);
            AddGuideData(338, 0, 9, "利用這些回贈我們可以[ffc600]喚醒[-]其他式神哦。", "63", true, 0, 2, false, false);
            AddGuideData(339, 0, 9, "僅用口述可能有些難以理解。", "64", true, 0, 2, false, false);
            AddGuideData(341, 0, 9, "我們這就來實際執行一次吧。", "65", true, 0, 2, false, false);
            AddGuideData(342, 0, 9, "我們先將式神放置到[ffc600]解散欄位[-]中看看吧。", "66", true, 0, 2, false, false);
            AddGuideData(343, 0, 9, "我們可以看到從這個準備解散的式神那裏可以獲得什麼樣的回贈。。", "67", true, 0, 2, false, false);
            AddGuideData(344, 0, 9, "根據式神的屬性不同，所能獲得的道具也不同。積攢這些道具，我們還可以[ffc600]喚醒更多的式神[-]。", "68", true, 0, 3, false, false);
            AddGuideData(345, 0, 9, "看起來想要獲得高級的式神需要[ffc600]積攢一段時間[-]呢。", "69", true, 0, 2, false, false);
            AddGuideData(346, 0, 9, "另外，麗花大人，一些相性相同的式神成長到一定程度後，相互之間也可以[ffc600]融合為更高級的式神[-]。", "70", true, 0, 2, false, false);
            AddGuideData(351, 0, 9, "這裏是所有可以進化融合出來的式神。", "71", true, 0, 2, false, false);
            AddGuideData(352, 0, 9, "每一個高階的式神都需要對應機個式神升級到一定等級後才可進行融合。", "72", true, 0, 2, false, false);
            AddGuideData(353, 0, 9, "雖然培養過程或許艱難，但是，回報也是豐厚的。", "73", true, 0, 3, false, false);
            AddGuideData(354, 0, 9, "那麼，隨時恭候您的利用。", "74", true, 0, 2, false, false);

            AddGuideData(361, 0, 9, "嗯？！地震？！", "75", true, 0, 1, false, false);
            AddGuideData(362, 0, 9, "遺忘鄉之前從沒發生過這種事情，我們地震的位置查看一下吧！", "76", true, 0, 1, false, false);
            AddGuideData(363, 0, 9, "這是什麼？！", "77", true, 0, 1, false, false);
            AddGuideData(364, 0, 9, "哦哦！！好壯觀！！到到底會有多高呢？", "78", true, 0, 2, false, false);
            AddGuideData(365, 0, 9, "我感覺此處兄險異常，妳們要小心前進。", "79", true, 0, 1, false, false);
            AddGuideData(366, 0, 9, "裏面感覺也很大啊，這會有多少層呢？", "80", true, 0, 1, false, false);
            AddGuideData(367, 0, 9, "看起來想要探明這座塔的奧秘，除了[ffc600]一層層的向上走[-]可能別無他法了。", "81", true, 0, 1, false, false);
            AddGuideData(368, 0, 9, "看上去每層都有守衛，不突破他們就沒法往上層前進呢！", "82", true, 0, 1, false, false);
            AddGuideData(369, 0, 9, "想來擊敗這些守衛也能獲得[ffc600]可觀的獎勵[-]吧？", "83", true, 0, 2, false, false);
            AddGuideData(371, 0, 9, "證明妳們實力的時候到了，立即向著塔頂進發吧！", "84", true, 0, 2, false, false);

            AddGuideData(381, 0, 3, "麗花閣下，妳可能也發現了隨著式神數量的增多，我們對[ffc600]御守、勾玉[-]等道具的需求越來越大了", "b029", true, 0, 1, false, false);
            AddGuideData(382, 15, 0, "確實，普通的獲得方式很難滿足吾的需求。", "b030", false, 4, 0, false, false);
            AddGuideData(383, 0, 3, "雖然有些危險，但是我相信是妳的話一定不會有問題的！", "b031", true, 0, 3, false, false);
            AddGuideData(384, 15, 0, "這……這裏是？！", "b032", false, 3, 0, false, false);
            AddGuideData(385, 0, 3, "[ffc600]幻之淵[-]，這裏是遺忘鄉的危險地帶，裏面充斥著史上[ffc600]最惡的危險妖怪[-]。", "b033", true, 0, 1, false, false);
            AddGuideData(386, 0, 3, "與之相對，風險越大回報也就越大，要想快速的使我們的式神成長起來，非這裏不可！無論是[ffc600]御守還是勾玉還是極其稀有的式神[-]都能夠在這裏得到！", "b034", true, 0, 4, false, false);
            AddGuideData(387, 15, 0, "哼哼哼……有趣！這樣才有趣！所謂勇者的舞臺麼？！[ffc600]吾倒要看看這些最惡妖怪有什麼厲害！[-]", "b035", false, 6, 0, false, false);
            AddGuideData(388, 0, 3, "不愧是麗花閣下，就是這個氣勢！由於幻之淵的空間十分不穩定，所以[ffc600]很多區域不會長時間開啟[-]，這點需要多加注意。", "b036", true, 0, 4, false, false);
            AddGuideData(389, 0, 3, "如果想看該區域的[ffc600]掉落情況[-]，只要查詢該區域的[ffc600]掉落信息[-]即可！", "b037", true, 0, 4, false, false);
            // 391 has no sound name and a right id of 0, the same layout as the other rows whose
            // left id is 15.
            AddGuideData(391, 15, 0, "來吧琉璃，讓我們一起去逐一降服這些強敵吧！", string.Empty, false, 1, 0, false, false);

            AddGuideData(401, 15, 0, "唔……", "b039", false, 1, 0, false, false);
            AddGuideData(402, 0, 3, "麗花閣下，妳在困惑什麼？", "b040", true, 0, 1, false, false);
            AddGuideData(403, 15, 0, "按照道理來講，遺忘鄉應該也會有神明居住吧？", "b041", false, 4, 0, false, false);
            AddGuideData(404, 0, 3, "是這樣沒錯，但是神明並不是總能見得到的，即便在遺忘鄉他們也是很神秘的存在。", "b042", true, 0, 3, false, false);
            AddGuideData(405, 0, 3, "！！啊……等等，有一位不怎麼靠譜的神明似乎……", "b043", true, 0, 1, false, false);
            AddGuideData(406, 15, 0, "還會有這個樣子的神明？", "b044", false, 4, 0, false, false);
            AddGuideData(407, 0, 3, "……是傳說中巫女的始祖之神，但是我實在無法認可她。", "b045", true, 0, 3, false, false);
            AddGuideData(408, 0, 11, "哦哦？小琉璃，又為了那件事而來麼？", "b046", true, 0, 3, false, false);
            AddGuideData(409, 0, 3, "不，我已經放棄說服您了。", "b047", true, 0, 3, false, false);
            AddGuideData(411, 0, 11, "啊啊~不是我不願意幫助妳，拯救世界什麼的實在是太麻煩了~~", "b048", true, 0, 1, false, false);
            AddGuideData(412, 15, 0, "琉璃，這就是妳說的那個脫線的神麼？", "b049", false, 1, 0, false, false);
            AddGuideData(413, 0, 11, "哦哦？這位氣宇不凡的小姐是？", "b050", true, 0, 3, false, false);
            AddGuideData(414, 0, 3, "這位是來自異世界的救世主——神樂麗花閣下", "b051", true, 0, 3, false, false);
            AddGuideData(415, 0, 11, "赤~哼哼哼~小救世主醬，被小琉璃整天纏著很困擾吧？", "b052", true, 0, 5, false, false);
            AddGuideData(416, 15, 0, "這也是吾之不容推辭的使命！", "b053", false, 1, 0, false, false);
            AddGuideData(417, 0, 11, "呵呵呵~很好的覺悟，既然這樣我也就助妳們一臂之力吧~", "b054", true, 0, 3, false, false);
            AddGuideData(418, 0, 11, "妳們可以在我這裏進行祈願，之後我會[ffc600]給予妳們一樣道具作為祈願的回報[-]。只不過……這樣道具會連我也不知道是什麼，好與壞就全靠妳們的運氣啦~", "b055", true, 0, 5, false, false);
            AddGuideData(419, 0, 3, "還是這麼的隨性！", "b056", true, 0, 3, false, false);
            AddGuideData(421, 0, 11, "小琉璃妳在想什麼我可全部都聽得到哦~那麼為了讓妳們不虛此行，第一次就給妳們免費的許願吧~", "b057", true, 0, 4, false, false);
            AddGuideData(422, 0, 11, "無論優與劣都要好好的接受喲~因為這就是人生嘛~", "b058", true, 0, 2, false, false);
            AddGuideData(431, 15, 0, "既然命運選擇了吾，吾自然不會推辭，琉璃，我們前往下一個目的地吧！", "101", false, 1, 0, false, false);
            AddGuideData(441, 15, 0, "這個環境……錯不了！吾已知曉受影響妖怪的大致情況。", "109", false, 1, 0, false, false);
            AddGuideData(442, 0, 4, "哦哦~這裏看起來很合我的口味！", "110", true, 0, 4, false, false);
            AddGuideData(443, 0, 3, "麗花閣下，您已有下一步的計劃了嗎？", "111", true, 0, 1, false, false);
            AddGuideData(444, 15, 0, "唔……沒！", "112", false, 4, 0, false, false);
            AddGuideData(445, 0, 3, "……", string.Empty, true, 0, 1, false, false);
            // 451 to 458 store string.Empty as the sound name, like 204.
            AddGuideData(451, 0, 4, "琉璃姐姐？", string.Empty, true, 0, 4, false, false);
            AddGuideData(452, 0, 3, "…………", string.Empty, true, 0, 3, false, false);
            AddGuideData(453, 0, 4, "琉璃姐姐？妳不會還在生我的氣吧？", string.Empty, true, 0, 1, false, false);
            AddGuideData(454, 0, 3, "…………", string.Empty, true, 0, 3, false, false);
            AddGuideData(455, 0, 4, "哼！姐姐的氣量還真是和胸一樣小呢！~", string.Empty, true, 0, 1, false, false);
            AddGuideData(456, 0, 3, "看來神主大人並沒有給妳足夠的教訓呢，果然還是要作為姐姐的親自管教一下！", string.Empty, true, 0, 2, false, false);
            AddGuideData(457, 0, 4, "呀！！麗花大人救命呀！！", string.Empty, true, 0, 3, false, false);
            AddGuideData(458, 15, 0, "妳們自家的事情不要帶上我啊！", string.Empty, false, 4, 0, false, false);
            AddGuideData(461, 0, 6, "妳們就是入侵我們忍者村的間諜忍者吧！？不會讓妳得逞，忍界大戰開始了！", "114", true, 0, 3, false, false);
            AddGuideData(462, 15, 0, "病的不輕呢，這傢伙……", "115", false, 4, 0, false, false);
            AddGuideData(463, 0, 3, "虎次郎，請看清現實！", "116", true, 0, 2, false, false);
            AddGuideData(464, 15, 0, "哼……虎次郎麼？沈迷於忍者遊戲麼？", "117", false, 1, 0, false, false);
            AddGuideData(465, 0, 6, "賭上先代之名，將妳們打倒！這就是俺的忍道！", "118", true, 0, 3, false, false);
            AddGuideData(466, 0, 4, "我看好妳！虎次郎，成為我的夥伴吧！", "119", true, 0, 3, false, false);
            AddGuideData(467, 0, 3, "珊瑚妳就別搗亂了！", "120", true, 0, 2, false, false);

            AddGuideData(471, 0, 6, "嗚嗚……我的忍道……", "120b", true, 0, 4, false, false);
            AddGuideData(472, 15, 0, "安心吧，妳所喜歡的那個作品已經圓滿完結了。", "121", false, 1, 0, false, false);
            AddGuideData(473, 0, 6, "真……真的嗎？", "122", true, 0, 3, false, false);
            AddGuideData(474, 15, 0, "就是這樣！任何故事都是有終結的！", "123", false, 5, 0, false, false);
            AddGuideData(475, 0, 6, "啊，但是cosplay是不會終結的！讓我們一起cosplay下去怎麼樣？！", "124", true, 0, 1, false, false);
            AddGuideData(476, 15, 0, "禁止將cosplay融入生活的行為！速去轉生吧！妳這變態！", "125", false, 3, 0, false, false);
            AddGuideData(477, 0, 6, "唉啊！！好~好舒服~~", "126", true, 0, 2, false, false);
            AddGuideData(481, 0, 6, "麗花大人！！大事不好了！！在影之岩的南方發現大量渾沌的妖氣，按照方位來判斷應該是……靈王殿的方向！！", "127", true, 0, 3, false, false);
            AddGuideData(482, 15, 0, "靈王殿？！難道說……", "128", false, 1, 0, false, false);
            AddGuideData(483, 15, 0, "等等！！妳這變態老虎怎麼混進來的！！？？", "129", false, 3, 0, false, false);
            AddGuideData(484, 0, 6, "……來自麗花大人愛的飛踢給了俺新的喜悅，俺決定要獻身給您！", "130", true, 0, 1, false, false);
            AddGuideData(485, 15, 0, "吾無需妳獻身給我，速速收起妳那噁心的表情滾出這裏！！", "131", false, 3, 0, false, false);
            AddGuideData(486, 0, 6, "麗花大人不要這麼說嘛~~", "132", true, 0, 4, false, false);
            AddGuideData(487, 15, 0, "妳！給！我！滾！出！去！！", "133", false, 3, 0, false, false);
            AddGuideData(488, 0, 6, "就~就是這種感覺~~~", "134", true, 0, 2, false, false);
            AddGuideData(489, 0, 3, "麗花閣下，虎次郎的事情姑且不管，如果他方才所言屬實，我們也不能放任不管。", "135", true, 0, 1, false, false);
            AddGuideData(491, 15, 0, "呼……呼……總之先去靈王殿探探虛實吧！", "136", false, 4, 0, false, false);
            AddGuideData(501, 15, 0, "這裏隱隱透著一種強大的壓力感！", "137", false, 3, 0, false, false);
            AddGuideData(502, 0, 3, "看來本次的對手不可輕視！", "138", true, 0, 1, false, false);
            AddGuideData(503, 15, 0, "小……小心的前進吧！吾可並不是示弱哦！！只是作為領袖要為大家的安危著想！！", "139", false, 4, 0, false, false);
            AddGuideData(504, 0, 3, "……是的，麗花閣下果然高瞻遠矚。", "140", true, 0, 4, false, false);

            // 511 to 518 pass string.Empty as the sound name for every row in the group.
            AddGuideData(511, 15, 0, "琉璃，所謂“幻之本”到底為何物？", string.Empty, false, 1, 0, false, false);
            AddGuideData(512, 0, 3, "是一些內繪有妖異圖形的書卷", string.Empty, true, 0, 3, false, false);
            AddGuideData(513, 15, 0, "汝可有讀過？", string.Empty, false, 1, 0, false, false);
            AddGuideData(514, 0, 3, "這萬萬不可，“幻之本”擁有強大的咒力，凡讀過此書的式神們無一不被奪取了理智，淪為被“幻之本”操控的傀儡。", string.Empty, true, 0, 3, false, false);
            AddGuideData(515, 0, 4, "姐姐妳太誇張了，“幻之本”是很有趣的畫書哦", string.Empty, true, 0, 1, false, false);
            AddGuideData(516, 15, 0, "現在可還有“幻之本”可拿來一看？", string.Empty, false, 6, 0, false, false);
            AddGuideData(517, 0, 3, "麗花閣下，“幻之本”太過危險，只要一經發現就會立即被銷毀！", string.Empty, true, 0, 3, false, false);
            AddGuideData(518, 0, 4, "啊啊~好可惜~", string.Empty, true, 0, 3, false, false);

            AddGuideData(521, 0, 10, "唉……唉……唉……", "141", true, 0, 3, false, false);
            AddGuideData(522, 0, 3, "這就是邪氣的源頭麼？看起來是個十分棘手的對手！", "142", true, 0, 1, false, false);
            AddGuideData(523, 15, 0, "汝是何人？！", "143", false, 3, 0, false, false);
            AddGuideData(524, 0, 10, "唉……唉……唉……變……身！！", "144", true, 0, 3, false, false);
            AddGuideData(525, 0, 3, "麗花閣下！！危險！！", "145", true, 0, 2, false, false);
            AddGuideData(531, 15, 0, "哈~哈~真是個難纏的對手……", "146", false, 3, 0, false, false);
            AddGuideData(532, 0, 10, "……感謝諸位阻止了我的暴走……", "147", true, 0, 1, false, false);
            AddGuideData(533, 15, 0, "難道感謝的話也要背對著說麼？", "148", false, 4, 0, false, false);
            AddGuideData(534, 0, 10, "我理解妳們的心情，但是我有繼續去解抉的事情，沒有時間繼續在此過多停留。", "149", true, 0, 2, false, false);
            AddGuideData(535, 15, 0, "……又是一個中二病……？", "150", false, 6, 0, false, false);
            AddGuideData(536, 0, 10, "確實……得到這狐面的力量後對我的人生產生了很大的影響。", "151", true, 0, 2, false, false);
            AddGuideData(537, 0, 10, "但是能力越大其背負的使命也就越大，所以不得不一個人承擔拯救這個世界的責任！", "152", true, 0, 2, false, false);
            AddGuideData(538, 0, 10, "所以我不得不去……再會了！！", "153", true, 0, 1, false, false);
            AddGuideData(539, 15, 0, "唉……唉……", "154", false, 2, 0, false, false);
            AddGuideData(541, 0, 3, "麗花閣下？", "155", true, 0, 1, false, false);
            AddGuideData(542, 15, 0, "……吾被擊敗了。", "156", false, 2, 0, false, false);
            AddGuideData(543, 0, 3, "……看來妳們之間進行的是另一種勝負呢。", "157", true, 0, 3, false, false);
            AddGuideData(551, 0, 4, "麗花大人，妳有沒有聽過遺忘鄉怪談啊？", "158", true, 0, 4, false, false);
            AddGuideData(552, 15, 0, "怪……怪……怪談？", "159", false, 6, 0, false, false);
            AddGuideData(553, 0, 4, "麗花大人？", "160", true, 0, 1, false, false);
            AddGuideData(554, 15, 0, "開……開……開什麼玩笑~明明是妖怪的國度，怎麼會有怪談？！", "161", false, 6, 0, false, false);
            AddGuideData(555, 0, 4, "真的哦，麗花大人，聽說在遺忘鄉有個地方，進入到那個地方的人都會受到莫名其妙的割傷，但是沒有任何人找得到原因喲~~~", "162", true, 0, 2, false, false);
            AddGuideData(556, 15, 0, "想……想嚇唬我還差得遠哦！珊瑚！", "163", false, 6, 0, false, false);
            AddGuideData(557, 0, 4, "嘻嘻嘻，原來麗花大人也有害怕的時候啊~", "164", true, 0, 4, false, false);
            AddGuideData(558, 0, 3, "珊瑚！！不去修行在這裏遊手好閒的做什麼呢？！", "165", true, 0, 2, false, false);
            AddGuideData(559, 0, 4, "呀~~！果然姐姐大人才是最可怕的妖怪~~！", "166", true, 0, 3, false, false);
            AddGuideData(561, 0, 3, "這個淘氣的妹妹，真是一刻都不能放鬆啊。", "167", true, 0, 3, false, false);
            AddGuideData(562, 15, 0, "琉璃，剛才珊瑚所說的……", "168", false, 2, 0, false, false);
            AddGuideData(563, 0, 3, "珊瑚所言屬實，麗花大人，我們正要去調查這件事。", "169", true, 0, 1, false, false);
            AddGuideData(564, 15, 0, "難道真的存在？怪談？", "170", false, 6, 0, false, false);
            AddGuideData(565, 0, 3, "我們立即動身前往終結之城調查一下吧！", "171", true, 0, 4, false, false);
            AddGuideData(571, 15, 0, "明明是很莊嚴的宮殿，難以相信這樣的地方竟然會發生怪談？", "172", false, 1, 0, false, false);
            AddGuideData(572, 0, 3, "麗花閣下，切不可被表象所迷惑。", "173", true, 0, 3, false, false);
            AddGuideData(573, 0, 4, "是的喲，很多人都受到怪談的影響了。", "174", true, 0, 2, false, false);
            AddGuideData(574, 15, 0, "珊瑚？", "175", false, 3, 0, false, false);
            AddGuideData(575, 0, 3, "珊瑚，妳怎麼跟來了？修行呢？", "176", true, 0, 2, false, false);
            AddGuideData(576, 0, 4, "因為~人家也想查明怪談的真相嘛~~", "177", true, 0, 5, false, false);
            AddGuideData(577, 0, 3, "真拿妳沒辦法，回去以後修行的功課要加倍哦！！", "178", true, 0, 1, false, false);
            AddGuideData(578, 0, 4, "是~~~", "179", true, 0, 4, false, false);

            AddGuideData(581, 0, 4, "麗花大人，妳們的世界可有怪談？", string.Empty, true, 0, 4, false, false);
            AddGuideData(582, 15, 0, "有一些，比如都市怪談、校員七大不可思議之類。", string.Empty, false, 4, 0, false, false);
            AddGuideData(583, 0, 4, "聽起來好有趣~真想去親眼看看~", string.Empty, true, 0, 4, false, false);
            AddGuideData(584, 15, 0, "基本上沒有人親眼見到過啦，可能多數都是謠傳吧。", string.Empty, false, 3, 0, false, false);
            AddGuideData(585, 0, 4, "好可惜~", string.Empty, true, 0, 1, false, false);
            AddGuideData(586, 15, 0, "身為妖怪竟然對怪談感興趣我也是醉了。", string.Empty, false, 4, 0, false, false);
            AddGuideData(591, 0, 4, "呀！！", "180", true, 0, 2, false, false);
            AddGuideData(592, 0, 3, "怎麼了？！珊瑚？", "181", true, 0, 1, false, false);
            AddGuideData(593, 15, 0, "傷……傷口？！難道真的有怪談！！？", "182", false, 6, 0, false, false);
            AddGuideData(594, 0, 16, "10米級巨人，三匹麼？乖乖站著別動，讓我切掉妳們的頭！", "183", true, 0, 4, false, false);
            AddGuideData(595, 15, 0, "好小，這是什麼？", "184", false, 6, 0, false, false);
            AddGuideData(596, 0, 3, "一寸法師，是身材很小的一種妖怪。", "185", true, 0, 1, false, false);
            AddGuideData(597, 0, 16, "一定要將巨人全數驅逐出去！！", "186", true, 0, 4, false, false);
            AddGuideData(598, 0, 3, "麗花閣下危險！！", "187", true, 0, 2, false, false);
            AddGuideData(599, 0, 6, "忍法！倍化之術！！", "188", true, 0, 3, false, false);
            AddGuideData(601, 0, 16, "！！", "189", true, 0, 4, false, false);
            AddGuideData(602, 15, 0, "一寸法師的身體，變大了？！", "190", false, 3, 0, false, false);
            AddGuideData(603, 0, 6, "嘿嘿！俺的秘傳忍術能夠將對手的身體變大！！別擔心，麗花大人，俺來保護妳！", "191", true, 0, 1, false, false);
            AddGuideData(604, 15, 0, "這種讓敵人變強的忍術有什麼用啊！！笨蛋老虎！！", "192", false, 3, 0, false, false);
            AddGuideData(605, 0, 16, "！！巨人們的身形縮小了？！想要混入到我們之中麼！？休想得逞！！", "193", true, 0, 4, false, false);
            AddGuideData(606, 15, 0, "啊~~怎麼越來越亂了~~", "194", false, 3, 0, false, false);
            AddGuideData(611, 0, 16, "等等！周圍的場景也縮小了？！難道說……", "195", true, 0, 1, false, false);
            AddGuideData(612, 15, 0, "才發現自己的變化麼？！太遲鈍了吧！", "196", false, 3, 0, false, false);
            AddGuideData(613, 0, 16, "這樣一來以後就再也不會有人嘲笑我的身高了？", "197", true, 0, 2, false, false);
            AddGuideData(614, 0, 6, "只可惜俺還沒有找到能夠解除倍化之術的方法就是啦~", "198", true, 0, 1, false, false);
            AddGuideData(615, 0, 16, "恩人！！請和我結婚吧！！", "199", true, 0, 1, false, false);
            AddGuideData(616, 0, 6, "唉？", "200", true, 0, 3, false, false);
            AddGuideData(617, 0, 16, "我今生非妳不嫁了！！", "201", true, 0, 1, false, false);
            AddGuideData(618, 0, 6, "不、不要這樣！俺的心是屬於麗花大人的！！", "202", true, 0, 4, false, false);
            AddGuideData(619, 15, 0, "哼……果然特異的存在是相互吸引的。", "203", false, 4, 0, false, false);
            AddGuideData(621, 0, 3, "麗花閣下？救世主閣下？妳在哪裏？", "204", true, 0, 1, false, false);
            AddGuideData(622, 0, 5, "是汝等在召喚吾麼？汝要成為吾的主人麼？", "205", true, 0, 1, false, false);
            AddGuideData(623, 0, 3, "妳是？白百合？！怎麼這幅打扮？", "206", true, 0, 1, false, false);
            AddGuideData(624, 0, 5, "看來，並不是汝在召喚吾？", "207", true, 0, 3, false, false);
            AddGuideData(625, 0, 3, "等等！白百合！！", "208", true, 0, 1, false, false);
            AddGuideData(626, 15, 0, "什麼嘛，琉璃？一大早這麼吵，並不像汝的作風。", "209", false, 4, 0, false, false);
            AddGuideData(627, 0, 3, "白百合，是我童年的好友，當年的她就很單純容易受騙，現在看已經向著更壞的方向發展了！想不到“幻之本”的影響這麼強烈！", "210", true, 0, 3, false, false);
            AddGuideData(628, 0, 3, "救世主大人，請去幫幫她！", "211", true, 0, 1, false, false);
            AddGuideData(629, 15, 0, "拒絕有困難的人有悖於吾的勇者之道。哼哼，交給我把！", "212", false, 1, 0, false, false);
            AddGuideData(631, 0, 3, "方才白百合往“夢幻的劍聖”的方向離去了。", "213", true, 0, 4, false, false);
            AddGuideData(632, 15, 0, "出發吧，吾友！", "214", false, 1, 0, false, false);
            AddGuideData(641, 15, 0, "風景十分詭異啊。", "215", false, 1, 0, false, false);
            AddGuideData(642, 0, 3, "這裏原本一望無垠的百合田，現在卻異化為這幅模樣……", "216", true, 0, 3, false, false);
            AddGuideData(643, 15, 0, "吾等速去尋找白百合吧！", "217", false, 1, 0, false, false);
            AddGuideData(651, 15, 0, "啊！我想到了，這裏是夢幻的劍聖！！書中常提到的黃泉的風景！！", string.Empty, false, 6, 0, false, false);
            AddGuideData(652, 0, 3, "人間界也有這種風景？", string.Empty, true, 0, 1, false, false);
            AddGuideData(653, 15, 0, "或者說這種風景只存在於幻想中吧，沒想到竟然真的存在。", string.Empty, false, 3, 0, false, false);
            AddGuideData(654, 0, 3, "遺忘鄉的妖怪擁有遠高於人類的能力，如果不加以制止，人類所幻想出來的事情都將會在遺忘鄉成為可能，這也是“幻之本”最為危險的地方。", string.Empty, true, 0, 3, false, false);
            AddGuideData(661, 0, 5, "可是汝在召喚吾？汝會成為吾的主人麼？", "218", true, 0, 4, false, false);
            AddGuideData(662, 0, 6, "唉？主人？不，俺已經有一個持有“愛之鞭”完美主人了……", "219", true, 0, 2, false, false);
            AddGuideData(663, 15, 0, "怎麼又是這個白癡老虎啊……", "220", false, 4, 0, false, false);
            AddGuideData(664, 15, 0, "虎次郎！不要騷擾白百合？！", "221", false, 3, 0, false, false);
            AddGuideData(665, 0, 6, "唉？麗花大人？！", "222", true, 0, 3, false, false);
            AddGuideData(666, 0, 5, "妳要對我的主人做什麼？", "223", true, 0, 2, false, false);
            AddGuideData(667, 0, 3, "白百合，清醒一些吧！", "224", true, 0, 2, false, false);
            AddGuideData(671, 0, 5, "呼~果然以我的本事還是不行呀……", "225", true, 0, 3, false, false);
            AddGuideData(672, 0, 3, "白百合……？", "226", true, 0, 1, false, false);
            AddGuideData(673, 0, 5, "嘿嘿~稍微任性了些呢，因為看到最近遺忘鄉發生的異狀，本來打算能夠找到幫助大家的辦法，從而染指了“幻之本”……", "227", true, 0, 1, false, false);
            AddGuideData(674, 0, 5, "從“幻之本”中得到啟發，也許，我可以和其他更強的妖怪聯手解抉遺忘鄉的異變。", "228", true, 0, 3, false, false);
            AddGuideData(675, 0, 5, "不過通過和琉璃醬妳們的交手後，我明白了兩件事情。第一，果然我還是不足以勝任解除遺忘鄉危機的重任啊~", "229", true, 0, 3, false, false);
            AddGuideData(676, 0, 5, "第二……琉璃醬……我在妳們身上看到了拯救遺忘鄉的希望。如果是琉璃醬妳們的話，一定沒問題的！", "230", true, 0, 1, false, false);
            AddGuideData(677, 0, 3, "白百合妳……果然一點都沒有變啊……", "231", true, 0, 4, false, false);
            AddGuideData(678, 0, 5, "加油哦，琉璃醬~", "232", true, 0, 4, false, false);
            AddGuideData(681, 0, 5, "琉璃醬！！不好了！！", "233", true, 0, 2, false, false);
            AddGuideData(682, 0, 3, "別著急，白百合，慢慢說。", "234", true, 0, 1, false, false);
            AddGuideData(683, 15, 0, "汝等怎麼都都順理成章的入駐到這裏來了？", "235", false, 4, 0, false, false);
            AddGuideData(684, 0, 3, "這還要多虧麗花閣下拯救了我等深陷幻之本事件的妖怪。", "236", true, 0, 3, false, false);
            AddGuideData(685, 15, 0, "……吾所言並非此事。", "237", false, 2, 0, false, false);
            AddGuideData(686, 0, 3, "白百合，究竟發生了什麼？", "238", true, 0, 1, false, false);
            AddGuideData(687, 0, 5, "相傳有癡漢出沒！有大量的女性妖怪深受其擾！！", "239", true, 0, 2, false, false);
            AddGuideData(688, 0, 3, "癡漢？！難道也是受到幻之本影響的妖怪？", string.Empty, true, 0, 1, false, false);
            AddGuideData(689, 15, 0, "除了某只笨蛋老虎還能有誰？", "241", false, 4, 0, false, false);
            AddGuideData(691, 0, 6, "麗花大人您冤枉俺了，這事兒並不是俺做的！", "242", true, 0, 4, false, false);
            AddGuideData(692, 15, 0, "呀！妳怎麼不分場合隨時都會出現啊！！", "243", false, 3, 0, false, false);
            AddGuideData(693, 0, 6, "忍法——尾行之術！！哼哼，時刻保護主公的安危乃是忍者的職責！！", "244", true, 0, 1, false, false);
            AddGuideData(694, 15, 0, "汝可知這是跟蹤狂才會說的話麼？！", "245", false, 3, 0, false, false);
            AddGuideData(695, 0, 6, "啊~~這麼無情的話~這令人陶醉的感覺~~~非麗花大人莫屬啊~~~", "246", true, 0, 2, false, false);
            AddGuideData(696, 15, 0, "啊！吾無法忍受這個傢伙了！絕對不能讓世間多出更多這樣的怪胎！白百合，汝提到的妖怪現在何處？", "247", false, 3, 0, false, false);
            // The sound name of 697, "248ver2", ends in a word suffix rather than a single letter.
            // It is stored as-is, so a reader needs it as a string. 688 just above stores
            // string.Empty.
            AddGuideData(697, 0, 5, "唉？那個……對了，是在“世界樹”那邊出現的！", "248ver2", true, 0, 3, false, false);
            AddGuideData(701, 15, 0, "十分壯觀的巨大樹啊。", "249", false, 1, 0, false, false);
            AddGuideData(702, 0, 5, "是的，因為這裏的風景綺麗，物產豐富，吸引了大量妖精居住在這，但是沒想到……", "250", true, 0, 3, false, false);
            AddGuideData(703, 15, 0, "那個癡漢有什麼特徵麼？", "251", false, 4, 0, false, false);
            AddGuideData(704, 0, 5, "只知道是一身黑衣打扮……", "252", true, 0, 2, false, false);
            AddGuideData(705, 15, 0, "黑衣麼？特徵十分明顯嘛！", "253", false, 1, 0, false, false);
            AddGuideData(711, 0, 3, "麗花閣下，您來到遺忘鄉這麼久，看起來也沒有不習慣的樣子，這點讓我十分欣慰。", string.Empty, true, 0, 4, false, false);
            AddGuideData(712, 15, 0, "比起原來的地方，這裏倒是有很多值得珍惜的同伴呢。", string.Empty, false, 1, 0, false, false);
            AddGuideData(713, 0, 3, "很寂寞吧？在那個世界？", string.Empty, true, 0, 1, false, false);
            AddGuideData(714, 15, 0, "啊~~並……並不是汝所想的那樣哦！！只是高處不勝寒而已啦！！要說朋友我也是有的哦！！", string.Empty, false, 2, 0, false, false);
            AddGuideData(715, 15, 0, "只有她能夠接受完整的我，結衣醬……我很快就會回去了！", string.Empty, false, 1, 0, false, false);
            AddGuideData(716, 0, 5, "麗花醬！遺忘鄉的我們都是妳的朋友哦！", string.Empty, true, 0, 1, false, false);
            AddGuideData(717, 15, 0, "吾……吾無需汝等的同情！！", string.Empty, false, 3, 0, false, false);
            AddGuideData(718, 0, 5, "唉？生氣了嗎？", string.Empty, true, 0, 3, false, false);
            AddGuideData(719, 0, 3, "麗花閣下真是不誠實呢", string.Empty, true, 0, 4, false, false);
            AddGuideData(721, 0, 12, "諸位小姐，在這混亂的時代妳們這樣在外面行走可是十分危險的。", "254", true, 0, 1, false, false);
            AddGuideData(722, 0, 3, "犯人竟然是夜雀！！", "255", true, 0, 1, false, false);
            AddGuideData(723, 0, 12, "正巧我現在也是一個人，可以的話一起去喝杯茶怎麼樣？", "256", true, 0, 3, false, false);
            AddGuideData(724, 15, 0, "這樣大膽的搭汕我還是第一次見到！", "257", false, 4, 0, false, false);
            AddGuideData(725, 0, 5, "麗花大人，我們還是遠離他吧~~", "258", true, 0, 2, false, false);
            AddGuideData(726, 15, 0, "唉？為什麼？", "259", false, 1, 0, false, false);
            AddGuideData(727, 0, 12, "啊！請放心，我是絕對不會傷害到妳們的，絕對！", "260", true, 0, 2, false, false);
            AddGuideData(728, 0, 5, "呀~~！！跟過來了~~！！", "261", true, 0, 2, false, false);
            AddGuideData(731, 0, 12, "為什麼，妳們都要從我這裏逃走~~", "262", true, 0, 1, false, false);
            AddGuideData(732, 15, 0, "琉璃，為什麼汝等皆如此畏懼他？", "263", false, 1, 0, false, false);
            AddGuideData(733, 0, 3, "麗花閣下有所不知，相傳夜雀乃是帶來不吉的罕見妖怪，故其他妖怪對其避而遠之，但實際上並沒有相應的事件支撐這項傳聞。", "264", true, 0, 3, false, false);
            AddGuideData(734, 0, 12, "為了那樣的傳言……難道我要就這樣孤獨的度過一生麼？", "265", true, 0, 1, false, false);
            AddGuideData(735, 15, 0, "真是悲慘的妖怪。", "266", false, 1, 0, false, false);
            AddGuideData(736, 0, 3, "接下來怎麼做呢？麗花閣下。", "267", true, 0, 3, false, false);
            AddGuideData(737, 15, 0, "……夜雀，吾見妳的實力尚可，可願與吾一同拯救遺忘鄉的危難？", "268", false, 1, 0, false, false);
            AddGuideData(738, 0, 3, "呵呵，果然是麗花閣下的作風呢。", "269", true, 0, 4, false, false);
            AddGuideData(739, 0, 12, "唉？真的麼？", "270", true, 0, 3, false, false);
            AddGuideData(741, 15, 0, "好好的跟上來吧！", "271", false, 1, 0, false, false);
            AddGuideData(751, 0, 16, "老公？妳在哪裏？", "272", true, 0, 1, false, false);
            AddGuideData(752, 0, 16, "啊，麗花大人，正好遇到妳了，妳有看到我家老公在哪兒麼？", "273", true, 0, 1, false, false);
            AddGuideData(753, 15, 0, "虎次郎麼？妳不在的時候他應該在我身邊不遠的地方……", "274", false, 4, 0, false, false);
            AddGuideData(754, 0, 16, "不愧是麗花大人，說話都這麼有深度。", "275", true, 0, 1, false, false);
            AddGuideData(755, 0, 4, "不好了，麗花大人！！有人發現虎次郎被人襲擊了！！", "276", true, 0, 2, false, false);
            AddGuideData(756, 0, 16, "在哪兒？！快告訴我！！", "277", true, 0, 4, false, false);
            AddGuideData(757, 0, 4, "是在大漩渦被發現的！", "278", true, 0, 2, false, false);
            AddGuideData(758, 15, 0, "雖然好不容易沒有視線感的說……但他為什麼會跑到那裏去？", "279", false, 4, 0, false, false);
            AddGuideData(759, 0, 4, "這樣下去也不是辦法……麗花大人，我們也去看看吧，一寸法師過去的話，總覺得會出什麼事。", "280", true, 0, 1, false, false);
            AddGuideData(761, 15, 0, "啊……真是一刻不得安寧。", "281", false, 3, 0, false, false);
            AddGuideData(771, 0, 16, "老公，妳醒醒啊！", "282", true, 0, 4, false, false);
            AddGuideData(772, 0, 6, "嗚嗚……麗花……大人？", "283", true, 0, 4, false, false);
            AddGuideData(773, 0, 16, "啊，太好了，妳終於醒過來了！！", "284", true, 0, 2, false, false);
            AddGuideData(774, 0, 6, "哇！！鬼啊！！", "285", true, 0, 3, false, false);
            AddGuideData(775, 0, 16, "唉？妳怎麼又暈過去了！？", "286", true, 0, 3, false, false);
            AddGuideData(776, 0, 16, "哪個卑劣的傢伙，讓我抓到一定削掉妳全身的肉！！", "287", true, 0, 4, false, false);
            AddGuideData(777, 15, 0, "啊~啊~事情越來越麻煩了~~", "288", false, 4, 0, false, false);
            AddGuideData(778, 0, 4, "嘿嘿嘿！真有趣~", "289", true, 0, 4, false, false);
            AddGuideData(779, 15, 0, "汝倒是樂在其中呢。", "290", false, 1, 0, false, false);
            AddGuideData(791, 0, 4, "唉唉？一寸法師跑到哪兒去了？", string.Empty, true, 0, 1, false, false);
            AddGuideData(792, 15, 0, "想不到妳也會跟丟。", string.Empty, false, 4, 0, false, false);
            AddGuideData(793, 0, 4, "我又不是虎次郎，不會什麼尾行……", string.Empty, true, 0, 1, false, false);
            AddGuideData(794, 15, 0, "好啦！不要再說下去了！那麼我們現在怎麼辦？先回去麼？", string.Empty, false, 4, 0, false, false);
            AddGuideData(795, 0, 6, "麗花大人，俺可以教給妳喲，尾行之術。", string.Empty, true, 0, 1, false, false);
            AddGuideData(796, 15, 0, "笨蛋老虎？！妳不是已經掛掉了嗎？！", string.Empty, false, 3, 0, false, false);
            AddGuideData(797, 0, 6, "每當麗花大人需要俺的時候，俺就一定會出現守護在您的身邊！", string.Empty, true, 0, 1, false, false);
            AddGuideData(798, 15, 0, "誰會需要妳的守護啊！！笨蛋老虎！！", string.Empty, false, 3, 0, false, false);
            AddGuideData(799, 0, 6, "！！有危險靠近，俺先回避一下，麗花大人，在您需要俺的時候只要呼喚俺的名字俺就一定會出現的！！", string.Empty, true, 0, 1, false, false);
            AddGuideData(801, 15, 0, "最好再也不要出現了！！", string.Empty, false, 3, 0, false, false);
            AddGuideData(802, 0, 16, "麗花大人，我聞到了虎次郎的味道，他剛剛在這附近嗎？", string.Empty, true, 0, 4, false, false);
            AddGuideData(803, 15, 0, "唉？他明明剛剛還在附近……", string.Empty, false, 4, 0, false, false);
            AddGuideData(804, 0, 16, "真是讓人不省心的傢伙！！有傷在身不要亂動啊！！", string.Empty, true, 0, 3, false, false);
            AddGuideData(805, 0, 4, "嘿嘿嘿！真有趣~", string.Empty, true, 0, 4, false, false);
            AddGuideData(811, 0, 7, "……妳也是來要奪走我所珍稀之物的麼？", "291", true, 0, 1, false, false);
            AddGuideData(812, 0, 16, "哼！偷襲我的老公的人就是妳吧？", "292", true, 0, 4, false, false);
            AddGuideData(813, 0, 7, "入侵者……不要破壞我的生活……不要奪走我所珍愛的人……", "293", true, 0, 2, false, false);
            AddGuideData(814, 0, 16, "於是妳傷害了我愛之人？觸手被削掉了還會再長出來吧！？妳應該感謝自己是只章魚！", "294", true, 0, 2, false, false);
            AddGuideData(815, 0, 7, "錯的不是我，是這個世界！！", "295", true, 0, 2, false, false);
            AddGuideData(821, 0, 7, "又要失去一切了麼？我還是沒能守護住……", "296", true, 0, 2, false, false);
            AddGuideData(822, 15, 0, "少年喲，妳不應一人承擔起一切責任", "297", false, 1, 0, false, false);
            AddGuideData(823, 0, 7, "不，是我能力的不足才導致遺忘鄉的異化，如果我有能力阻止她的話！這一切就不會發生！", "298", true, 0, 3, false, false);
            AddGuideData(824, 15, 0, "！汝所指之人，可是將幻之本帶入到遺忘鄉的人？", "299", false, 3, 0, false, false);
            AddGuideData(825, 0, 7, "是她將幻之本散落出來，導致大量的妖怪受其影響而暴走！", "300", true, 0, 2, false, false);
            AddGuideData(826, 15, 0, "可知此人是誰？", "301", false, 3, 0, false, false);
            AddGuideData(827, 0, 7, "我並沒有捕捉到，她是飛行系的妖怪，但是速度太快，如流星一般，只留下大量的幻之本從天而降，隨後便消失無蹤了……", "302", true, 0, 3, false, false);
            AddGuideData(831, 0, 10, "琉璃，我已查明幻之本的源頭，目標瑣定在一艘戰艦之上。", "303", true, 0, 1, false, false);
            AddGuideData(832, 0, 3, "我也有些頭緒，但是，為什麼妳會找到我？", "304", true, 0, 3, false, false);
            AddGuideData(833, 0, 10, "作為被選中者，我必須去終結這場混亂的根源！", "305", true, 0, 2, false, false);
            AddGuideData(834, 15, 0, "就算沒有汝的協助，此事吾等也自會處理。", "306", false, 1, 0, false, false);
            AddGuideData(835, 0, 10, "確實，妳們很強，但是這次的敵人是特別的，所以這回我會出手相助，對於妳們來說豈不是雪中送炭？", "307", true, 0, 2, false, false);
            AddGuideData(836, 15, 0, "……少年妳這麼臭屁也是蠻拼的！", "308", false, 4, 0, false, false);
            AddGuideData(837, 0, 10, "所以琉璃，我需要妳們傳送的法術前往戰艦之上，阻止事件的惡化。", "309", true, 0, 1, false, false);
            AddGuideData(838, 0, 3, "麗花閣下，我們是否需要帶他一同前往？", "310", true, 0, 1, false, false);
            AddGuideData(839, 15, 0, "也罷，先看看他能有什麼動作再作打算。", "311", false, 4, 0, false, false);
            AddGuideData(851, 15, 0, "嗚哇~！這裏風好大！！", "312", false, 3, 0, false, false);
            AddGuideData(852, 0, 3, "畢竟在移動的艦船之上，麗花閣下請多加小心。", "313", true, 0, 1, false, false);
            AddGuideData(853, 0, 10, "兩位此留步即可，我一定會抓住事件的主謀！", "314", true, 0, 2, false, false);
            AddGuideData(854, 0, 10, "那麼先行一步了！！哇啊~~！", "315", true, 0, 1, false, false);
            AddGuideData(855, 15, 0, "……", "316", false, 4, 0, false, false);
            AddGuideData(856, 0, 3, "……", "317", true, 0, 1, false, false);
            AddGuideData(857, 15, 0, "被風吹下去了麼……", "318", false, 4, 0, false, false);
            AddGuideData(861, 15, 0, "哎嘿嘿~", string.Empty, false, 1, 0, false, false);
            AddGuideData(862, 0, 3, "麗花閣下好像很開心的樣子？", string.Empty, true, 0, 4, false, false);
            AddGuideData(863, 15, 0, "終於到了最終抉戰的感覺，當然會抑制不住的興奮！", string.Empty, false, 1, 0, false, false);
            AddGuideData(864, 0, 3, "……麗花閣下，長久以來真的很感謝您的協助。", string.Empty, true, 0, 4, false, false);
            AddGuideData(865, 0, 3, "因為我的失敗召喚，將您從異世界召喚而來，卻要肩負起拯救我們遺忘鄉的重任。", string.Empty, true, 0, 4, false, false);
            AddGuideData(866, 0, 3, "真的，很感謝您……", string.Empty, true, 0, 4, false, false);
            AddGuideData(867, 15, 0, "說什麼話呢，琉璃，能夠拯救遺忘鄉的除吾以外還會有誰？這是上天安排給吾的使命！要知道，吾可是救世主大人哦！！", string.Empty, false, 4, 0, false, false);
            AddGuideData(868, 0, 3, "呵呵，正如麗花閣下所言。", string.Empty, true, 0, 4, false, false);
            AddGuideData(869, 15, 0, "那麼，最終抉戰！準備好了麼！", string.Empty, false, 1, 0, false, false);
            AddGuideData(871, 0, 3, "是的，麗花閣下，我們上吧！", string.Empty, true, 0, 4, false, false);
            AddGuideData(881, 15, 0, "汝便是幻之本事件的始作俑者？", "319", false, 3, 0, false, false);
            AddGuideData(882, 0, 17, "很有趣吧？！那個東西？", "320", true, 0, 3, false, false);
            AddGuideData(883, 15, 0, "汝可知這些幻之本給遺忘鄉帶來多大的混亂麼？大量的妖怪都因此而暴走！", "321", false, 3, 0, false, false);
            AddGuideData(884, 0, 10, "哼……自制力弱的妖怪受其影響也沒有辦法……", "322", true, 0, 1, false, false);
            AddGuideData(885, 15, 0, "喂喂~妳還沒有資格說別人……等等，妳是怎麼回來的？！", "323", false, 4, 0, false, false);
            AddGuideData(886, 0, 10, "哼……我只是另尋捷徑罷了。", "324", true, 0, 2, false, false);
            AddGuideData(887, 15, 0, "明明是被風吹下去了還真敢說！", "325", false, 4, 0, false, false);
            AddGuideData(888, 0, 10, "多說無益！月兔！速速將全部的幻之本銷毀吧！", "326", true, 0, 1, false, false);
            AddGuideData(889, 0, 17, "一群人來到我這裏自顧自的大放厥詞不說，竟敢還要對我指手畫腳，我可要生氣了哦！！", "327", true, 0, 2, false, false);
            AddGuideData(891, 0, 17, "量子集束裝置展開！！高壓縮重力量子炮充能~~~發射！！！", "328", true, 0, 1, false, false);
            AddGuideData(892, 0, 10, "哇啊~~~", "329", true, 0, 1, false, false);
            AddGuideData(893, 15, 0, "又掉下去了……", "330", false, 4, 0, false, false);
            AddGuideData(894, 0, 3, "麗花閣下注意前方！！", "331", true, 0, 3, false, false);
            AddGuideData(901, 15, 0, "現在，該告訴我們，妳是怎麼將這些幻之本帶到遺忘鄉來的吧？", "332", false, 1, 0, false, false);
            AddGuideData(902, 0, 17, "那些本子只不過是檢到的啦，我看過覺得十分有趣就拿來給大家分享的，誰會想到變成了這種結果嘛~~", "333", true, 0, 1, false, false);
            AddGuideData(903, 15, 0, "這麼說妳也不清楚是誰將幻之本帶到這個遺忘鄉來的？", "334", false, 3, 0, false, false);
            AddGuideData(904, 0, 17, "不知道呢~", "335", true, 0, 1, false, false);
            AddGuideData(905, 15, 0, "唉~線索又丟失了。", "336", false, 2, 0, false, false);
            AddGuideData(906, 0, 3, "麗花閣下請不要灰心，到現在為止我們已經解除了遺忘鄉大多區域的危機，又終止了月兔繼續擴散幻之本，已經控制了事件的發展，接下來只要找到幕後主使就可以撤底終結此次遺忘鄉的混亂了！", "337", true, 0, 4, false, false);
            AddGuideData(907, 15, 0, "如此看來，離事件的真相只有一步之遙了！", "338", false, 1, 0, false, false);

            // 1000 to 1015 are sixteen names under consecutive keys, above every caption and
            // unlock key in mGuideDic, so they never collide with those ids.
            mGuideDic.Add(1000, "鏡音");
            mGuideDic.Add(1001, "卯雪結衣");
            mGuideDic.Add(1002, "琉璃");
            mGuideDic.Add(1003, "珊瑚");
            mGuideDic.Add(1004, "白百合");
            mGuideDic.Add(1005, "虎次郎");
            mGuideDic.Add(1006, "滑瓢鬼");
            mGuideDic.Add(1007, "鶴子");
            mGuideDic.Add(1008, "神主");
            mGuideDic.Add(1009, "雙面狐");
            mGuideDic.Add(1010, "卑弥呼");
            mGuideDic.Add(1011, "夜雀");
            mGuideDic.Add(1012, "鈴音");
            mGuideDic.Add(1013, "神樂麗花");
            mGuideDic.Add(1014, "一寸法師");
            mGuideDic.Add(1015, "月兔");

        }

        /// <summary>
        /// Stores one dialogue row under _id in mGuideData. The nine values after the id are packed
        /// into an object[] in parameter order, so the ints and bools are boxed. A reader has to
        /// cast each element back to its exact type: unboxing element 0 as long instead of int
        /// throws InvalidCastException. mGuideData must exist before the first call, or ContainsKey
        /// throws NullReferenceException.
        /// </summary>
        public void AddGuideData(int _id, int _leftId, int _rightId, string _sayStr, string _soundName = "", bool _whoSay = false, int _leftFaceId = 1, int _rightFaceId = 1, bool _isLeftTween = false, bool _isRightTween=false)
        {

            // The check makes repeats harmless. The first row stored for an id stays, and any
            // later call with the same id is dropped without error, unlike Dictionary.Add on the
            // string tables, which throws. Calling AddGuideData(101, …) twice with different text
            // keeps the first text.
            if (!mGuideData.ContainsKey(_id))
            {
                // Readers depend on this element order: [0] left id, [1] right id, [2] text, [3]
                // sound name, [4] whoSay, [5] left face, [6] right face, [7] left tween, [8] right
                // tween. Inserting or reordering a parameter shifts every index after it.
                object[] value = { _leftId, _rightId, _sayStr, _soundName, _whoSay, _leftFaceId, _rightFaceId, _isLeftTween, _isRightTween }; 
                // Add cannot meet an existing key here, because the check above found no row for
                // _id.
                mGuideData.Add(_id, value);
            }
        }
    }
}
