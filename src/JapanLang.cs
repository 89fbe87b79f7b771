/*
 * Fills the Japanese text tables that the language layer reads by integer key. Init rebuilds four
 * maps inherited from Lang (item and stat names, screen texts, an empty extra map, and guide
 * texts) by assigning new Dictionary instances and filling them with Dictionary.Add, so a key may
 * appear only once per map. Dialogue lines go through AddGuideData instead. It packs nine values
 * into an object array and stores it in mGuideData under the line id, skipping ids already
 * present. mGuideData is never created here, so it must already exist when Init runs.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Declares no fields of its own: every table it fills comes from Lang, and the class adds only
    /// the Init override and the AddGuideData helper. Text is found purely by number, so the keys
    /// are the contract. Moving a string to another key detaches it from whatever asks for the old
    /// number, even if the wording is unchanged.
    /// </summary>
    public class JapanLang : Lang
    {
        /// <summary>
        /// Does no work and does not call Init, so constructing the object alone leaves the tables
        /// as Lang left them.
        /// </summary>
        public JapanLang()
        {
        }

        /// <summary>
        /// Each section begins by assigning a new dictionary, so a second Init discards the earlier
        /// entries of those four maps instead of merging into them. Dictionary.Add throws
        /// ArgumentException on a repeated key. A duplicate anywhere therefore stops Init at that
        /// line and leaves every later section unfilled. mGuideData is handled differently: it is
        /// never reassigned, and AddGuideData skips repeats.
        /// </summary>
        protected override void Init()
        {

            // Item and stat names: currencies and items at 1 to 8, stat labels at 10 to 19 with a
            // second copy of three stats at 71 to 73, then descriptors at 21 to 30, grade names at
            // 31 to 35, the two sides at 36 and 37, adjective forms at 41 to 47 and stone names at
            // 51 to 56. Lookup is by hash, so adding 1009 first has no effect on the others.
            mPublicDic = new Dictionary<int, string>();
            // Uses slots {1}, {2} and {3} but no {0}. Filled through string.Format, it needs four
            // arguments, and the one at index 0 is never shown. Passing just three values throws
            // FormatException, because index 3 is then out of range.
            mPublicDic.Add(1009, "{1}さんのローラースケートは、{2}に優れる。 {3}しますか？");
            mPublicDic.Add(1, "幻神石");
            mPublicDic.Add(2, "銅貨");
            mPublicDic.Add(3, "友情ポイント");
            mPublicDic.Add(4, "強化石");
            mPublicDic.Add(5, "栄光");
            mPublicDic.Add(6, "挑戦券");
            mPublicDic.Add(7, "月間カード");
            mPublicDic.Add(8, "シーズンカード");
            mPublicDic.Add(10, "レベル");
            mPublicDic.Add(11, "体力");
            mPublicDic.Add(12, "攻撃");
            mPublicDic.Add(13, "防御");
            mPublicDic.Add(14, "攻撃速度");
            mPublicDic.Add(15, "クリ率");
            mPublicDic.Add(16, "抵抗");
            mPublicDic.Add(17, "命中");
            mPublicDic.Add(18, "クリダメ");
            mPublicDic.Add(19, "回避");
            // 71, 72 and 73 repeat the texts of 18, 14 and 15 under other keys. They are separate
            // strings, so rewording one leaves its twin unchanged. If the labels are meant to
            // match, both keys must be edited.
            mPublicDic.Add(71, "クリダメ");
            mPublicDic.Add(72, "攻撃速度");
            mPublicDic.Add(73, "クリ率");
            mPublicDic.Add(74, "吸血");
            mPublicDic.Add(21, "生命");
            mPublicDic.Add(22, "猛襲");
            mPublicDic.Add(23, "会心");
            mPublicDic.Add(24, "殺戮");
            mPublicDic.Add(25, "迅速");
            mPublicDic.Add(26, "鷹目");
            mPublicDic.Add(27, "頑丈");
            mPublicDic.Add(28, "抵抗");
            mPublicDic.Add(29, "幻影");
            mPublicDic.Add(30, "血気");
            // Five grade names sit at 31 to 35. A zero-based index i from 0 to 4 lands on 31 + i,
            // so index 3 gives 34. Index 5 would give 36, which holds a different kind of text, so
            // the range ends at 35.
            mPublicDic.Add(31, "ノーマル");
            mPublicDic.Add(32, "マジック");
            mPublicDic.Add(33, "エリート");
            mPublicDic.Add(34, "ヒーロー");
            mPublicDic.Add(35, "エピック");
            mPublicDic.Add(36, "味方");
            mPublicDic.Add(37, "敵方");
            mPublicDic.Add(41, "頑丈な");
            mPublicDic.Add(42, "猛烈な");
            mPublicDic.Add(43, "丈夫な");
            mPublicDic.Add(44, "急速な");
            mPublicDic.Add(45, "致命的な");
            mPublicDic.Add(46, "精密な");
            mPublicDic.Add(47, "抵抗する");
            // The six stone names run 51 to 56 with 魔 first. The element names at 341 to 345 in
            // the screen table have five entries in another order, with 水 before 火. No single
            // offset maps one run onto the other: 52 + 290 = 342 gives 火 in both, but 53 + 290 =
            // 343 gives 風, not 水.
            mPublicDic.Add(51, "魔の勾玉");
            mPublicDic.Add(52, "火の勾玉");
            mPublicDic.Add(53, "水の勾玉");
            mPublicDic.Add(54, "風の勾玉");
            mPublicDic.Add(55, "光の勾玉");
            mPublicDic.Add(56, "闇の勾玉");



            // Screen texts, grouped loosely by range: mail and gifts in the 10s, login in the 20s
            // and 30s, quests and stamina in the 40s and 50s, the tower in the 60s to 80s, shops
            // in the 90s, upgrades from 111. Keys need not be contiguous. Gaps such as 18 to 20
            // simply hold nothing. A Dictionary indexer read of an absent key throws
            // KeyNotFoundException, while TryGetValue returns false.
            mViewDic = new Dictionary<int, string>();
            mViewDic.Add(11, "（ギフトは最大7日間保存）");
            mViewDic.Add(12, "受取可能な友情ポイントはありません。フレンドに贈ってもらいましょう！");
            mViewDic.Add(13, "受取可能なギフトはありません。");
            mViewDic.Add(14, "栄光ポイント");
            mViewDic.Add(15, "[式神]所有数が上限なので、受け取れません。");
            mViewDic.Add(16, "[御守]倉庫が上限に達したため受け取れません。");
            mViewDic.Add(17, "メールがありません");

            mViewDic.Add(21, "パスワード");
            mViewDic.Add(22, "QQ(登録)");
            mViewDic.Add(23, "混雑");
            mViewDic.Add(24, "通常");
            mViewDic.Add(25, "メンテナンス");
            mViewDic.Add(26, "前回ログイン");
            mViewDic.Add(27, "WORLDリスト");
            mViewDic.Add(28, "WORLD情報");
            mViewDic.Add(29, "名前を入力してください！");
            mViewDic.Add(30, "パスワードを入力してください！");
            mViewDic.Add(31, "QQIDを入力してください！");
            mViewDic.Add(32, "Loading…");
            mViewDic.Add(33, "ログイン中…");
            mViewDic.Add(34, "ニックネーム登録はここをタッチしてください！");
            mViewDic.Add(35, "快適");
            mViewDic.Add(36, "アカウントを削除しますか？");
            // The trailing \n is part of the stored value. Code that joins this text with another
            // also inherits the line break, so trimming it changes the joined result.
            mViewDic.Add(37, "引き継ぎIDをコピーしました。\n");
            mViewDic.Add(38, "保存されているゲームデータを削除すると、復旧出来ません。初期化しますか？");
            mViewDic.Add(39, "データを削除しました。新規アカウントでゲームプレイできます。");

            mViewDic.Add(41, "{0}を売却しますか？");
            mViewDic.Add(42, "式神を強化しましょう！");
            mViewDic.Add(43, "より強力な式神を獲得しましょう！");
            mViewDic.Add(44, "御守を装備、強化して式神を強化しましょう！");
            mViewDic.Add(45, "式神のスキルを強化しましょう！");
            // Six-hex-digit tags such as [ff00ff] open a marked span and [-] ends it. Entries in
            // this table keep them paired, opener before closer, so an edit to the wording should
            // move both tags together.
            mViewDic.Add(46, "ダークオレンジクエスト「世界樹の頂上」5ステージ目で式神[ff00ff]『芒丸』[-]獲得");
            // Key 52 is added between 46 and 47. Insertion order does not affect lookup; the only
            // rule is that 52 must not be added again further down this table.
            mViewDic.Add(52, "{0}さんをフレンドに追加しますか？");
            mViewDic.Add(47, "フレンド数：");
            mViewDic.Add(48, "おめでとうございます！{0}をポストに贈りました。");
            mViewDic.Add(49, "挑戦券購入");
            mViewDic.Add(50, "申請しました。");
            mViewDic.Add(51, "消費：");
            mViewDic.Add(53, "挑戦回数が足りません。");
            mViewDic.Add(54, "体力が足りません。");
            mViewDic.Add(55, "挑戦回数：");
            mViewDic.Add(56, "クリア難易度の掃討戦が解放されました。\nトライしてみましょう！");
            mViewDic.Add(57, "掃討戦はクリアした難易度のみ解放されます。");

            mViewDic.Add(61, "報酬");
            mViewDic.Add(62, "現階層 ：");
            mViewDic.Add(63, "{0}-{1}クリア報酬");
            mViewDic.Add(64, "BOSS報酬");
            mViewDic.Add(65, "シーズンランキング");
            mViewDic.Add(66, "順位");
            mViewDic.Add(67, "ニックネーム");
            mViewDic.Add(68, "最高到達階");
            mViewDic.Add(69, "クリア時間");
            mViewDic.Add(70, "本シーズンボーナス");
            mViewDic.Add(71, "前シーズンランキング");
            mViewDic.Add(72, "プレゼントを1つ開けます。");
            mViewDic.Add(73, "必要なポイント ");
            mViewDic.Add(74, "残りポイント");
            mViewDic.Add(75, "アイテム1点をランダムで獲得できます。");
            // Keys 76 to 81 each hold one rule line ending in \n. Joined in key order they form
            // one multi-line block with no separator needed. The figures inside are plain text
            // that nothing here checks: level 18, 15 floors of 10 stages (15 × 10 = 150), and the
            // reset time. A rule change needs these strings edited by hand.
            mViewDic.Add(76, "[ffc600]Lv.18以上[-]になると試練の塔に挑戦できます。\n");
            mViewDic.Add(77, "*試練の塔は15階層、各階10ステージ、合計150ステージ。ステージ5とステージ10はボス戦です。\n");
            mViewDic.Add(78, "*試練の塔は[ffc600]月に1回リセット[-]されます。毎月リセット日の[ffc600]21：00に実行[-]されます。\n");
            mViewDic.Add(79, "*指定された時間内に各階の敵を倒すとクリアになります。\n");
            mViewDic.Add(80, "*試練の塔では[ffc600]フレンドからの協力は得られません[-]。\n");
            mViewDic.Add(81, "*[ffc600]5階層[-]ごとに[ffc600]クリアボーナス[-]を獲得できます。\n");
            mViewDic.Add(82, "更新時間");
            mViewDic.Add(83, "個人最高到達階：");
            mViewDic.Add(84, "番人：");
            mViewDic.Add(85, "ステージボーナス：");
            mViewDic.Add(86, "試練の塔{0}階層");
            mViewDic.Add(87, "日間");
            mViewDic.Add(88, "歴代ランキング");
            mViewDic.Add(89, "試練の塔ルール");

            // Purchase prompts. 93 and 94 share a shape with one {0} for the amount and differ
            // only in the currency named. The same "not enough stones" wording is stored at 95,
            // 103 and 164, so editing one of them leaves the other two as they were.
            mViewDic.Add(91, "購入失敗！");
            mViewDic.Add(92, "栄光ポイントが足りません。");
            mViewDic.Add(93, "栄光ポイントx{0}を消費して購入しますか？");
            mViewDic.Add(94, "幻神石x{0}を消費して購入しますか？");
            mViewDic.Add(95, "幻神石が足りません。");
            mViewDic.Add(96, "{0}日に{1}回購入可能。");
            mViewDic.Add(97, "回");
            mViewDic.Add(98, "本日{0}回購入可能");
            mViewDic.Add(99, "1日未満");
            // The keys jump from 99 to 101 and 100 holds nothing. Code that builds keys
            // arithmetically across this boundary would read a missing entry at 100.
            mViewDic.Add(101, "残り{0}日間");
            mViewDic.Add(102, "購入回数が足りません。");
            mViewDic.Add(103, "幻神石が足りません。");

            mViewDic.Add(111, "リーダースキル以外のスキル上限はLv.7です。");
            mViewDic.Add(112, "レベルアップとランダムにスキルレベルがアップします。");
            mViewDic.Add(113, "レベルアップ消費");
            mViewDic.Add(114, "式神が選択されていません。");
            mViewDic.Add(115, "必要な素材が選択されていません。");
            mViewDic.Add(116, "[ffff00]銅貨[-]が足りません。");
            mViewDic.Add(117, "選択可能な素材がありません。");
            mViewDic.Add(121, "経験値");
            mViewDic.Add(122, "レベル");
            mViewDic.Add(123, "攻 撃");
            mViewDic.Add(124, "体 力");
            mViewDic.Add(125, "防 御");
            mViewDic.Add(126, "[ffff00]進化を突破するアイテムは[-]\n栄光ショップで購入できます。");
            mViewDic.Add(127, "強化費用");
            mViewDic.Add(128, "強化する式神を選んでください。");
            mViewDic.Add(129, "素材式神が足りません。");
            // These texts mention a gauge passing 100% and points falling to 0, but the numbers
            // are message content only. No code in this class compares or resets any value.
            mViewDic.Add(131, "強化すると進化ケージが100%を超えます。超えた分の進化ポイントはなくなります。強化しますか？");
            mViewDic.Add(132, "今回の進化は式神を消費せず、[ffff00]進化素材[-]のみを消費し、進化ポイントが0になります。進化させますか？");
            mViewDic.Add(133, "[ffff00]進化度[-]が足りません。");
            mViewDic.Add(134, "[ffff00]進化素材[-]が足りません。");
            mViewDic.Add(135, "高★ランクの式神が含まれています。式神が消費されますが、強化しますか？");
            mViewDic.Add(136, "レベル上限のため強化しても経験値がアップしません。強化しますか？");
            mViewDic.Add(137, "スキルレベルアップ条件");
            mViewDic.Add(138, "同じ式神または温泉饅頭を素材にすると、ランダムに1種類のスキルレベルが上がります。");

            // Summoning texts. 143 and 192 carry a grade threshold, and 156 a win count, written
            // into the wording; they change only by editing the string.
            mViewDic.Add(141, "[FF99FF]召喚しますか[-]？");
            mViewDic.Add(142, "救世主の証");
            mViewDic.Add(143, "★3以上の式神が必ず出現");
            mViewDic.Add(144, "★");
            mViewDic.Add(145, "所有");
            mViewDic.Add(146, "神秘召喚");
            mViewDic.Add(147, "友情ポイント召喚");
            mViewDic.Add(148, "無料");
            mViewDic.Add(149, "無料召喚まであと");
            mViewDic.Add(151, "今すぐ召喚可能：");
            mViewDic.Add(152, "召喚可能：");
            // The widest template in this section has four slots, {0} to {3}, so four values are
            // needed in order. Moving a slot within the sentence changes which value appears
            // where, and no caller has to change.
            mViewDic.Add(153, "[ffff00]{0}[-]{1}を消費して★{2}～{3}の式神を召喚できます。召喚しますか？");
            mViewDic.Add(154, "[ffff00]{0}[-]が足りません。");
            mViewDic.Add(155, "[ffff00]召喚符[-]が足りません。");
            mViewDic.Add(156, "[ffff00]召喚の扉[-] バトルに3回勝利で解放されます。");
            // Hours, minutes and seconds units are separate entries. A countdown can be assembled
            // from numbers and these suffixes: 1, then 157, then 30, then 158 reads 1時間30分.
            mViewDic.Add(157, "時間");
            mViewDic.Add(158, "分");
            mViewDic.Add(159, "秒");
            // 161 has no slot, while 162 takes the remaining count as {0}. For example, 2 fills it
            // as "(無料2回)".
            mViewDic.Add(161, "（無料/回)");
            mViewDic.Add(162, "(無料{0}回)");

            mViewDic.Add(163, "宝くじを引きますか？");
            mViewDic.Add(164, "幻神石が足りません。");
            mViewDic.Add(165, "無料祈りまであと：");
            mViewDic.Add(166, "消費");

            mViewDic.Add(171, "剣塚");
            mViewDic.Add(172, "なし");
            mViewDic.Add(173, "素材式神は出陣できません。");
            mViewDic.Add(174, "デッキがいっぱいです。");
            mViewDic.Add(175, "遠");
            mViewDic.Add(176, "近");
            mViewDic.Add(177, "助っ人");
            mViewDic.Add(178, "リーダースキル：");
            mViewDic.Add(179, "フレンド協力で友情ポイント獲得。");
            mViewDic.Add(181, "テストダンジョン1W");
            mViewDic.Add(182, "テストダンジョン10W");
            mViewDic.Add(183, "フレンドにバトルの\n協力を求めよう！");
            mViewDic.Add(184, "このバトルではフレンドからの協力は得られません！");
            // 185 writes the streak length of 2 into the text and takes one value, the reward. 186
            // takes the streak as {0} and the reward as {1}. For a 3-win streak only 186 fits,
            // with 3 passed first and the reward second.
            mViewDic.Add(185, "[00ff00]2連勝で更に{0}[-]を獲得。");
            mViewDic.Add(186, "[00ff00]{0}連勝で更に{1}[-]を獲得。");
            mViewDic.Add(187, "相手が防衛隊を編成していないため対戦できません。");
            mViewDic.Add(188, "バトルデッキエラー");
            mViewDic.Add(189, "ステージエラー");
            mViewDic.Add(191, "式神を少なくとも1体 選んでください。");
            mViewDic.Add(192, "体力が足りません。ショップで見てみましょう！");
            mViewDic.Add(193, "出陣\n選択");
            mViewDic.Add(194, "編成に空きがあります。式神を配置できますが、このままバトルを開始しますか？");

            mViewDic.Add(201, "[ffff00]式神[-]倉庫が上限に達しているため式神を獲得できません。続けますか？");
            mViewDic.Add(202, "[ffff00]{0}[-]の御守が上限に達しているため、\nこれ以上獲得できません。");
            mViewDic.Add(203, "装備して式神の能力をアップできます。");
            mViewDic.Add(204, "価格：銅貨x[f0ff00]{0}[-] ");
            mViewDic.Add(205, "おめでとうございます！");
            mViewDic.Add(206, "獲得");
            mViewDic.Add(207, "式神所持数");
            mViewDic.Add(208, "式神枠を拡張しますか？");
            mViewDic.Add(209, "枠");
            mViewDic.Add(211, "銅貨x{0}を消費して拡張しますか？");
            mViewDic.Add(212, "銅貨が足りません。");
            mViewDic.Add(213, "幻神石x{0}を消費して拡張しますか？");
            // Role names at 214 to 218 are continued by 222, which comes after an unrelated text
            // at 221. Code that walks the role names by key range 214 to 218 would miss the sixth
            // role at 222.
            mViewDic.Add(214, "素材型");
            mViewDic.Add(215, "攻撃型");
            mViewDic.Add(216, "生命型");
            mViewDic.Add(217, "補助型");
            mViewDic.Add(218, "防御型");
            mViewDic.Add(219, "霊力値消費：");


            mViewDic.Add(221, "サンゴがいるエリアに行きましょう。");
            mViewDic.Add(222, "治療型");

            mViewDic.Add(223, "タップするとバトルで獲得可能なアイテムや式神の詳細を確認できます。");
            mViewDic.Add(224, "タップすると設定メニューが開けます。");
            mViewDic.Add(225, "「図鑑」をタップすると全ての式神の情報を確認できます。");
            mViewDic.Add(226, "「オート」をタップすると、式神のスキルがオートで発動されます。");

            // Same priced line as 204 but with a space after the colon. Both keys take one {0} for
            // the amount and both are kept, so each must be edited separately.
            mViewDic.Add(227, "価格： 銅貨x[f0ff00]{0}[-] ");


            mViewDic.Add(231, "ようこそ！");
            mViewDic.Add(232, "また明日お待ちしています！");
            mViewDic.Add(233, "初クリアボーナス");
            mViewDic.Add(234, "クリアボーナス");
            mViewDic.Add(235, "獲得報酬");
            mViewDic.Add(236, "セット");
            mViewDic.Add(237, "ボーナスはポストに届きます。ご確認ください。");
            mViewDic.Add(238, "残り挑戦回数：");
            mViewDic.Add(239, "毎日");
            mViewDic.Add(240, "賞品はポストに送付されました。");

            // Weekday names run Monday to Sunday as 2392 to 2398, so weekday n counted from Monday
            // as 1 lands on 2391 + n; Wednesday, n = 3, gives 2394. System.DayOfWeek counts Sunday
            // as 0. Adding its value directly would put Sunday on 2391, which holds a different
            // word, so it needs remapping first.
            mViewDic.Add(2391, "解放");
            mViewDic.Add(2392, "月曜日");
            mViewDic.Add(2393, "火曜日");
            mViewDic.Add(2394, "水曜日");
            mViewDic.Add(2395, "木曜日");
            mViewDic.Add(2396, "金曜日");
            mViewDic.Add(2397, "土曜日");
            mViewDic.Add(2398, "日曜日");

            // Back in the three-digit range after the weekday block; these keys sit between 240
            // and 252 and are independent of the four-digit ones added just above.
            mViewDic.Add(241, "招き猫をタップして銅貨を大量GET！");
            mViewDic.Add(242, "本日の回数上限です。");
            mViewDic.Add(243, "明日また来てね。ニャン！");
            mViewDic.Add(244, "幻神石x[ffff00] {0} [-]を消費して銅貨を獲得しますか？");
            mViewDic.Add(245, "幻神石集め");
            mViewDic.Add(246, "個/1時間");
            mViewDic.Add(247, "保存上限");
            mViewDic.Add(248, "個");
            mViewDic.Add(249, "銅貨集め");
            // The run of spaces inside the parentheses is stored with the value. Collapsing or
            // trimming it changes the text any reader receives.
            mViewDic.Add(250, "個/時間(残り時間            )");
            mViewDic.Add(251, "Lv.[ffff00] {0} [-]になると解放します。");
            mViewDic.Add(252, "「幻の淵」開放");



            mViewDic.Add(261, "ニックネーム");
            mViewDic.Add(262, "ギルド情報");
            mViewDic.Add(263, "メンバー");
            mViewDic.Add(264, "最近のログイン：");
            mViewDic.Add(265, "[FFFF00]{0}[-]位報酬");
            // Added ahead of 266 to 269, which has no effect on lookup. 269 repeats the question
            // at 52 with spaces around {0}, and either key takes one name.
            mViewDic.Add(275, "{0}さんをフレンドリストから削除しますか？");
            mViewDic.Add(266, "Lv.9 慌てて先生");
            mViewDic.Add(267, "最近のログイン：1時間前");
            mViewDic.Add(268, "ニックネームを入力してください。");
            mViewDic.Add(269, " {0} さんをフレンドに追加しますか？");
            mViewDic.Add(271, "このフレンドが見つかりません。");
            mViewDic.Add(272, "フレンドを追加しましょう！");
            mViewDic.Add(273, "招待：");


            mViewDic.Add(281, "入力してください。");
            mViewDic.Add(282, "ご期待ください！");
            mViewDic.Add(283, "【お知らせ】 ");
            mViewDic.Add(284, "レジェンド");
            mViewDic.Add(285, "守護者");
            mViewDic.Add(286, "征服者");
            mViewDic.Add(287, "破壊者");
            mViewDic.Add(288, "挑戦者");
            mViewDic.Add(289, "このプレイヤーを非表示にしますか？\n（次回ログインする際に自動解除されます。）");
            mViewDic.Add(291, "非表示にしました。");

            // Merge texts at 301 to 303 hold no slots, so they read the same whatever stone is
            // involved.
            mViewDic.Add(301, "初級または中級勾玉でないと合成できません。");
            mViewDic.Add(302, "勾玉が足りません。");
            mViewDic.Add(303, "合成しますか？");


            mViewDic.Add(311, "商品更新まであと：");
            // This price has the count 8 fixed in the text. The general purchase prompt at 314
            // takes the amount as {0} and the item as {1}. A price change means editing this
            // string, while 314 needs no edit.
            mViewDic.Add(312, "幻神石x[ffff00]8[-]を消費して更新しますか？");
            mViewDic.Add(313, "足りません。");
            mViewDic.Add(314, "[ffff00]{0}[-]{1}を消費して購入しますか？");
            mViewDic.Add(315, "銅貨x[ffff00] {0} [-]を消費してスペースを増やしますか？");
            mViewDic.Add(316, "幻神石x[ffff00] {0} [-]を消費してスペースを増やしますか？");
            mViewDic.Add(317, "[ffff00]居酒屋[-] 総合Lv.[ffff00]{0}[-]になると解放されます。");
            mViewDic.Add(318, "更新");

            // Profile labels run 321 to 329 and continue at 331, skipping 330. A loop from 321
            // over eleven consecutive keys would hit the empty key 330.
            mViewDic.Add(321, "英語名：");
            mViewDic.Add(322, "日本語名：");
            mViewDic.Add(323, "誕生日：");
            mViewDic.Add(324, "星座：");
            mViewDic.Add(325, "血型：");
            mViewDic.Add(326, "目の色：");
            mViewDic.Add(327, "身長：");
            mViewDic.Add(328, "髪の色：");
            mViewDic.Add(329, "好きなもの：");
            mViewDic.Add(331, "苦手なもの：");
            mViewDic.Add(332, "メイン式神に設定されているため召喚解除できません。");
            mViewDic.Add(333, "ロックされていますので、召喚解除できません。");
            mViewDic.Add(334, "防衛隊に入っているため解除できません。");
            mViewDic.Add(335, "銅貨x[ffff00]{0}[-]で式神を売却しますか？（この式神が永久にいなくなります。）");
            mViewDic.Add(336, "メイン式神設定");
            mViewDic.Add(337, "式神ロック");
            // Five element names, then the two ranges at 346 and 347, which repeat the short forms
            // 175 and 176 in longer wording.
            mViewDic.Add(341, "水");
            mViewDic.Add(342, "火");
            mViewDic.Add(343, "風");
            mViewDic.Add(344, "光");
            mViewDic.Add(345, "闇");
            mViewDic.Add(346, "遠距離");
            mViewDic.Add(347, "近距離");
            mViewDic.Add(348, "秒/回");
            mViewDic.Add(349, "覚醒解放");
            mViewDic.Add(351, "星解放");
            mViewDic.Add(352, "覚醒スキル");
            mViewDic.Add(353, "リーダースキル");
            mViewDic.Add(354, "消費：");
            mViewDic.Add(355, "覚醒に必要な勾玉が足りません。");
            mViewDic.Add(356, "覚醒失敗");
            mViewDic.Add(357, "基本能力が大幅アップ。");
            mViewDic.Add(358, "強力な式神になります。");
            mViewDic.Add(359, "獲得スキル");
            mViewDic.Add(361, "覚醒後に新しいスキルはありません。");
            mViewDic.Add(362, "覚醒完了");
            mViewDic.Add(363, "覚醒できません");
            mViewDic.Add(364, "強化順");
            mViewDic.Add(365, "進化順");
            mViewDic.Add(366, "属性");
            mViewDic.Add(367, "最近利用");
            mViewDic.Add(368, "1～6のステージ順で各御守を獲得できます。");
            mViewDic.Add(369, "の御守");
            mViewDic.Add(370, "ヒント");
            mViewDic.Add(371, "バトル中、このスキルを発動するには：霊力値 [FF9933]{0}[-] が必要。");
            mViewDic.Add(372, "式神がギルド戦防衛隊に入っているため操作できません。");
            // 391 and 393 to 395 repeat the labels 122 to 125 from the upgrade section under new
            // keys; they are independent copies.
            mViewDic.Add(381, "覚醒");
            mViewDic.Add(382, "基本能力を大幅アップ。");
            mViewDic.Add(383, "覚醒後、強力な式神になります。");
            mViewDic.Add(391, "レベル");
            mViewDic.Add(392, "★ランク");
            mViewDic.Add(393, "攻 撃");
            mViewDic.Add(394, "体 力");
            mViewDic.Add(395, "防 御");
            // The same cost label is stored at 396, 399, 405, 406, 417 and 418. Changing the
            // wording everywhere means editing all six.
            mViewDic.Add(396, "進化費用");
            mViewDic.Add(397, "進化させる式神が選択されていません。");
            mViewDic.Add(398, "素材式神が足りません。");
            mViewDic.Add(399, "進化費用");
            mViewDic.Add(401, "進化で式神を消費します。進化させますか？");
            mViewDic.Add(402, "式神が最大★ランクになりました。★{0}です。");
            // {0} follows 現在 and {1} comes after the slash. A current level of 25 against a cap of
            // 30 reads 現在Lv.25/Lv.30, so the order of the two values matters.
            mViewDic.Add(403, "式神がレベルMAXでないと進化できません。 現在Lv.{0}/Lv.{1}");
            mViewDic.Add(404, "素材式神です！");
            mViewDic.Add(405, "進化費用");
            mViewDic.Add(406, "進化費用");
            mViewDic.Add(407, "進化条件");
            mViewDic.Add(408, "式神がレベルMAX状態で、一定数の同★ランクの式神を融合すると、進化できます。進化後★+1");
            mViewDic.Add(411, "融合費用");
            mViewDic.Add(412, "融合する式神を選んでください。");
            mViewDic.Add(413, "式神が融合条件を満たしていません。");
            mViewDic.Add(414, "選択した式神を融合しますか？");
            mViewDic.Add(415, "融合条件を満たした式神がいません。");
            mViewDic.Add(416, "条件を満たした式神が複数います。融合する式神を選択してください。");
            mViewDic.Add(417, "進化費用");
            mViewDic.Add(418, "進化費用");
            // Decompose and exchange texts. 424 and 429 end with runs of spaces that are part of
            // the value.
            mViewDic.Add(421, "分解結果");
            mViewDic.Add(422, "分解リスト");
            mViewDic.Add(423, "交換リスト");
            mViewDic.Add(424, "残り：       ");
            mViewDic.Add(425, "交換するアイテムを選んでください。");
            mViewDic.Add(426, "選択したアイテムを交換しますか？");
            mViewDic.Add(427, "アイテムが足りません！");
            mViewDic.Add(428, "残りリセット回数：");
            mViewDic.Add(429, "分解費用      ");
            mViewDic.Add(431, "分解する式神を選んでください。");
            mViewDic.Add(432, "選んだ式神を分解しますか？");
            mViewDic.Add(433, "スペースがいっぱいです。");

            mViewDic.Add(441, "セット属性");
            mViewDic.Add(442, "銅貨x[ffff00]{0}[-]で売却しますか？");
            mViewDic.Add(443, "御守を選んでください。");
            mViewDic.Add(444, "強化成功後");
            mViewDic.Add(445, "[ffff00]御守強化の成功率をアップ[-]\n獲得情報：エクストラクエスト");
            mViewDic.Add(446, "追加効果が発動します。");
            mViewDic.Add(447, "追加効果を強化します。");
            mViewDic.Add(448, "強化石が不足しているため実行できません。");
            mViewDic.Add(449, "レベルが上限に達しました。");
            mViewDic.Add(451, "御守をセットしますか？");
            mViewDic.Add(452, "このままセットすると、現在セットしている御守が破棄されます。セットしますか？");
            // 453, 454 and 455 hold identical text with one {0} each. Any of the three keys gives
            // the same prompt, and a wording change must touch all three.
            mViewDic.Add(453, "銅貨x[ffff00]{0}[-]を消耗して御守を解除しますか？");
            mViewDic.Add(454, "銅貨x[ffff00]{0}[-]を消耗して御守を解除しますか？");
            mViewDic.Add(455, "銅貨x[ffff00]{0}[-]を消耗して御守を解除しますか？");
            mViewDic.Add(456, "の御守");


            mViewDic.Add(461, "<タップ>");
            // Difficulty labels come twice: 472 to 474 carry a leading space and parentheses for
            // suffixing, while 476 to 478 are bare.
            mViewDic.Add(471, "クリアボーナス");
            mViewDic.Add(472, " (ノーマル)");
            mViewDic.Add(473, " (ハード)");
            mViewDic.Add(474, " (エクストラ)");
            mViewDic.Add(475, "獲得情報");
            mViewDic.Add(476, "ノーマル");
            mViewDic.Add(477, "ハード");
            mViewDic.Add(478, "エクストラ");
            mViewDic.Add(479, "[FF99FF]ステージをクリアしましょう[-]！");
            mViewDic.Add(481, "クリアで");
            mViewDic.Add(482, "報酬をゲット！");
            mViewDic.Add(483, "体力が足りません。ショップで購入しましょう！");
            mViewDic.Add(484, "この難易度はまだ解放されていません。");


            // Holds a run of spaces between its two words and no {0} slot. Any number shown in
            // that gap is not inserted by string formatting of this value.
            mViewDic.Add(491, "新規ログイン    日目");

            mViewDic.Add(501, "使用中のアイコンです。他のアイコンを選んでください。");
            mViewDic.Add(502, "SE");
            mViewDic.Add(503, "BGM");
            mViewDic.Add(504, "ボス出現動画");
            mViewDic.Add(505, "アカウント切り替えますか？");
            mViewDic.Add(506, "再ログイン");
            mViewDic.Add(507, "サポート : support@elmero.example");
            mViewDic.Add(508, "ニックネーム: ");
            mViewDic.Add(509, "ニックネームを入力してください。");
            mViewDic.Add(511, "必要な費用： 200");
            mViewDic.Add(512, "ニックネーム: ");
            mViewDic.Add(513, "サポート");
            mViewDic.Add(514, "プレゼント");
            mViewDic.Add(515, "プレゼントを受け取りますか？");
            mViewDic.Add(516, "受領可能なプレゼントがありません。");
            mViewDic.Add(517, "Elmero Japan 株式会社 カスタマーサポート\n営業時間：平日10時30分～18時30分(土日祝日、年末年始、弊社休業日を除く)\n＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝\n■ご注意\n※ご入力いただいたメールアドレスに返信をさせていただきます。\nメールアドレスに誤りがないかをご確認ください。また、ドメイン指定などをおこなっている場合、弊社からのメール（@elmero.example）が受信できるよう設定を変更してください。\n※お問い合わせに関しまして、アプリ内のメールにてご返答をさせて頂く場合がございます。\n※お問い合わせ内容によっては調査にお時間がかかる場合もございますので、予めご了承頂けます様にお願いいたします。");

            // Deck prompts. 522 is the label of 523 with a fixed "none" already joined, so it
            // needs no value.
            mViewDic.Add(521, "式神を1体以上選択してください。");
            mViewDic.Add(522, "リーダースキル：なし");
            mViewDic.Add(523, "リーダースキル");
            mViewDic.Add(524, "防衛隊を編成してください。");


            mViewDic.Add(531, "誕生日にバトル中にBUFFを獲得：");
            mViewDic.Add(532, "リーダースキル");
            mViewDic.Add(533, "リーダースキル");


            mViewDic.Add(541, "チャージエラー");
            mViewDic.Add(542, "通信エラー");
            mViewDic.Add(543, "幻神石\u3000を贈りました。");
            mViewDic.Add(544, "交換しました。");
            mViewDic.Add(545, "受け取りました。");
            mViewDic.Add(546, "バトル結果エラー");

            // Loading texts at 561 to 569, then 571; 570 holds nothing. 561 repeats the text of
            // 32.
            mViewDic.Add(561, "Loading…");
            mViewDic.Add(562, "Setting…");
            mViewDic.Add(563, "初めて起動する際にはLoadingに少し時間がかかります。しばらくお待ちください。");
            mViewDic.Add(564, "Downloading：");
            mViewDic.Add(565, "Loading：");
            mViewDic.Add(566, "シーン");
            mViewDic.Add(567, "モデル");
            mViewDic.Add(568, "音声");
            mViewDic.Add(569, "エフェクト");
            mViewDic.Add(571, "その他");

            mViewDic.Add(581, "チャージ(チャージ;VIP)");

            // The eight area names at 582 to 589 appear in the same order as the quest unlock
            // texts at 50 to 57 in mGuideDic. Area k counted from 0 sits at 582 + k here and 50 +
            // k there; the fourth area, k = 3, is at 585 and 53.
            mViewDic.Add(582, "【遺忘の港】エリアを探索");
            mViewDic.Add(583, "【影の岩】エリアを探索");
            mViewDic.Add(584, "【霊王殿】エリアを探索");
            mViewDic.Add(585, "【終焉の城】エリアを探索");
            mViewDic.Add(586, "【夢幻の剣聖】エリアを探索");
            mViewDic.Add(587, "【世界樹】エリアを探索");
            mViewDic.Add(588, "【大渦】エリアを探索");
            mViewDic.Add(589, "【戦艦の上】エリアを探索");

            // Unlock texts alternate between a tap hint and a level hint with {0} for the level:
            // 591/592, 593/594, 595/596, 597/598. The fifth pair is 599/601 because 600 is
            // skipped, then 602/603 and 604/605. The rule "level key = tap key + 1" therefore
            // fails for 599, and "tap key = 591 + 2k" stops at k = 4.
            mViewDic.Add(591, "タップで【剣塚】が解放");
            mViewDic.Add(592, "Lv.{0}で【剣塚】が解放");
            mViewDic.Add(593, "タップで【居酒屋】が解放");
            mViewDic.Add(594, "Lv.{0}で【居酒屋】が解放");
            mViewDic.Add(595, "タップで【願いの池】を開放");
            mViewDic.Add(596, "Lv.{0}で【願いの池】が解放");
            mViewDic.Add(597, "タップで【幻の淵】が解放");
            mViewDic.Add(598, "Lv.{0}で【幻の淵】が解放");
            mViewDic.Add(599, "タップで【神殿】が解放");
            mViewDic.Add(601, "Lv.{0}で【神殿】が解放");
            mViewDic.Add(602, "タップで【試練の塔】が解放");
            mViewDic.Add(603, "Lv.{0}で【試練の塔】が解放");
            mViewDic.Add(604, "タップで【鉱脈】が解放");
            mViewDic.Add(605, "Lv.{0}で【鉱脈】が解放");
            mViewDic.Add(606, "最新ダンジョン、乞うご期待！！");

            mViewDic.Add(610, " {0} {1}を購入しますか？");
            mViewDic.Add(611, "毎日ログインすると幻神石x {0}を受け取れます。 ");
            mViewDic.Add(612, "更に幻神石x {0} を獲得！初回チャージ限定。");
            mViewDic.Add(613, "   あと{0}\u3000\u3000\u3000をチャージ");
            mViewDic.Add(614, "あと{0}    をチャージまたはLv.20に達する");
            mViewDic.Add(620, "イベント時間");
            mViewDic.Add(621, "イベントボーナス");
            mViewDic.Add(622, "イベント内容");

            // Each perk line takes one count as {0} between the tags. Two amount lines, 638 and
            // 640, print the value bare, without a percent sign.
            mViewDic.Add(630, "幻神石x{0}チャージで特典GET！");
            mViewDic.Add(631, "1日に体力を [ffff00]{0}[-] 回購入可能。");
            mViewDic.Add(632, "1日に招き猫を [ffff00]{0}[-] 回利用可能。");
            mViewDic.Add(633, "1日にクエストに [ffff00]{0}[-] 回挑戦可能。");
            mViewDic.Add(634, "1日に幻之淵に [ffff00]{0}[-] 回挑戦可能。");
            mViewDic.Add(635, "イベントクエスト [ffff00]{0}[-] 回挑戦可能。");
            mViewDic.Add(636, "1日に無料で [ffff00]{0}[-] 回祈ることが可能。");
            mViewDic.Add(637, "鉱脈の幻神石の補充速度が [ffff00]{0}[-] %アップ。");
            mViewDic.Add(638, "鉱脈の幻神石の獲得量： [ffff00]{0}[-]");
            mViewDic.Add(639, "宝船の銅貨の補充速度が [ffff00]{0}[-] %アップ。");
            mViewDic.Add(640, "宝船の銅貨の獲得量： [ffff00]{0}[-]");
            mViewDic.Add(641, "1日に神殿を [ffff00]{0}[-] 回リセット可能。");
            mViewDic.Add(642, "1日に御守宝箱を [ffff00]{0}[-] 回購入可能。");

            // 648 wraps {0} in typographic double quotes, which are ordinary characters of the
            // value and need no escaping in a C# string.
            mViewDic.Add(643, "お得ボックス");
            mViewDic.Add(644, "原価");
            mViewDic.Add(645, "現価");
            mViewDic.Add(646, "購入可能");
            mViewDic.Add(647, "購入済み");
            mViewDic.Add(648, "“{0}”を購入しますか？");
            mViewDic.Add(649, "1日に巫女の涙を [ffff00]{0}[-] 回購入可能。");

            mViewDic.Add(660, "スタンプボーナス");
            mViewDic.Add(661, "神の召喚");
            // Several Add calls share one line. Each is still its own statement, so a repeated key
            // among them throws at that call, and the remaining calls on the line and below do not
            // run.
            mViewDic.Add(662, "レベルアップ\nボーナス"); mViewDic.Add(663, "交換\nボーナス"); mViewDic.Add(664, "月間カードプレゼント");
            mViewDic.Add(665, "初回チャー\nジ特典"); mViewDic.Add(666, "救世基金"); mViewDic.Add(667, "（{0}日後にリセット）");
            mViewDic.Add(668, "{0} 月 分"); mViewDic.Add(669, "受取まであと："); mViewDic.Add(670, "下側に交換コードを入力してください。");
            mViewDic.Add(671, "交換カードを入力してください。");
            mViewDic.Add(672, "                     を購入して、\nすぐに幻神石          を獲得\nこれから{0}日間、\n毎日更に幻神石          を獲得できる。");

            mViewDic.Add(673, "月間カード"); 
            // Full-width yen sign, a space, then {0}. A price of 480 reads ￥ 480.
            mViewDic.Add(674, "￥ {0}");
            mViewDic.Add(675, "十倍返し"); mViewDic.Add(676, "幻神石[00ff00]{0}[-]で救世基金購入\n総計幻神石[fff000] {1}[-]獲得"); mViewDic.Add(677, "[f39800]VIP{0}[-]で購入可能。\nVIPランク：VIP{1}"); mViewDic.Add(678, "幻神石x[ffff00]{0}[-]を消費して購入しますか？"); mViewDic.Add(679, "友達にシェアして冒険に誘おう！\n更に          をGET！");

            mViewDic.Add(680, "豪華報酬");
            mViewDic.Add(681, "報酬："); mViewDic.Add(682, "シェア\nボーナス");
            mViewDic.Add(683, "残りあと：{0} 日");

            mViewDic.Add(691, "幻神石の獲得時間になっていません。しばらくお待ちください！"); mViewDic.Add(692, "銅貨の獲得時間になっていません。しばらくお待ちください！"); mViewDic.Add(701, "受け取れるボーナスがあります。");
            // 703 to 710 begin with a run of spaces before the tag, and 705 also has a gap inside
            // the sentence. These spaces are stored values, not formatting noise.
            mViewDic.Add(702, "種類"); mViewDic.Add(703, "      x[ffff00] {0}[-]を消費しますか？"); mViewDic.Add(704, "      x[ffff00] {0}[-]を消費して購入しますか？"); mViewDic.Add(705, "      x[ffff00]{0}[-]を消費して大量の    を獲得しますか？"); mViewDic.Add(706, "      x[ffff00] {0}[-]を消費して更新しますか？"); mViewDic.Add(707, "      x[ffff00]{0}[-]を消費して宝くじを引きますか？"); mViewDic.Add(708, "      x[ffff00] {0}[-]で式神を売却しますか？\n（この式神は永久になくなります。）"); mViewDic.Add(709, "      x[ffff00] {0}[-]でこの御守を売却しますか？"); mViewDic.Add(710, "      x[ffff00] {0}[-]でこの御守を解除しますか？");

            mViewDic.Add(711, "素材式神"); mViewDic.Add(712, "素材にすると経験値が大幅アップ！"); mViewDic.Add(713, "売却すると銅貨をゲットできます！");
            mViewDic.Add(714, "素材にすると一定の確率で式神のスキルレベルが1つアップします！");

            // Rating labels 715 to 719 hold no slots; a score shown beside them is not formatted
            // into the text.
            mViewDic.Add(715, "評価"); mViewDic.Add(716, "クエスト評価："); mViewDic.Add(717, "幻之淵評価："); mViewDic.Add(718, "試練の塔評価："); mViewDic.Add(719, "剣塚評価：");
            mViewDic.Add(720, "チャージ\n祭り");
            mViewDic.Add(721, "累計消費"); mViewDic.Add(722, "から"); mViewDic.Add(723, "現在のチャージ数");
            mViewDic.Add(724, "あと："); mViewDic.Add(725, "チャージで以下を獲得。");

            mViewDic.Add(726, "累計消費額："); mViewDic.Add(727, "残り：");

            // Four-digit keys 7271 to 7281 are placed between 727 and 731 but are unrelated to
            // them by number. 7272 takes a day count and 7280 a rank limit as {0}.
            mViewDic.Add(7271, "毎日チャージ");
            mViewDic.Add(7272, "{0} 日目");
            mViewDic.Add(7273, "1日に幻神石x{0}を累計チャージすると、豪華特典を獲得できます。");
            mViewDic.Add(7274, "チャージランキング");
            mViewDic.Add(7275, "割引ショップ");
            mViewDic.Add(7276, "幻神石の購入量");
            mViewDic.Add(7277, "圏外");
            mViewDic.Add(7278, "未チャージ");
            mViewDic.Add(7279, "チャージ特典");
            mViewDic.Add(7280, "チャージランキングTOP{0}");
            mViewDic.Add(7281, "購入可能数：");

            mViewDic.Add(731, "ステージ"); mViewDic.Add(732, "カウントダウン."); mViewDic.Add(733, "手動"); mViewDic.Add(734, "オート");

            mViewDic.Add(740, "現在"); mViewDic.Add(741, "消費："); mViewDic.Add(742, "所持：");

            // Two runs of seven: names at 743 to 749 and effect texts at 750 to 756, each with one
            // {0}. The same position in each run is seven keys apart: the third name, 745, and the
            // third effect, 752.
            mViewDic.Add(743, "巫女の勇気"); mViewDic.Add(744, "巫女の根性"); mViewDic.Add(745, "巫女の神格");
            mViewDic.Add(746, "巫女の機敏"); mViewDic.Add(747, "巫女の射出"); mViewDic.Add(748, "巫女の会心"); mViewDic.Add(749, "巫女の猛撃");
            mViewDic.Add(750, "出陣式神の攻撃{0}アップ"); mViewDic.Add(751, "出陣式神の防御{0}アップ"); mViewDic.Add(752, "出陣式神のHP{0}アップ");
            mViewDic.Add(753, "出陣式神の回避{0}アップ"); mViewDic.Add(754, "出陣式神の命中{0}アップ"); mViewDic.Add(755, "出陣式神のクリ率{0}アップ");
            mViewDic.Add(756, "出陣式神のクリダメ{0}アップ");
            mViewDic.Add(757, "巫女の涙が足りません"); mViewDic.Add(758, "{0}をレベルアップさせますか？");
            mViewDic.Add(759, "(Lv.{0}で解放)");

            // 807 and 808 hold identical text under separate keys. 809 takes the level as {0}
            // inside tags.
            mViewDic.Add(801, "居酒屋解放");
            mViewDic.Add(802, "願いの池解放");
            mViewDic.Add(803, "神殿解放");
            mViewDic.Add(804, "試練の塔解放");
            mViewDic.Add(805, "鉱脈解放");
            mViewDic.Add(806, "バトルに3回勝利すると解放！");
            mViewDic.Add(807, "召喚の扉チュートリアル完了で解放！");
            mViewDic.Add(808, "召喚の扉チュートリアル完了で解放！");
            mViewDic.Add(809, "総合Lv.[ffff00]{0}[-]到達で解放。");

            mViewDic.Add(821, "バトル履歴なし");
            mViewDic.Add(822, "他プレイヤーと対戦してみましょう！");
            mViewDic.Add(823, "該当プレイヤーが防衛隊を編成していません。");
            mViewDic.Add(824, "防衛失敗");
            mViewDic.Add(825, "防衛成功");
            mViewDic.Add(826, "順位：");
            mViewDic.Add(827, "週間報酬：");
            mViewDic.Add(828, "順位");
            mViewDic.Add(829, "Pts");
            mViewDic.Add(830, "現在のレベル");
            mViewDic.Add(831, "なし");
            // Same shape as 186, with the streak as {0} and the reward as {1}, but this one closes
            // the tag before the exclamation mark and uses its own wording. The two are not
            // interchangeable copies.
            mViewDic.Add(832, "[00ff00]{0}連勝で{1}[-]を追加獲得！");
            mViewDic.Add(833, "持続時間：");
            mViewDic.Add(834, "対戦リストを更新しますか？");
            mViewDic.Add(835, "挑戦チケットが足りません。");
            mViewDic.Add(836, "まず防衛隊を編成してください。");

            mViewDic.Add(850, "新バージョンがあります。アップデートしてください。");
            mViewDic.Add(851, "ログアウトしますか？");
            mViewDic.Add(852, "アカウントを他の端末に移動しますか？");


            // Status names at 860 to 874, one word each with no slot, followed after a gap by
            // descriptions and further names starting at 890.
            mViewDic.Add(860, "ダメージ");
            mViewDic.Add(861, "治療");
            mViewDic.Add(862, "効果アップ");
            mViewDic.Add(863, "効果ダウン");
            mViewDic.Add(864, "凍結");
            mViewDic.Add(865, "やけど");
            mViewDic.Add(866, "破甲");
            mViewDic.Add(867, "盲目");
            mViewDic.Add(868, "めまい");
            mViewDic.Add(869, "中毒");
            mViewDic.Add(870, "無敵");
            mViewDic.Add(871, "解脱");
            mViewDic.Add(872, "霊復");
            mViewDic.Add(873, "反撃");
            mViewDic.Add(874, "緩衝");

            mViewDic.Add(890, "最大HPをアップ。");
            mViewDic.Add(891, "最大HPをダウン。");
            mViewDic.Add(892, "ダメージを身代わりで受ける。");
            mViewDic.Add(893, "攻撃確率をアップ。");
            mViewDic.Add(894, "攻撃確率をダウン。");
            mViewDic.Add(895, "吸血");
            mViewDic.Add(896, "吸血確率をアップ。");
            mViewDic.Add(897, "吸血確率をダウン。");
            mViewDic.Add(898, "霊力");
            mViewDic.Add(899, "霊力回復速度をアップ。");
            mViewDic.Add(900, "霊力回復速度をダウン。");
            mViewDic.Add(901, "沈黙");
            mViewDic.Add(902, "結界");
            mViewDic.Add(903, "複数ターゲット");
            mViewDic.Add(904, "防壁");
            mViewDic.Add(905, "追撃");
            mViewDic.Add(906, "怨念");
            mViewDic.Add(907, "更にダメージを与える。");
            mViewDic.Add(908, "連撃の確率をアップ。");
            mViewDic.Add(909, "開眼");
            mViewDic.Add(910, "霊力上限");
            mViewDic.Add(911, "盗み");
            mViewDic.Add(912, "状態異常無効");
            mViewDic.Add(913, "解呪");
            mViewDic.Add(914, "挑発");
            // 915, 918 and 922 begin with 秒後 and have no slot, so the seconds have to be put in
            // front by joining strings. For example, "5" followed by the value of 915 reads
            // 5秒後、敵ブチギレ！.
            mViewDic.Add(915, "秒後、敵ブチギレ！");
            mViewDic.Add(916, "敵ブチギレ中！");
            mViewDic.Add(917, "憤怒");
            mViewDic.Add(918, "秒後、敵激高！");
            mViewDic.Add(919, "敵激高中！");
            mViewDic.Add(920, "狂暴");
            mViewDic.Add(921, "敵狂暴化！");
            mViewDic.Add(922, "秒後、敵狂暴化！");
            mViewDic.Add(923, "更なる攻撃");
            mViewDic.Add(924, "必ずクリティカル発動+{0}回");

            // A single unit character worth ten thousand. 30000 could be shown as 3 followed by
            // this value, after dividing by 10000.
            mViewDic.Add(931, "万");
            mViewDic.Add(932, "既読");

            // Guild texts. The same search prompt sits at 1001 and 1007, the name prompt at 1008
            // and 1018, and the introduction prompt at 1003 and 1013. Each copy is edited
            // separately.
            mViewDic.Add(1001, "検索するギルド名を入力してください。");
            mViewDic.Add(1002, "ギルド名（2～7文字）を入力してください。");
            mViewDic.Add(1003, "ギルド紹介を入力してください。");
            mViewDic.Add(1004, "ギルドに申請していません。");
            mViewDic.Add(1005, "ギルドポイントが足りません。");
            mViewDic.Add(1006, "メンバー数");
            mViewDic.Add(1007, "検索するギルド名を入力してください。");
            mViewDic.Add(1008, "ギルド名を入力してください。");
            // Level 10, 300,000 coins, the 2 to 7 character name and the 10 to 200 character
            // introduction are written into these texts. No code here enforces them, so a limit
            // change needs the wording edited by hand.
            mViewDic.Add(1009, "Lv.10になってからギルドを設立できます。");
            mViewDic.Add(1011, "ギルド設立には銅貨30万が必要です。");
            mViewDic.Add(1012, "ギルド紹介はひらがな·カタカナ·漢字·英数字で10～200字以内。");
            mViewDic.Add(1013, "ギルド紹介を入力してください。");
            mViewDic.Add(1014, "{0}日に{1}回購入可能。");
            mViewDic.Add(1015, "ギルドに申請済み。");
            mViewDic.Add(1016, "（10～200文字）");
            mViewDic.Add(1017, "レベルが足りません。");
            mViewDic.Add(1018, "ギルド名を入力してください。");

            mViewDic.Add(1100, "ギルド戦が未解放です。");
            mViewDic.Add(1101, "ギルド戦に申し込んでいません。");
            mViewDic.Add(1102, "残り時間：");
            mViewDic.Add(1103, "今回ギルド戦を放棄しますか？");

            // 1111 takes three values, the selected count, the total and the limit, in that order.
            // 1115 fixes 25 in the text, while 1116 takes {0} and {1}, so only 1116 follows a
            // changed limit without an edit.
            mViewDic.Add(1111, "攻撃隊選択！（{0}/{1}）人数上限は{2}名です。");
            mViewDic.Add(1112, "防衛隊を編成していません。");
            mViewDic.Add(1113, "攻撃隊がいっぱいです。");
            mViewDic.Add(1114, "防衛隊を選んでください。");
            mViewDic.Add(1115, "防衛隊は最大25名まで。");
            mViewDic.Add(1116, "防衛隊を選んでください。 （{0}/{1}）");
            mViewDic.Add(1117, "ギルド戦開始を待ってください。");
            mViewDic.Add(1118, "ギルド戦はすでに始まっています。");


            mViewDic.Add(1121, "メンバー名");
            mViewDic.Add(1122, "内容入力");
            mViewDic.Add(1123, "ギルド紹介（10～200文字）");
            mViewDic.Add(1124, "お知らせ入力（10～50文字）");
            mViewDic.Add(1125, "内容入力");
            mViewDic.Add(1126, "メンバー");
            mViewDic.Add(1127, "ギルドから退出しますか？退出してから12時間は再度ギルドに加入できません。");
            mViewDic.Add(1128, "ギルドを解散しますか？");
            mViewDic.Add(1129, "ギルドメンバーが2名以上いると解散できません。");
            mViewDic.Add(1131, "副団長は最大2名です。");
            mViewDic.Add(1132, "任命するギルドメンバーの\nニックネームを入力してください。");
            mViewDic.Add(1133, "ギルドポイントが足りません。");
            mViewDic.Add(1134, "申請：");

            // 1145 and 1146 repeat the text of 1142 under new keys.
            mViewDic.Add(1141, "一回戦");
            mViewDic.Add(1142, "二回戦");
            mViewDic.Add(1143, "出陣式神がいません。");
            mViewDic.Add(1144, "デッキがいっぱいです。");

            mViewDic.Add(1145, "二回戦");
            mViewDic.Add(1146, "二回戦");
            mViewDic.Add(1147, "倒された式神は今回のギルド戦に参加できません。");
            mViewDic.Add(1148, "同属性の同キャラの式神は\n同時に出陣できません。");

            mViewDic.Add(1151, "バトル履歴なし");
            mViewDic.Add(1152, "週間結果");
            mViewDic.Add(1153, "残りあと {0} 日");
            mViewDic.Add(1154, "ランキング報酬は貢献度に応じて分配されます。");
            mViewDic.Add(1155, "人数上限は{0}名です！ ");
            mViewDic.Add(1156, "各レベルのギルドのポイント獲得数");
            // 1178 is added between 1171 and 1172; order is irrelevant to lookup. 1175 to 1177
            // spell out each two-round score as fixed text rather than a template.
            mViewDic.Add(1171, "攻撃：");
            mViewDic.Add(1178, "防衛：");
            mViewDic.Add(1172, "失敗");
            mViewDic.Add(1173, "勝利");
            mViewDic.Add(1174, "引き分け");
            mViewDic.Add(1175, "0勝2負");
            mViewDic.Add(1176, "1勝1負");
            mViewDic.Add(1177, "2勝0負");

            mViewDic.Add(1181, "攻撃");
            mViewDic.Add(1182, "防衛");
            mViewDic.Add(1183, "すでに攻撃したギルドには、再度攻撃できません。");
            mViewDic.Add(1184, "攻撃回数がなくなりました。");
            mViewDic.Add(1185, "リ-ダ-スキル");
            mViewDic.Add(1186, "各デッキに式神が1以上必要。");
            mViewDic.Add(1187, "防衛隊が上限に達しています。");

            mViewDic.Add(1200, "スキル発動中ですので、中止できません");


            mViewDic.Add(1301, "覚醒スキル");
            mViewDic.Add(1302, "リーダー\nスキル");


            // Event texts. 1411 has no entry, and 1421 is added after 1433; neither affects
            // lookup. 1404 and 1405 take a remaining time as {0}, and 1402 two percentages as {0}
            // and {1}.
            mViewDic.Add(1400, "魔神情報");
            mViewDic.Add(1401, "さだめの式神");
            mViewDic.Add(1402, "イベント期間中、「さだめの力」を持つ式神はボスに対するダメージが{0}%アップ、ボスから受けるダメージが{1}%ダウン。");
            mViewDic.Add(1403, "賞品交換");
            mViewDic.Add(1404, "退散時間：{0}後");
            mViewDic.Add(1405, "出現時間：{0}後");
            mViewDic.Add(1406, "魔神属性：");
            mViewDic.Add(1407, "累計pt：");
            mViewDic.Add(1408, "所持PT点数：");
            mViewDic.Add(1409, "{0}pt");
            mViewDic.Add(1410, "交換");
            mViewDic.Add(1412, "総pt");
            mViewDic.Add(1413, "挑戦1回の最高ダメージ");
            mViewDic.Add(1414, "魔神出現スコアランキング");
            mViewDic.Add(1415, "魔神覚醒ダメージランキング");
            mViewDic.Add(1416, "賞品");
            mViewDic.Add(1417, "魔神出現スコアランキング");
            mViewDic.Add(1418, "魔神覚醒ダメージランキング");
            mViewDic.Add(1419, "総pt");
            mViewDic.Add(1420, "残り交換時間：{0}");
            mViewDic.Add(1431, "クエスト攻略で魔神が襲来するかも！？");
            mViewDic.Add(1432, "ダメージ：");
            mViewDic.Add(1433, "魔神戦ルール");
            mViewDic.Add(1421, "残り交換回数:{0}");



            // Each title holds two lines split by \n: a tagline and then the name. Code splitting
            // on \n gets two parts.
            mViewDic.Add(1500, "ラック100で確実GET！\nラックガチャ");
            mViewDic.Add(1501, "すべての★5が確率2倍！\n★5FEVER");
            mViewDic.Add(1502, "回すほど確率＆報酬アップ！\nステップアップガチャ");
            mViewDic.Add(1503, "期間限定で豪華景品GET！\nトレジャーガチャ");

            mViewDic.Add(1504, "ピックアップ式神");
            mViewDic.Add(1505, "追加景品");
            mViewDic.Add(1506, "ステップ{0}");
            mViewDic.Add(1507, "出現率UP：召喚でピックアップ式神を獲得する確率が{0}倍UP");
            mViewDic.Add(1508, "このステップをクリアしたらピックアップ式神1体を獲得できます");
            mViewDic.Add(1509, "イベント終了時間まで");
            mViewDic.Add(1510, "イベント終了");
            mViewDic.Add(1511, "ステップアップは当日に限り有効で、翌日には初めからとなります。");
            mViewDic.Add(1512, "全ステップをクリアしても、翌日にはリセットされ再度行うことができます。");
            mViewDic.Add(1513, "景品{0}個を獲得しました。");
            mViewDic.Add(1514, "豪華景品GET！");
            mViewDic.Add(1515, "景品ランク");
            mViewDic.Add(1516, "景品");
            mViewDic.Add(1517, "景品数");
            mViewDic.Add(1518, "景品は個数が決まっており、報酬の\n個数が少なくなると補充をします。");
            mViewDic.Add(1519, "景品5個を獲得しました。");
            mViewDic.Add(1520, "プレゼント報酬");
            mViewDic.Add(1521, "スコアPT");
            mViewDic.Add(1522, "[ffff00]{0}[-]PT達成");
            mViewDic.Add(1523, "ピックアップ式神の出現確率が{0}倍になる");
            mViewDic.Add(1524, "PT");
            mViewDic.Add(1525, "このステップをクリアしたらピックアップ式神1体を獲得できます。");
            mViewDic.Add(1526, "追加PT賞品");
            mViewDic.Add(1527, "スコア到達報酬");
            mViewDic.Add(1528, "賞品はメールボックスまで配布されました。");
            mViewDic.Add(1529, "式神を召喚すると、一定数の賞品を獲得できます。");
            mViewDic.Add(1530, "出現確率up");
            mViewDic.Add(1531, "現在pt：");
            mViewDic.Add(1532, "現在pt：");
            mViewDic.Add(1533, "召喚で★5式神の出現率が[ffff00]2[-]倍に、ピックアップ式神の出現率が[ffff00]3[-]倍になります。");
            mViewDic.Add(1534, "100ptに達すると次の召喚でピックアップ式神のどれかが100%手に入ります！");
            mViewDic.Add(1535, "神秘の宝箱");
            mViewDic.Add(1536, "豪華な賞品をランダムで1点獲得できる。");
            mViewDic.Add(1600, "このゲームを気に入っていただけたら、レビューにご協力をお願いします。");
            mViewDic.Add(1601, "レビューを書く。");
            mViewDic.Add(1602, "後で");
            mViewDic.Add(1603, "今後は表示しない");
            mViewDic.Add(1604, "イベントは現在未開放");

            // 1701 takes the points as {0} with no space before PT, so 150 reads 獲得ポイント:150PT.
            mViewDic.Add(1700, "サーバーに接続できません。");
            mViewDic.Add(1701, "獲得ポイント:{0}PT");
            mViewDic.Add(1702, "魔神出現ランキング報酬");
            mViewDic.Add(1703, "魔神覚醒ダメージランキング報酬");

            mViewDic.Add(1801, "關閉");
            mViewDic.Add(1802, "維護");
            mViewDic.Add(1803, "未開服");
            mViewDic.Add(1804, "伺服器验证成功驗證錯誤");

        
            
            // Gets a fresh empty map and no entries in Init, so every key read from it here finds
            // nothing.
            mOtherDic = new Dictionary<int, string>();

            // Guide texts: story openers at 1 to 3, quest unlock notices at 50 to 57, and names
            // from 1000 upward. Dialogue lines do not go here; they go to mGuideData through
            // AddGuideData.
            mGuideDic = new Dictionary<int, string>();
      
            mGuideDic.Add(1, "ある日、大量の幻の本が異世界に落ちてきました。");
            mGuideDic.Add(2, "何かが間違っている。.\n.\n.");
            mGuideDic.Add(3, string.Empty);

            // Same eight areas and order as the screen texts at 582 to 589, offset by 532: 50 +
            // 532 = 582.
            mGuideDic.Add(50, "【遺忘の港】クエスト解放");
            mGuideDic.Add(51, "【影の岩】クエスト解放");
            mGuideDic.Add(52, "【霊王殿】クエスト解放");
            mGuideDic.Add(53, "【終焉の城】クエスト解放");
            mGuideDic.Add(54, "【夢幻の剣聖】クエスト解放");
            mGuideDic.Add(55, "【世界樹】クエスト解放");
            mGuideDic.Add(56, "【大渦】クエスト解放");
            mGuideDic.Add(57, "【戦艦の上】クエスト解放");



            // Arguments after the text are the voice name, whoSay, the left and right face values,
            // and two optional flags left false. Every right-side line here passes left id 0, a
            // nonzero right id, whoSay true, left face 0 and a nonzero right face.
            AddGuideData(101, 0, 9, "やっと会えましたね。", "shen02", true, 0, 2);
            AddGuideData(102, 0, 9, "まず自己紹介をしましょう。私は[ffc600]遺忘の郷[-]の管理者ー神主です。", "shen03", true, 0, 3);
            AddGuideData(103, 0, 9, "異世界に行った、私の弟子があなたをここに導いてくれたのです。", "shen04", true, 0, 2);
            AddGuideData(104, 0, 9, "あなたには特別な力があり、そのためにここに来て頂きました。", "shen05", true, 0, 2);
            AddGuideData(105, 0, 9, "あなたがこの世界に来た理由…。", "shen06", true, 0, 2);
            AddGuideData(106, 0, 9, "それは“異世界の救世主”を召喚するためです。", "shen07", true, 0, 2);
            AddGuideData(107, 0, 9, "突然のことで受け止めることができないかもしれませんが、まずは聞いて頂きたい。", "shen08", true, 0, 2);
            AddGuideData(108, 0, 9, "そしてその上で力を貸してもらいたいのです。", "shen09", true, 0, 3);
            AddGuideData(109, 0, 9, "この世界は今、窮地に立たされています。", "shen10", true, 0, 5);
            AddGuideData(111, 0, 9, "遺忘の郷は[ffc600]妖怪によって[-]今、壊滅寸前なのです。", "shen11", true, 0, 1);
            AddGuideData(112, 0, 9, "あなたはこの遺忘の郷を救う救世主を召喚できる力を持っているのです。", "shen12", true, 0, 1);
            AddGuideData(113, 0, 9, "召喚の儀式の前に少し歩くことにしましょう。見てください。[ffc600]建物のほとんど[-]が侵入した妖怪によって[ffc600]破壊されて[-]しまいました。", "shen13", true, 0, 5);
            AddGuideData(114, 0, 9, "まだ残っている建物などもあるので、少し案内をしましょう。", "shen14", true, 0, 5);
            AddGuideData(115, 0, 9, "これは何年も前に座礁した[ffc600]宝船[-]です。", "shen15", true, 0, 2);
            AddGuideData(116, 0, 9, "宝船はずっとここにあるらしいので、たまに立ち寄って[ffc600]銅貨[-]を入手してください。", "shen16", true, 0, 3);
            AddGuideData(117, 0, 9, "それでは次にさまざまな式神を召喚する[ffc600]喚神の扉[-]へ行ってみましょう。", "shen17", true, 0, 2);
            AddGuideData(118, 0, 9, "[ffc600]召喚符を使って[-][ffc600]式神[-]を召喚することができます。", "shen18", true, 0, 2);
            AddGuideData(119, 0, 9, "それでは[ffc600]式神[-]を召喚してみましょう。", "shen19", true, 0, 2);
            AddGuideData(121, 0, 9, "この子が…救世主…？", "shen20", true, 0, 4);
            // The other shape used here: left id 15, right id 0, whoSay false, a nonzero left face
            // and right face 0. A new line should copy whichever shape matches the side it belongs
            // to, since the faces of the unused side are passed as 0 rather than the default 1.
            AddGuideData(122, 15, 0, "ううん…なに？ここはどこ？", "c009", false, 2, 0);
            AddGuideData(123, 0, 9, "[ffc600]異世界の者[-]に間違いないようですが…。", "shen21", true, 0, 4);
            AddGuideData(124, 0, 9, "まだ落ち着いていないようですから、少し休ませておきましょう。次は神秘的な[ffc600]幻神石を使って召喚[-]してみましょう。", "shen22", true, 0, 2);
            AddGuideData(131, 0, 9, "瑠璃、長旅お疲れさまでした。現世で救世主様を見たのは瑠璃だけです。本当の救世主様か確認をしてくれますか？", "shen23", true, 0, 4);
            AddGuideData(132, 0, 3, "これは！？", "050", true, 0, 1);
            AddGuideData(133, 15, 0, "この…この衣装は！？", "006", false, 2, 0);
            AddGuideData(134, 0, 3, "申し訳ございません！", "099", true, 0, 3);
            AddGuideData(135, 15, 0, "こちらは？", "094", false, 4, 0);
            AddGuideData(136, 0, 3, "こちらは神主様。遺忘の郷の管理者、私の師匠です。", "095", true, 0, 4);
            AddGuideData(137, 15, 0, "え？遺忘の郷にも普通に人間がいるじゃん！", "096", false, 1, 0);
            AddGuideData(138, 0, 3, "髪が厚いから角が隠れているだけです。神主様も霊鹿族ですよ。", "097", true, 0, 4);

            AddGuideData(141, 0, 3, "人間界から多くの「幻の本」が遺忘の郷に落ちてきました。大勢の知能未熟な妖怪が「幻の本」からの影響を受けて暴走してしまった。私の妹も…。", "003", true, 0, 3);

            AddGuideData(151, 15, 0, "じゃあ、次はどうするべきかな？", "055", false, 4, 0);
            AddGuideData(152, 0, 4, "よ！！君はかの偉大な世界から来た者か？とても強そうではないか！！ぜひ私の仲間になってくれ！！", "005", true, 0, 4);
            AddGuideData(153, 15, 0, "えっ？！", "c008", false, 3, 0);
            AddGuideData(154, 0, 4, "私を無視するな！私は海賊王になる妖怪だ。私の仲間になりたいなら十分な実力がなければダメだ！ということで君の実力を見せてくれ！", "007", true, 0, 5);

            AddGuideData(155, 0, 3, "手元の[ffc600]呪符[-]を[ffc600]クリック[-]すればその効果をチェックでき、[ffc600]連続クリック[-]すればその[ffc600]術を発揮する[-]ことができます！", "014", true, 0, 4);
            AddGuideData(156, 0, 3, "注意すべきことは、呪符を使うと[ffc600]相応の霊力が消費されます。[-]", "015a", true, 0, 4);
            AddGuideData(157, 0, 3, "[ffc600]十分な霊力値[-]さえあれば呪符を使うことができます。", "015b", true, 0, 4);
            AddGuideData(158, 0, 3, "それから“[ffc600]紙人形(召喚符)[-]”を媒介とすれば、強力な仲間を召喚できます。", "048", true, 0, 4);

            AddGuideData(159, 0, 3, "我々２人だけでは難しいようですね。麗花様、私と共に遺忘の郷へお戻りください。", "042", true, 0, 4);
            AddGuideData(161, 0, 3, "よかった！やっとカッコいい式神を召喚できますね！", "046", true, 0, 4);
            AddGuideData(162, 15, 0, "おいおい！“カッコいい”ってどういう意味！？", "047", false, 4, 0);

            AddGuideData(171, 0, 3, "麗花様、サンゴが落とした“[ffc600]御守[-]”を拾いました。", "020", true, 0, 4);
            AddGuideData(172, 15, 0, "“[ffc600]御守[-]”？どんなもの？", "021", false, 4, 0);
            AddGuideData(173, 0, 3, "“御守”は[ffc600]自分の能力を強化[-]できる便利な道具です。うまく利用すれば今後の戦いに役立つでしょう。", "029", true, 0, 4);

            AddGuideData(181, 15, 0, "そんな機能もあるの！でもどう[ffc600]使えば[-]いいの？", "030", false, 5, 0);
            AddGuideData(182, 0, 3, "麗花様、どうぞ[ffc600]“御守”を装着[-]してください。", "031", true, 0, 4);
            AddGuideData(183, 0, 3, "これで仲間たちも御守のご加護を受けられます。", "032", true, 0, 4);
            AddGuideData(184, 15, 0, "なるほど、簡単だね。", "033", false, 5, 0);
            AddGuideData(185, 0, 3, "同時に[ffc600]御守を強化[-]して守護効果をアップすることができます。", "034", true, 0, 4);
            AddGuideData(186, 0, 9, "[ffc600]御守を強化[-]すると、更に[ffc600]能力をアップ[-]させることができます。", "shen24", true, 0, 2);
            AddGuideData(187, 0, 9, "まずは麗花様の御守を強化してみましょう。", "shen25", true, 0, 2);
            AddGuideData(188, 15, 0, "うーん…。", "b039", false, 1, 0);
            AddGuideData(191, 0, 9, "強化は順調に進んでいますね。さあ、続けて強化しましょう。[ffc600]３回強化に成功[-]すると、[ffc600]追加の能力アップ効果[-]がありますよ。", "shen26", true, 0, 2);
            AddGuideData(201, 0, 9, "麗花様、全ての御守を3回強化すると、追加の属性プラス効果をゲットできます。", "shen27", true, 0, 2);
            AddGuideData(202, 0, 9, "もう一度強化して、どんな[ffc600]能力アップ効果[-]が追加されるか見てみましょう。", "shen28", true, 0, 3);
            AddGuideData(203, 15, 0, "ふふ、我にかかればこんなことくらい余裕であるぞ。", "036", false, 1, 0);
            // These lines pass an empty voice name explicitly instead of leaving the parameter
            // out, so the argument after it, whoSay, can be given by position.
            AddGuideData(204, 0, 9, "......", "", true, 0, 5);
            AddGuideData(205, 0, 3, "......", "", true, 0, 3);
            AddGuideData(206, 0, 9, "[ffc600]同じセット効果の御守を２つ装備[-]すると、[ffc600]セットボーナス効果[-]が得られます。できるだけ同じセットの御守をそろえましょう。", "shen29", true, 0, 2);
            AddGuideData(207, 0, 9, "先ほどは1つしか手に入りませんでしたね。引き続き、たくさん集めましょう。", "shen30", true, 0, 5);


            AddGuideData(211, 0, 9, "御守以外で式神の能力を上げるには、式神を[ffc600]強化[-]して、[ffc600]進化[-]させるとよいでしょう。瑠璃、案内をお願いします。", "shen31", true, 0, 2);
            AddGuideData(212, 0, 3, "麗花様、[ffc600]精霊塔[-]へ行くので私についてきてください。", "056", true, 0, 4);
            AddGuideData(213, 0, 13, "あ～はじめまして麗花ちゃ～ん。", "059", true, 0, 2);

            // Right face values from 1 to 6 appear across these calls; this one uses 6, the
            // highest passed anywhere here.
            AddGuideData(221, 0, 13, "私の能力は式神の[ffc600]融合[-]で、他の式神の経験と能力を１人の式神に融合させることができ、この式神を短い時間で急速に[ffc600]成長させ、進化させる[-]ことができるのよ。", "064", true, 0, 6);
            AddGuideData(222, 15, 0, "なるほど、簡単だね。", "033", false, 5, 0);
            AddGuideData(223, 0, 9, "……", "", true, 0, 5);
            AddGuideData(224, 0, 3, "……", "", true, 0, 3);
            AddGuideData(225, 0, 9, "式神はバトルでも経験値を得られますが、[ffc600]一気にレベルアップ[-]したいなら、[ffc600]強化[-]がオススメです。", "shen32", true, 0, 2);
            AddGuideData(226, 0, 9, "式神の[ffc600]レベルが上限[-]に達すると、[ffc600]進化する[-]ことができます。まずは焦らず、レベルアップを目指しましょう。", "shen33", true, 0, 2);
            AddGuideData(227, 15, 0, "ハハハ、無知な妖怪たち、神の罰を受け取れ！！", "040", false, 5, 0);
            AddGuideData(228, 0, 9, "……", "", true, 0, 5);
            AddGuideData(229, 0, 3, "……", "", true, 0, 3);
            AddGuideData(231, 0, 9, "私からの説明はここまでです。ここからは[ffc600]“ミッション”[-]を参考にして進めていきましょう。", "shen34", true, 0, 2);
            AddGuideData(232, 0, 9, "まずは遺忘の港に行ってみてください。", "shen35", true, 0, 2);
            AddGuideData(233, 0, 9, "先ほどのあなたたちの実力を見て安心しました。あなたたちの活躍を楽しみにしてますよ。", "shen36", true, 0, 2);
            AddGuideData(241, 0, 3, "この土地生まれの妖怪は縄張り意識が強い。彼らにとっては我々は侵入者ということです。", "039", true, 0, 1);
            AddGuideData(242, 0, 9, "やはり、あなたたちの実力は素晴らしい。", "shen37", true, 0, 2);
            AddGuideData(243, 0, 9, "2番目の生命の御守を獲得しましたね。これで[ffc600]セット効果[-]が得られます。", "shen38", true, 0, 2);
            AddGuideData(244, 0, 9, "これからの戦いは更に困難になります。もっと実力をつけてから、また挑戦しましょう。", "shen39", true, 0, 2);
            AddGuideData(251, 0, 9, "先ほどの戦いで手に入れた御守を[ffc600]装着[-]しましょう。", "shen40", true, 0, 2);
            AddGuideData(252, 0, 9, "もうすぐ[ffc600]生命の御守[-]の効果が得られますよ。", "shen41", true, 0, 2);
            AddGuideData(253, 0, 9, "これで[ffc600]生命の御守の効果[-]を得ました。", "shen42", true, 0, 2);
            AddGuideData(254, 0, 9, "[ffc600]生命の御守２つ[-]を装着しました。これからも[ffc600]多くの御守[-]をそろえましょう。", "shen43", true, 0, 2);
            AddGuideData(255, 15, 0, "さあ、強い敵をガンガン倒して、アイテムとレア式神をバンバン手に入れちゃうわよー！！", "b038", false, 5, 0);
            AddGuideData(256, 0, 3, "……", "", true, 0, 3);
            AddGuideData(257, 0, 9, "獲得できる御守の種類は各クエストで固定です。", "shen44", true, 0, 2);
            AddGuideData(258, 0, 9, "例えば[ffc600]遺忘の港[-]で獲得できるのは[ffc600]生命の御守[-]だけですが、[ffc600]他のクエスト[-]では[ffc600]違う御守[-]が獲得できます。", "shen45", true, 0, 2);
            AddGuideData(259, 0, 9, "各ステージで手に入れられるのは[ffc600]１～６の御守だけ[-]ですが、時には珍しい物も獲得できます。", "shen46", true, 0, 2);
            AddGuideData(261, 0, 9, "クエストを制覇すると[ffc600]全ナンバーの御守[-]を獲得できます。ですが、そう簡単にはいきません。最後のステージには[ffc600]強力なボス[-]が待ち受けています。", "shen47", true, 0, 2);
            // Voice names may repeat across ids. b004 is used here and again at 314, 033 at 184
            // and 222, b039 at 188, 297 and 401, and b038 at 255 and 391. Each id still stores its
            // own text.
            AddGuideData(262, 15, 0, "ふうん…まあ、私の力に武神も恐れをなしていたのだな。何しろ私は救世主の勇者なのだから！", "b004", false, 5, 0);
            AddGuideData(263, 0, 3, "……", "", true, 0, 3);
            AddGuideData(264, 15, 0, "どうしたの？瑠璃ちゃん。私の強大な力に震え上がったの？", "051", false, 5, 0);
            AddGuideData(265, 0, 3, "は～…この中二病勇者で本当に遺忘の郷を危機から救うことができるのでしょうか。", "041", true, 0, 2);
            AddGuideData(266, 0, 9, "もう御守を解除するのですか？まずは生命の御守を手に入れてからにしては？", "shen48", true, 0, 1);
            //御守
            AddGuideData(271, 0, 9, "御守を装着していない式神がいますね。[ffc600]御守[-]は式神を[ffc600]強くする[-]一番の近道ですよ。", "shen49", true, 0, 1);
            //強化
            AddGuideData(281, 0, 9, "すごいですね。式神をもっと強くしましょう。ちょうどよい式神がいますね。[ffc600]強化[-]してみては？", "shen50", true, 0, 1);
            AddGuideData(291, 0, 9, "ここです！", "shen51", true, 0, 2);
            AddGuideData(292, 0, 9, "封印されし古の神よ。我の祈りにて目覚め、お力をお貸しください。そしてこの大地をお守りください。", "shen52", true, 0, 2);
            AddGuideData(293, 15, 0, "え！？", "c008", false, 4, 0);
            AddGuideData(294, 0, 9, "こちらは、この地を守る古の神、天照様です。", "shen53", true, 0, 3);
            AddGuideData(295, 15, 0, "つまり、この世界の神様みたいなものかしら。", "b069", false, 4, 0);
            AddGuideData(296, 0, 9, "この地は霊力にあふれているため、強力な神様を召喚できるのです。彼女に協力してもらえば、次の戦いを有利に進められるでしょう。", "shen54", true, 0, 2);
            AddGuideData(297, 15, 0, "うーん…。", "b039", false, 4, 0);
            AddGuideData(298, 0, 9, "もっと修行を積めば、あなたにもできるはず。", "shen55", true, 0, 2);
            AddGuideData(299, 15, 0, "何だか難しそう。", "b081", false, 2, 0);
            // Jumps from 299 to 305, the only id here ending in 5 after a full run of nine.
            AddGuideData(305, 0, 9, "今度の敵は手強そうです。[ffc600]御守を更に強化[-]してみましょう！", "shen56", true, 0, 1);
            AddGuideData(311, 0, 3, "麗花様、あなたは競技の神に選ばれました！他の救世主と戦うことができますよ！", "b001", true, 0, 4);
            AddGuideData(312, 15, 0, "むしろなんで今まで選ばれなかったの？私だって救世主なのに！", "b002", false, 3, 0);
            AddGuideData(313, 0, 3, "武神に認められることは決して容易ではありません。ですが、麗花様の華麗な活躍によってその実力がようやく認められたのです！", "b003", true, 0, 4);
            AddGuideData(314, 15, 0, "ふうん…まあ、私の力に武神も怖れをなしていたのだな。何しろ私は救世主の勇者なのだから！", "b004", false, 1, 0);
            AddGuideData(315, 0, 3, "では、まず[ffc600]自分のチームを登録し[-]に行きましょう。", "b005", true, 0, 4);
            AddGuideData(316, 0, 3, "麗花様、お好きな式神を[ffc600]防御陣[-]の中に配置してください。", "b006", true, 0, 4);
            AddGuideData(317, 0, 3, "麗花様、他の世界の救世主にあなたの実力を見せつけてください！", "b007", true, 0, 4);
            // The ninth argument is _isLeftTween, set true here although the speaker is on the
            // right. The stored array is {0, 8, text, "b021", true, 0, 3, true, false}. Only 321,
            // 324, 327 and 328 pass it true, and no call passes _isRightTween, so it stays false
            // for every line.
            AddGuideData(321, 0, 8, "うん？どこの小娘だい？ここは子供が来るような場所じゃないよ。", "b021", true, 0, 3, true);
            AddGuideData(322, 0, 3, "鶴子おばさん、こちらは救世主である麗花様です。", "b022", true, 0, 1);
            AddGuideData(323, 15, 0, "ここって[ffc600]居酒屋[-]？異世界なのにこんな場所まであるなんて。", "b023", false, 2, 0);
            AddGuideData(324, 0, 8, "ふふ、救世主のお嬢ちゃん、お菓子なら外の棚にあるわよ。でも中の“キャンディ”は大人になってからしか食べられないよ。", "b024", true, 0, 2, true);
            AddGuideData(325, 15, 0, "むう！！", "b025", false, 3, 0);
            AddGuideData(326, 0, 3, "麗花様、怒らないでください。鶴子おばさんはとても良い人で、彼女のお店では非常に[ffc600]役に立つ道具[-]を買えるんです。", "b026", true, 0, 3);
            AddGuideData(327, 0, 8, "“おばさん、おばさん”って、私はそんなに年上に見えるかい？でも自慢じゃないけど、私の店には何でもあるんだよ～。", "b027", true, 0, 2, true);
            AddGuideData(328, 0, 8, "まあ、お２人ともゆっくりしていきなよ。", "b028", true, 0, 2, true);
            
            AddGuideData(331, 0, 9, "麗花様、ようこそ神殿へ。", "shen57", true, 0, 2);
            AddGuideData(332, 15, 0, "こ……ここはどこ？！", "094", false, 4, 0);
            AddGuideData(333, 0, 9, "ここは私が式神を管理する場所。", "shen58", true, 0, 2);
            AddGuideData(334, 0, 9, "[ffc600]解放[-]したい式神がいる場合は、私にご相談を。", "shen59", true, 0, 2);
            AddGuideData(335, 0, 9, "不要な式神を、ここで[ffc600]融合[-]できます。", "shen60", true, 0, 2);
            AddGuideData(336, 0, 9, "私が帰魂の儀式で式神を解放します。", "shen61", true, 0, 2);
            AddGuideData(337, 0, 9, "式神を分解すると神霊石を残してくれます。", "shen62", true, 0, 3);
            AddGuideData(338, 0, 9, "神霊石を使って、他の式神を[ffc600]覚醒[-]させることができます。", "shen63", true, 0, 2);
            AddGuideData(339, 0, 9, "説明だけでは理解しづらいでしょう。", "shen64", true, 0, 2);
            AddGuideData(341, 0, 9, "それでは実際にやってみましょう。", "shen65", true, 0, 2);
            AddGuideData(342, 0, 9, "まずは式神を[ffc600]解散欄[-]に移動してみましょう。", "shen66", true, 0, 2);
            AddGuideData(343, 0, 9, "式神を分解すると、どれだけ神霊石がもらえるか確認できます。", "shen67", true, 0, 2);
            AddGuideData(344, 0, 9, "式神によって、神霊石の数も違ってきます。。手に入れた神霊石で[ffc600]式神を獲得[-]することもできます。", "shen68", true, 0, 3);
            AddGuideData(345, 0, 9, "強力な式神を手に入れるには、[ffc600]より多くの神霊石と時間[-]が必要です。", "shen69", true, 0, 2);
            AddGuideData(346, 0, 9, "不要になった[ffc600]式神を分解[-]し、より強力な式神を手に入れましょう。", "shen70", true, 0, 2);
            AddGuideData(351, 0, 9, "ここでは進化した式神を融合することができます。", "shen71", true, 0, 2);
            AddGuideData(352, 0, 9, "強力な式神は、いくつかの式神を一定のレベルにした後、融合することで手に入ります。", "shen72", true, 0, 2);
            AddGuideData(353, 0, 9, "成長させるのは大変ですが、それだけ強い式神が手に入ります。", "shen73", true, 0, 3);
            AddGuideData(354, 0, 9, "それでは、ご利用をお待ちしております。", "shen74", true, 0, 2);

            AddGuideData(361, 0, 9, "うん？地震！？", "shen75", true, 0, 1);
            AddGuideData(362, 0, 9, "遺忘の郷では初めてのことです。震源地を探してみましょう。", "shen76", true, 0, 1);
            AddGuideData(363, 0, 9, "何ですか、これは。", "shen77", true, 0, 1);
            AddGuideData(364, 0, 9, "おお！す…すごい。どれだけ高いのだろう。", "shen78", true, 0, 2);
            AddGuideData(365, 0, 9, "ここは凶悪な気配を感じます。気をつけて進みましょう。", "shen79", true, 0, 1);
            AddGuideData(366, 0, 9, "中は、かなり広いですね。更に何階にも分かれている。", "shen80", true, 0, 1);
            AddGuideData(367, 0, 9, "塔の秘密を明らかにするためには、[ffc600]各階を制覇[-]していくしかないようですね。", "shen81", true, 0, 1);
            AddGuideData(368, 0, 9, "各階を守護する敵がいるようですね。彼らを倒さないと、次の階へは進めないようです。", "shen82", true, 0, 1);
            AddGuideData(369, 0, 9, "強力な敵を倒して、[ffc600]たくさんの報酬[-]を得ましょう。", "shen83", true, 0, 2);
            AddGuideData(371, 0, 9, "あなたたちの実力を証明する時がきました。さあ、塔の頂点へ突き進みましょう。", "shen84", true, 0, 2);
            AddGuideData(381, 0, 3, "麗花様、式神の数がだんだん増えてきて、[ffc600]お守りや勾玉[-]などの道具もより一層必要となってきました", "b029", true, 0, 1);
            AddGuideData(382, 15, 0, "確かに、普通の獲得方法ではもう需要に追いつかないな", "b030", false, 4, 0);
            AddGuideData(383, 0, 3, "……少し危険ではあるのですが、あなたならきっと大丈夫でしょう！", "b031", true, 0, 3);
            AddGuideData(384, 15, 0, "こ……ここはどこ？！", "b032", false, 3, 0);
            AddGuideData(385, 0, 3, "[ffc600]幻の淵[-]、ここは遺忘の郷の危険地帯で、[ffc600]最悪の妖怪[-]があふれている場所です。", "b033", true, 0, 1);
            AddGuideData(386, 0, 3, "式神を手早く成長させるならこの場所より他はありません！他にも御守や勾玉、極めて珍しい式神も入手できますよ！", "b034", true, 0, 4);
            AddGuideData(387, 15, 0, "ふふふ、面白い、実に面白い！！いわゆるレアステージってことでしょ？[ffc600]強い式神[-]がいるならやりがいもあるってものよ！", "b035", false, 6, 0);
            AddGuideData(388, 0, 3, "さすが麗花様、その意気です！幻の淵の空間は非常に不安定で、[ffc600]長時間、開いているわけではありません[-]のでお気をつけください。", "b036", true, 0, 4);
            AddGuideData(389, 0, 3, "この地域の獲得状況を見たい場合は、同地域の[ffc600]「獲得情報」[-]を確認してください。", "b037", true, 0, 4);
            AddGuideData(391, 15, 0, "さあ、強い敵をガンガン倒して、アイテムとレア式神をバンバン手に入れちゃうわよー！", "b038", false, 1, 0);
            AddGuideData(401, 15, 0, "うーん…。", "b039", false, 1, 0);
            AddGuideData(402, 0, 3, "麗花様、何か悩み事ですか？", "b040", true, 0, 1);
            AddGuideData(403, 15, 0, "遺忘の郷には他の神もいるはずでしょう？", "b041", false, 4, 0);
            AddGuideData(404, 0, 3, "はい。ですが、高位の神々はいつでも会えるというわけではありません。たとえ遺忘の郷であっても彼らは畏敬すべき存在なのです。", "b042", true, 0, 3);
            AddGuideData(405, 0, 3, "ああ…でも１人だけ、それに当てはまらない神様もいますね。", "b043", true, 0, 1);
            AddGuideData(406, 15, 0, "その神様はワケありなの？", "b044", false, 4, 0);
            AddGuideData(407, 0, 3, "伝説の巫女にして始祖の神ともいわれる方ですが…。私は彼女のことを認めたくありません。", "b045", true, 0, 3);
            AddGuideData(408, 0, 11, "あら？瑠璃ちゃん、また来たの？", "b046", true, 0, 3);
            AddGuideData(409, 0, 3, "いいえ、私はもうあなたを説得することを諦めました。", "b047", true, 0, 3);
            AddGuideData(411, 0, 11, "ふうん。まあそっちの方が助かるけどね～。世界を救うなんて面倒くさいし興味ないわ～。", "b048", true, 0, 1);
            AddGuideData(412, 15, 0, "瑠璃、これがあなたの言ってた神様？", "b049", false, 1, 0);
            AddGuideData(413, 0, 11, "あら？こちらの気位が高そうなお嬢さんは？", "b050", true, 0, 3);
            AddGuideData(414, 0, 3, "こちらは異世界から来た救世主——麗花様です。", "b051", true, 0, 3);
            AddGuideData(415, 0, 11, "ふうん…。救世主ちゃん、瑠璃ちゃんにいつもまとわりつかれて困ってるでしょう？", "b052", true, 0, 5);
            AddGuideData(416, 15, 0, "これも宿命と思えば何てことないわ！", "b053", false, 1, 0);
            AddGuideData(417, 0, 11, "あら…。へえ～面白い子ね。気に入ったわ！特別に私も協力してあげる。", "b054", true, 0, 3);
            AddGuideData(418, 0, 11, "ここではお祈りをすることができるわ。後で[ffc600]お祈りのお返しとして１つ道具をあげる[-]。ただ…この道具が何なのか私も知らないの。良し悪しは完全にあなたの運次第ね。", "b055", true, 0, 5);
            AddGuideData(419, 0, 3, "（相変わらず勝手な！）", "b056", true, 0, 3);
            AddGuideData(421, 0, 11, "瑠璃ちゃんの心の声、私には丸聞こえよ～。じゃあ、わざわざ来てくれたお礼に、初めてのお祈りを無料にしてあげる～。", "b057", true, 0, 4);
            AddGuideData(422, 0, 11, "良いことも悪いこともちゃんと受け入れること、人生何事も諦めが肝心よ～", "b058", true, 0, 2);
            AddGuideData(431, 15, 0, "まあ運命によって選ばれた以上、頑張りますよ！瑠璃、次の目的地に向かうわよ！", "101", false, 1, 0);

            AddGuideData(441, 15, 0, "この雰囲気…間違いない！影響を受けた妖怪の状況が大体 分かるわ！", "109", false, 1, 0);
            AddGuideData(442, 0, 4, "おお～この場所いいな、私の好みだ！", "110", true, 0, 4);
            AddGuideData(443, 0, 3, "麗花様、計画はあるのですか？", "111", true, 0, 1);
            AddGuideData(444, 15, 0, "うん、特にない！", "112", false, 4, 0);
            AddGuideData(445, 0, 3, "…………", "", true, 0, 1);

            // Right-side id 4 speaks with an empty voice name in this scene; the shape is
            // otherwise the same as the voiced lines.
            AddGuideData(451, 0, 4, "瑠璃お姉様？", "", true, 0, 4);
            AddGuideData(452, 0, 3, "…………", "", true, 0, 3);
            AddGuideData(453, 0, 4, "瑠璃お姉様？まだ怒ってるの？", "", true, 0, 1);
            AddGuideData(454, 0, 3, "…………", "", true, 0, 3);
            AddGuideData(455, 0, 4, "ふん！お姉様の心って胸と同じくらい小さいのね！", "", true, 0, 1);
            AddGuideData(456, 0, 3, "神主様のしつけが足りないみたいね。姉として私が懲らしめてあげましょう！", "", true, 0, 2);
            AddGuideData(457, 0, 4, "きゃ！！麗花様助けて〜！", "", true, 0, 3);
            AddGuideData(458, 15, 0, "ちょっ！私を巻き込まないでよ！", "", false, 4, 0);

            AddGuideData(461, 0, 6, "お前らは我々忍者の村に侵入するスパイ忍者だろう！？そうはさせない、忍界大戦争だ！！", "114", true, 0, 3);
            AddGuideData(462, 15, 0, "この子も結構病んでるみたいね。", "115", false, 4, 0);
            AddGuideData(463, 0, 3, "虎次郎、現実を見て！", "116", true, 0, 2);
            AddGuideData(464, 15, 0, "ふむ…虎次郎くん。忍者モノにハマっているのかな？", "117", false, 1, 0);
            AddGuideData(465, 0, 6, "先代の名にかけて、お前らを倒す！これが俺の忍道。", "118", true, 0, 3);
            AddGuideData(466, 0, 4, "お前いいな！虎次郎、我々の仲間になってくれ！", "119", true, 0, 3);
            AddGuideData(467, 0, 3, "サンゴ、邪魔しないで！！！", "120a", true, 0, 2);

            AddGuideData(471, 0, 6, "うう…俺の忍道…。", "120b", true, 0, 4);
            AddGuideData(472, 15, 0, "安心して、あなたの好きなその作品は無事円満に完結したわ。", "121", false, 1, 0);
            AddGuideData(473, 0, 6, "本当に……本当ですか？", "122", true, 0, 3);
            AddGuideData(474, 15, 0, "そんなもんだよ！いつだって物語には終わりがあるの！", "123", false, 5, 0);
            AddGuideData(475, 0, 6, "あ、でもコスプレは続けたいです。一緒に“くノ一”コスプレなんてどうですか？", "124", true, 0, 1);
            AddGuideData(476, 15, 0, "一般道でのコスプレはご法度よ！！さっさと転生しなさい！！この変態！！", "125", false, 3, 0);
            AddGuideData(477, 0, 6, "ああ！！いい…気持ちいい～。", "126", true, 0, 2);

            AddGuideData(481, 0, 6, "麗花様！！大変だ！！影の岩の南方向に巨大な妖気を発見した。方位から判断すると…霊王殿の方向だ！！", "127", true, 0, 3);
            AddGuideData(482, 15, 0, "霊王殿！？まさか…。", "128", false, 1, 0);
            AddGuideData(483, 15, 0, "…って、ちょっと待って！！この変態虎がどうやって侵入したの？", "129", false, 3, 0);
            AddGuideData(484, 0, 6, "…麗花様からの「愛の足」は俺に新たな悦びを与えました。よって御供させていただければと！", "130", true, 0, 1);
            AddGuideData(485, 15, 0, "あなたの御供なんていらない、さっさと気持ち悪い顔をしまってここから出て行って！！", "131", false, 3, 0);
            AddGuideData(486, 0, 6, "麗花様、そう言わないで、ね～～。", "132", true, 0, 4);
            AddGuideData(487, 15, 0, "で！て！い！け！", "133", false, 3, 0);
            AddGuideData(488, 0, 6, "そう～その感じだ～～。", "134", true, 0, 2);
            AddGuideData(489, 0, 3, "麗花様、御供の件はともかく、もし虎次郎が言ったことが事実なら、放っておけませんよ。", "135", true, 0, 1);
            AddGuideData(491, 15, 0, "ふ…ふ…とりあえず霊王殿へ状況を見に行こう！", "136", false, 4, 0);

            AddGuideData(501, 15, 0, "かすかに強い気が感じられるわ！", "137", false, 3, 0);
            AddGuideData(502, 0, 3, "今度の相手は軽視できませんね。", "138", true, 0, 1);
            AddGuideData(503, 15, 0, "き……気をつけていきましょう！あ、びびってなんかないわよ！！リーダーとして皆の安全に配慮しているだけなんだからね！！", "139", false, 4, 0);
            AddGuideData(504, 0, 3, "…はい、さすが麗花様ですね。", "140", true, 0, 4);

            AddGuideData(511, 15, 0, "瑠璃，「幻の本」って一体何なの？", "", false, 1, 0);
            AddGuideData(512, 0, 3, "妖怪の姿を描いた絵巻物です。", "", true, 0, 3);
            AddGuideData(513, 15, 0, "瑠璃は読んだことある？", "", false, 1, 0);
            AddGuideData(514, 0, 3, "ま、まさか！「幻の本」には恐ろしい呪力が宿っています。あの本を読んだ式神は全て理性を奪われて、「幻の本」の操り人形になってしまうのです。", "", true, 0, 3);
            AddGuideData(515, 0, 4, "お姉様ってば大袈裟すぎ！「幻の本」は面白い絵巻だよ。", "", true, 0, 1);
            AddGuideData(516, 15, 0, "「幻の本」か。どこかで読めないかな？", "", false, 6, 0);
            AddGuideData(517, 0, 3, "麗花様、「幻の本」は危険すぎるので、発見され次第、燃やされます！", "", true, 0, 3);
            AddGuideData(518, 0, 4, "え〜、もったいな〜い。", "", true, 0, 3);

            AddGuideData(521, 0, 10, "ええと…ええと…ええと…。", "141", true, 0, 3);
            AddGuideData(522, 0, 3, "これが邪気の元？非常に厄介な相手ですね。", "142", true, 0, 1);
            AddGuideData(523, 15, 0, "お前は誰？", "143", false, 3, 0);
            AddGuideData(524, 0, 10, "ええと…ええと…ええと…変…身。", "144", true, 0, 3);
            AddGuideData(525, 0, 3, "麗花様！！危ない！！", "145", true, 0, 2);
            AddGuideData(531, 15, 0, "ハ～ハ～本当に手ごわい相手だね。", "146", false, 3, 0);
            AddGuideData(532, 0, 10, "…僕の暴走を止めてくれてありがとう。", "147", true, 0, 1);
            AddGuideData(533, 15, 0, "人に感謝するときまで後ろ向きなの？", "148", false, 4, 0);
            AddGuideData(534, 0, 10, "君たちの気持ちは分かるけど、僕にはなさねばならぬ宿命があるのだ、ボヤボヤしていられない。", "149", true, 0, 2);
            AddGuideData(535, 15, 0, "…あれ、この子も中二病？", "150", false, 6, 0);
            AddGuideData(536, 0, 10, "確かに…この狐の力を得たことは僕の人生に大きな影響を与えた。", "151", true, 0, 2);
            AddGuideData(537, 0, 10, "だが能力が強くなればなるほど背負っている使命が大きくなる。１人でこの世界を救う宿命を引き受けたんだ！", "152", true, 0, 2);
            AddGuideData(538, 0, 10, "だから僕は行かなければならない…。またどこかで会おう！！", "153", true, 0, 1);
            AddGuideData(539, 15, 0, "ええと…ええと…。", "154", false, 2, 0);
            AddGuideData(541, 0, 3, "麗花様？", "155", true, 0, 1);
            AddGuideData(542, 15, 0, "…負けたわ。", "156", false, 2, 0);
            AddGuideData(543, 0, 3, "…どうやらあなたたちの間では別の勝負が行われているようですね。", "157", true, 0, 3);

            AddGuideData(551, 0, 4, "麗花様、遺忘の郷怪談って聞いたことがある？", "158", true, 0, 4);
            AddGuideData(552, 15, 0, "か…か…怪談？", "159", false, 6, 0);
            AddGuideData(553, 0, 4, "麗花様？", "160", true, 0, 1);
            AddGuideData(554, 15, 0, "じょ…じょ…冗談言わないでよ～。妖怪の国なのに、どうして怪談があるの？", "161", false, 6, 0);
            AddGuideData(555, 0, 4, "本当だよ、麗花様。遺忘の郷のある場所なんだけど、そこに入ると不思議な切り傷ができるんだ。でも誰もその原因を見つけられないんだって。", "162", true, 0, 2);
            AddGuideData(556, 15, 0, "お…脅かしたいならまだまだよ！サンゴ！", "163", false, 6, 0);
            AddGuideData(557, 0, 4, "へへへ～麗花様も怖い時あるんだね～。", "164", true, 0, 4);
            AddGuideData(558, 0, 3, "サンゴ！！修行もせずウロウロと何をしているの！", "165", true, 0, 2);
            AddGuideData(559, 0, 4, "ね～！やっぱりお姉様こそ一番怖い妖怪だよ～！", "166", true, 0, 3);
            AddGuideData(561, 0, 3, "この妹、本当に油断なりませんね。", "167", true, 0, 3);
            AddGuideData(562, 15, 0, "瑠璃、さっきサンゴが言ったのは？", "168", false, 2, 0);
            AddGuideData(563, 0, 3, "麗花様、サンゴの言った通り、我々は調査に行く必要があります。", "169", true, 0, 1);
            AddGuideData(564, 15, 0, "まさか本当にあるの？怪談？", "170", false, 6, 0);
            AddGuideData(565, 0, 3, "その怪談を確かめるため、終焉の城へ調査しに行きましょう。", "171", true, 0, 4);

            AddGuideData(571, 15, 0, "高い城壁！見た目もいい！こんな所に怪談があるなんて信じられない。", "172", false, 1, 0);
            AddGuideData(572, 0, 3, "麗花様、外観に惑わされてはいけません。", "173", true, 0, 3);
            AddGuideData(573, 0, 4, "そうだよ。 噂の怪談の通りみんなケガをしてるんだからね！！", "174", true, 0, 2);
            AddGuideData(574, 15, 0, "サンゴ？", "175", false, 3, 0);
            AddGuideData(575, 0, 3, "サンゴ、あなたどうして来たの？修行は？", "176", true, 0, 2);
            AddGuideData(576, 0, 4, "あの～だって私もその怪談の真相を究明したいんだも～ん。", "177", true, 0, 5);
            AddGuideData(577, 0, 3, "しょうがありませんね、帰ったら課題倍増ですよ！！", "178", true, 0, 1);
            AddGuideData(578, 0, 4, "はい～～～。", "179", true, 0, 4);

            AddGuideData(581, 0, 4, "麗花様の世界にも怪談てあるの？", "", true, 0, 4);
            AddGuideData(582, 15, 0, "うん、都市伝説とか、学校の七不思議とか。", "", false, 4, 0);
            AddGuideData(583, 0, 4, "面白そう！お化けを見てみたいな〜。", "", true, 0, 4);
            AddGuideData(584, 15, 0, "本当にお化けを見た人はいないし、多分、ただの噂話だよ。", "", false, 3, 0);
            AddGuideData(585, 0, 4, "そうなんだ？残念〜。", "", true, 0, 1);
            AddGuideData(586, 15, 0, "妖怪が怪談に興味を持つとは…面妖な。", "", false, 4, 0);

            AddGuideData(591, 0, 4, "あれ！！", "180", true, 0, 2);
            AddGuideData(592, 0, 3, "どうしたの？！サンゴ？", "181", true, 0, 1);
            AddGuideData(593, 15, 0, "き…傷が！怪談って本当にあるの！？", "182", false, 6, 0);
            AddGuideData(594, 0, 16, "10メートルの巨人３匹？おとなしく立って動くな。お前たちの首を切る！", "183", true, 0, 4);
            AddGuideData(595, 15, 0, "ちっちゃい、これは何？", "184", false, 6, 0);
            AddGuideData(596, 0, 3, "一寸法師、体が小さい妖怪の一種。", "185", true, 0, 1);
            AddGuideData(597, 0, 16, "必ず全部の巨人を追いかけてやる！！", "186", true, 0, 4);
            AddGuideData(598, 0, 3, "麗花様、危ない！！", "187", true, 0, 2);
            AddGuideData(599, 0, 6, "忍法！倍化の術！！", "188", true, 0, 3);
            AddGuideData(601, 0, 16, "！！", "189", true, 0, 4);
            AddGuideData(602, 15, 0, "一寸法師の体が大きくなった？！", "190", false, 3, 0);
            AddGuideData(603, 0, 6, "へへへ！俺の秘伝忍術は相手の体を大きくさせる！！心配しないで、麗花様、あなたはこの俺が守る！", "191", true, 0, 1);
            AddGuideData(604, 15, 0, "こんな敵を強くさせる術に何の意味があるの！！バカ虎！！", "192", false, 3, 0);
            AddGuideData(605, 0, 16, "巨人たちの体は縮小したの！？私たちの中に潜入したいのか！？させるもんか！！", "193", true, 0, 4);
            AddGuideData(606, 15, 0, "あ～ますます混乱する～。", "194", false, 3, 0);

            AddGuideData(611, 0, 16, "ちょっと待って！周りの情景も縮小した！まさか…。", "195", true, 0, 1);
            AddGuideData(612, 15, 0, "自分の変化にやっと気がついたのか？！鈍すぎだろ！", "196", false, 3, 0);
            AddGuideData(613, 0, 16, "これでもう誰も俺の身長をバカにしないでしょう？", "197", true, 0, 2);
            AddGuideData(614, 0, 6, "残念だけど俺はまだ倍化の術を解除する方法が見つからない。", "198", true, 0, 1);
            AddGuideData(615, 0, 16, "恩人！！私と結婚してください！！", "199", true, 0, 1);
            AddGuideData(616, 0, 6, "えっ？", "200", true, 0, 3);
            AddGuideData(617, 0, 16, "今生、私はあなたと結婚しなければならない！！", "201", true, 0, 1);
            AddGuideData(618, 0, 6, "ダ…ダメだ ダメだ！俺の心は麗花様のものだ！！", "202", true, 0, 4);
            AddGuideData(619, 15, 0, "ふう…やっぱり類は友を呼ぶってやつかしら。", "203", false, 4, 0);

            AddGuideData(621, 0, 3, "麗花様？救世主様？どこにいるの？", "204", true, 0, 1);
            AddGuideData(622, 0, 5, "君は私を召喚するの？君は私の主人になるの？", "205", true, 0, 1);
            AddGuideData(623, 0, 3, "あなたは？白ユリ！？なぜそんな格好で？", "206", true, 0, 1);
            AddGuideData(624, 0, 5, "それじゃ、私を召喚するのは君じゃないの？", "207", true, 0, 3);
            AddGuideData(625, 0, 3, "待って！白ユリ！！", "208", true, 0, 1);
            AddGuideData(626, 15, 0, "どうしたの、瑠璃？珍しく声を荒らげて。", "209", false, 4, 0);
            AddGuideData(627, 0, 3, "当時から彼女は単純で流されやすい性格だったのですが、会わない間にもっと悪い方向に成長してしまったようです。", "210", true, 0, 3);
            AddGuideData(628, 0, 3, "麗花様、彼女を助けてください！", "211", true, 0, 1);
            AddGuideData(629, 15, 0, "あなたに助けを求められて断るなんて勇者道に背くわね。うんうん、私に任せて！", "212", false, 1, 0);
            AddGuideData(631, 0, 3, "ありがとうございます、麗花様！白ユリは“夢幻の剣聖”の方へ向かいました。", "213", true, 0, 4);
            AddGuideData(632, 15, 0, "じゃあ出発しよう！", "214", false, 1, 0);

            AddGuideData(641, 15, 0, "怪しい雰囲気だな。", "215", false, 1, 0);
            AddGuideData(642, 0, 3, "元々はとても広大なユリ畑だったのに…。", "216", true, 0, 3);
            AddGuideData(643, 15, 0, "早く白ユリを捜し出そう！", "217", false, 1, 0);

            // Left faces from 1 to 6 appear on the left-speaker lines; this one passes 6.
            AddGuideData(651, 15, 0, "ああ、思い出した！ここは夢幻の剣聖！本によく出てくる伝説の世界！", "", false, 6, 0);
            AddGuideData(652, 0, 3, "人間界にもこんな風景があるのですか？", "", true, 0, 1);
            AddGuideData(653, 15, 0, "夢幻の剣聖は空想に過ぎないとも言われているけど…まさか本当に存在するなんて。", "", false, 3, 0);
            AddGuideData(654, 0, 3, "妖怪をコントロールしなければ、人類が空想したことは全て遺忘の郷で本物になってしまいます。これが「幻の本」の一番危険なところです。", "", true, 0, 3);
            AddGuideData(661, 0, 5, "私を召喚するの？君は私の主人になるの？", "218", true, 0, 4);
            AddGuideData(662, 0, 6, "え？主人？いや、俺にはすでに素敵な“愛のムチ”をくれる素敵な主人がいるから…。", "219", true, 0, 2);
            AddGuideData(663, 15, 0, "またこのアホ虎だよ…。", "220", false, 4, 0);
            AddGuideData(664, 15, 0, "虎次郎！白ユリに近づかないで！！！！", "221", false, 3, 0);
            AddGuideData(665, 0, 6, "えっ？麗花様？！", "222", true, 0, 3);
            AddGuideData(666, 0, 5, "あなたは私の主人に何をするつもりか？", "223", true, 0, 2);
            AddGuideData(667, 0, 3, "白ユリ、しっかりして！", "224", true, 0, 2);
            AddGuideData(671, 0, 5, "ふ～やっぱり私でもダメだね…。", "225", true, 0, 3);
            AddGuideData(672, 0, 3, "白ユリ？", "226", true, 0, 1);
            AddGuideData(673, 0, 5, "少しわがままだけど、最近遺忘の郷の異常を見て、元々は役に立つ方法を見つけたくて、「幻の本」に手を出したの。", "227", true, 0, 1);
            AddGuideData(674, 0, 5, "「幻の本」からヒントを得て、たぶん、我々は別の強い妖怪と協力して遺忘の郷の異変を解決できるかも。", "228", true, 0, 3);
            AddGuideData(675, 0, 5, "でも瑠璃ちゃんたちと取っ組み合った後、２つのことが分かった。第一、やっぱり私は遺忘の郷の危機を取り除くための実力が足りないね。", "229", true, 0, 3);
            AddGuideData(676, 0, 5, "第２…瑠璃ちゃん…あなたが遺忘の郷を救う希望が見えた。瑠璃ちゃんたちならきっと大丈夫！", "230", true, 0, 1);
            AddGuideData(677, 0, 3, "白ユリちゃん…やっぱり変わっていないな。", "231", true, 0, 4);
            AddGuideData(678, 0, 5, "頑張れ、瑠璃ちゃん！", "232", true, 0, 4);

            AddGuideData(681, 0, 5, "瑠璃ちゃん！！まずい！！", "233", true, 0, 2);
            AddGuideData(682, 0, 3, "焦らないで白ユリ、ゆっくり話して。", "234", true, 0, 1);
            AddGuideData(683, 15, 0, "何で君たちは当たり前のように鳴神号に入ってくるの？", "235", false, 4, 0);
            AddGuideData(684, 0, 3, "麗花様のおかげで我々のような「幻の本」事件に深く陥った妖怪が救われました。", "236", true, 0, 3);
            AddGuideData(685, 15, 0, "…私が言ったことじゃない。", "237", false, 2, 0);
            AddGuideData(686, 0, 3, "白ユリ、一体何が起こったの？", "238", true, 0, 1);
            AddGuideData(687, 0, 5, "痴漢がいるそうだ！多くの女妖怪がその妖怪にかき乱されている！！", "239", true, 0, 2);
            AddGuideData(688, 0, 3, "痴漢！？そんな妖怪がいるの！？", "240", true, 0, 1);
            AddGuideData(689, 15, 0, "あのバカ虎だろう？", "241", false, 4, 0);
            AddGuideData(691, 0, 6, "俺に罪をなすりつけるなよ。これは俺がやったことじゃないよ！", "242", true, 0, 4);
            AddGuideData(692, 15, 0, "わ！あなた、本当に神出鬼没ね！！", "243", false, 3, 0);
            AddGuideData(693, 0, 6, "忍法、尾行の術だぜ！！いつでも麗花様をお守りするのが忍者の責任だからな！！", "244", true, 0, 1);
            AddGuideData(694, 15, 0, "そういうの、ストーカーっていうのよ、知ってる？", "245", false, 3, 0);
            AddGuideData(695, 0, 6, "は～この心無い言葉、この陶酔感！麗花様はやっぱり最高だな～～。", "246", true, 0, 2);
            AddGuideData(696, 15, 0, "あーもう我慢できない！世の中にこんなやつが多くなるとまずいわ！白ユリ、君の言った妖怪は今どこにいるの？", "247", false, 3, 0);
            // The voice name is stored exactly as given; AddGuideData does not alter it.
            AddGuideData(697, 0, 5, "え？あの…そうだ「世界樹」の辺りに現れたんだ！", "248_ver2", true, 0, 3);

            AddGuideData(701, 15, 0, "壮観で巨大な木だね。", "249", false, 1, 0);
            AddGuideData(702, 0, 5, "はい、ここは景色が綺麗で、物産も豊富。大勢の妖精を引きつけたんです。でもまさか…。", "250", true, 0, 3);
            AddGuideData(703, 15, 0, "その痴漢にはどんな特徴があるの？", "251", false, 4, 0);
            AddGuideData(704, 0, 5, "ええ～ただ黒ずくめの衣装だってことしか知らない。", "252", true, 0, 2);
            AddGuideData(705, 15, 0, "黒ずくめなの？はっきりした特徴じゃない！", "253", false, 1, 0);


            AddGuideData(711, 0, 3, "麗花様、遺忘の郷にいらしてしばらく経ちますが、すっかり慣れたご様子ですね。私もホッとしています。", "", true, 0, 4);
            AddGuideData(712, 15, 0, "元の世界に比べて、ここには大切な仲間がたくさんいるからね。", "", false, 1, 0);
            AddGuideData(713, 0, 3, "元の世界では、寂しい思いをしたのですね。", "", true, 0, 1);
            AddGuideData(714, 15, 0, "そ…そんなことないってば！！ほら、天才って孤独なものなの！！べ…別に友達がいなかったわけじゃないんだから！！", "", false, 2, 0);
            AddGuideData(715, 15, 0, "あの子がありのままの私を受け入れてくれさえしたら…結衣ちゃん……すぐに戻るからね！", "", false, 1, 0);
            AddGuideData(716, 0, 5, "麗花ちゃん！遺忘の郷のみんなは麗花ちゃんのお友達だよ！", "", true, 0, 1);
            AddGuideData(717, 15, 0, "べ…別に同情なんていらないんだから！！", "", false, 3, 0);
            AddGuideData(718, 0, 5, "あれ？怒っちゃったの？", "", true, 0, 3);
            AddGuideData(719, 0, 3, "麗花様ってば、素直じゃないんだから…。", "", true, 0, 4);

            AddGuideData(721, 0, 12, "そこの君たち、このご時世、そのように女性だけで出歩くのは危険ですよ。", "254", true, 0, 1);
            AddGuideData(722, 0, 3, "え？犯人は夜雀だったの！？", "255", true, 0, 1);
            AddGuideData(723, 0, 12, "偶然にもちょうど私は一人でして、よろしければついでにお茶でも一杯いかがですか？", "256", true, 0, 3);
            AddGuideData(724, 15, 0, "こんな大胆なナンパ初めてだわ。", "257", false, 4, 0);
            AddGuideData(725, 0, 5, "麗花様、やはり彼から離れましょう。", "258", true, 0, 2);
            AddGuideData(726, 15, 0, "えっ？どうして？", "259", false, 1, 0);
            AddGuideData(727, 0, 12, "ああ、どうか安心してください。私はあなたたちを決して傷つけることはいたしません。絶対に！", "260", true, 0, 2);
            AddGuideData(728, 0, 5, "ね～！！フォローしてきた～！！", "261", true, 0, 2);

            AddGuideData(731, 0, 12, "どうしてですか。なぜみんな私を避けるのです？", "262", true, 0, 1);
            AddGuideData(732, 15, 0, "瑠璃、どうしてあなたたちは彼を恐れるの？", "263", false, 1, 0);
            AddGuideData(733, 0, 3, "伝説によると夜雀は不幸を招く妖怪で他の妖怪は彼に近づかないようにしているのです。でも実際に不幸になったという話は聞いた事ないのですけれどね。", "264", true, 0, 3);
            AddGuideData(734, 0, 12, "そんな噂のために…私は孤独に一生を過ごさないといけないのですか？", "265", true, 0, 1);
            AddGuideData(735, 15, 0, "何だか可哀想…。", "266", false, 1, 0);
            AddGuideData(736, 0, 3, "どうします？麗花様。", "267", true, 0, 3);
            AddGuideData(737, 15, 0, "…夜雀、あなたの力はなかなかいいと思う。私と一緒に遺忘の郷を救いませんか？", "268", false, 1, 0);
            AddGuideData(738, 0, 3, "ふふ、それでこそ麗花様ですね。", "269", true, 0, 4);
            AddGuideData(739, 0, 12, "えっ？本当ですか？", "270", true, 0, 3);
            AddGuideData(741, 15, 0, "ええ、ちゃんとついてきてね。", "271", false, 1, 0);

            AddGuideData(751, 0, 16, "あなた？どこにいるの？", "272", true, 0, 1);
            AddGuideData(752, 0, 16, "ああ、麗花様、私の旦那がどこにいるか知りません？", "273", true, 0, 1);
            AddGuideData(753, 15, 0, "虎次郎？彼ならあなたがいない時は、私の近くにいるはず。", "274", false, 4, 0);
            AddGuideData(754, 0, 16, "さすがは麗花様、深いお話ですね。", "275", true, 0, 1);
            AddGuideData(755, 0, 4, "まずい、麗花様！！虎次郎が襲われた！！", "276", true, 0, 2);
            AddGuideData(756, 0, 16, "どこなの？！教えて！！", "277", true, 0, 4);
            AddGuideData(757, 0, 4, "見つかったって！", "278", true, 0, 2);
            AddGuideData(758, 15, 0, "どうりで視線を感じないと思ったら…。だけど何でそんなところに？", "279", false, 4, 0);
            AddGuideData(759, 0, 4, "そこまでは分からない。麗花様、私たちも行こう、今の一寸法師なら無茶を起こしかねない。", "280", true, 0, 1);
            AddGuideData(761, 15, 0, "はあ……勇者に安息はないのか", "281", false, 3, 0);

            AddGuideData(771, 0, 16, "あなた、しっかりして！", "282", true, 0, 4);
            AddGuideData(772, 0, 6, "うう……麗花……様？", "283", true, 0, 4);
            AddGuideData(773, 0, 16, "ああ、よかった。あなたやっと目が覚めた！！", "284", true, 0, 2);
            AddGuideData(774, 0, 6, "わあ！！鬼か！！", "285", true, 0, 3);
            AddGuideData(775, 0, 16, "えっ？あなたはどうしてまた気絶するの！？", "286", true, 0, 3);
            AddGuideData(776, 0, 16, "あの卑劣なやつ、捕まえたらきっと全身の肉を剥いでやる！！", "287", true, 0, 4);
            AddGuideData(777, 15, 0, "あ～あ～これでますます面倒になるよ～。", "288", false, 4, 0);
            AddGuideData(778, 0, 4, "へへへ！本当に面白い～。", "289", true, 0, 4);
            AddGuideData(779, 15, 0, "あなたは楽しそうね。", "290", false, 1, 0);

            AddGuideData(791, 0, 4, "うん？一寸法師はどこに行っちゃったのかしら？", "", true, 0, 1);
            AddGuideData(792, 15, 0, "君が見失ったのが原因なのだが。", "", false, 4, 0);
            AddGuideData(793, 0, 4, "私、虎次郎みたいに尾行が得意じゃないし…。", "", true, 0, 1);
            AddGuideData(794, 15, 0, "まあ、いいじゃない！これからどうしよう？一旦戻る？", "", false, 4, 0);
            AddGuideData(795, 0, 6, "麗花様，俺が尾行術をお教えしましょう。", "", true, 0, 1);
            AddGuideData(796, 15, 0, "アホ虎！？消えたんじゃなかったの！？", "", false, 3, 0);
            AddGuideData(797, 0, 6, "麗花様が俺を必要としてくれるなら、俺はいつでもおそばで麗花様をお守りいたします！", "", true, 0, 1);
            AddGuideData(798, 15, 0, "誰があんたなんかに守ってもらう必要あるのよ！！アホ虎！！", "", false, 3, 0);
            AddGuideData(799, 0, 6, "危険が近づいている…。俺は一旦退避します。麗花様、いつでも俺の名前を呼んでくれれば、すぐに駆けつけます！！", "", true, 0, 1);
            AddGuideData(801, 15, 0, "もう現れるな！！", "", false, 3, 0);
            AddGuideData(802, 0, 16, "麗花様、何だか虎次郎のにおいが…。あいつが近くに？", "", true, 0, 4);
            AddGuideData(803, 15, 0, "あれ？さっきまですぐそこにいたんだけど…。", "", false, 4, 0);
            AddGuideData(804, 0, 16, "まったく世話の焼ける子！！ケガしてるんだからおとなしくしてなくちゃいけないのに！！", "", true, 0, 3);
            AddGuideData(805, 0, 4, "へへへ！本当に面白い～。", "", true, 0, 4);

            AddGuideData(811, 0, 7, "……お前も僕の宝物を奪いに来たのか？", "291", true, 0, 1);
            AddGuideData(812, 0, 16, "ふん！私の旦那を奇襲するのはあなたなのか？", "292", true, 0, 4);
            AddGuideData(813, 0, 7, "……僕の日常を壊さないで……僕の大切な人を奪わないで……", "293", true, 0, 2);
            AddGuideData(814, 0, 16, "触手が削られてもまた生えるだろう！？自分がタコであることを感謝すべきだ！", "294", true, 0, 2);
            AddGuideData(815, 0, 7, "間違っているのは僕じゃない、この世界だ！！", "295", true, 0, 2);

            AddGuideData(821, 0, 7, "また全てを失ったのか？僕にはやっぱり守れないのか……", "296", true, 0, 2);
            AddGuideData(822, 15, 0, "少年、君は何をそんなに苦悩しているの？", "297", false, 1, 0);
            AddGuideData(823, 0, 7, "僕は……僕の力不足で遺忘の郷があんな風に…もしあの時、僕に彼女を阻止する力があれば、このようなことは起きなかったんだ！", "298", true, 0, 3);
            AddGuideData(824, 15, 0, "え？彼女？その彼女が「幻の本」を遺忘の郷に持ち込んだの？", "299", false, 3, 0);
            AddGuideData(825, 0, 7, "そうだ。彼女は幻の本を持ち出して、大量の妖怪を暴走させた！", "300", true, 0, 2);
            AddGuideData(826, 15, 0, "その妖怪の名前は？", "301", false, 3, 0);
            AddGuideData(827, 0, 7, "ごめん、分からない。彼女は飛行系の妖怪のようだったが、流れ星のように突然現れ、大量に「幻の本」をばらまいた後、消えたんだ。", "302", true, 0, 3);

            AddGuideData(831, 0, 10, "瑠璃、「幻の本」の根源を見つけたと聞いた。どうやら戦艦にいるようだが…。やっと解決の糸口が見えてきたな。", "303", true, 0, 1);
            AddGuideData(832, 0, 3, "ええ。ですが、なぜあなたがここに？", "304", true, 0, 3);
            AddGuideData(833, 0, 10, "選ばれた者として、僕はこの混乱の根源を終わらせに行かなければならないからな！", "305", true, 0, 2);
            AddGuideData(834, 15, 0, "あなたがいなくても私たちで対処しますけど？", "306", false, 1, 0);
            AddGuideData(835, 0, 10, "確かに君たちは強い。だが今回の敵は特別だ。そこで僕が手を貸してやろうと思ってな！敵が船の上だけに、まさに渡りに船ってやつだろう！", "307", true, 0, 2);
            AddGuideData(836, 15, 0, "中二というかただの自信過剰じゃないの……？", "308", false, 4, 0);
            AddGuideData(837, 0, 10, "さあ瑠璃、あなたたちの転送の術で戦艦に移動するぞ、事件を悪化させる前に阻止してみせる！", "309", true, 0, 1);
            AddGuideData(838, 0, 3, "麗花様、彼を本当に連れて行くのですか？", "310", true, 0, 1);
            AddGuideData(839, 15, 0, "まあ、とりあえず彼がどんな行動を取るか見よう。", "311", false, 4, 0);

            AddGuideData(851, 15, 0, "うわ～！ここは風が強い！！", "312", false, 3, 0);
            AddGuideData(852, 0, 3, "何しろ移動中の艦船の上ですので、麗花様、気をつけてください。", "313", true, 0, 1);
            AddGuideData(853, 0, 10, "お２人はここで待っていただければ良い。この事件の首謀者をきっとつかんでやる！", "314", true, 0, 2);
            AddGuideData(854, 0, 10, "それじゃお先に失礼…。うわ～！", "315", true, 0, 1);
            AddGuideData(855, 15, 0, "……", "316", false, 4, 0);
            AddGuideData(856, 0, 3, "……", "317", true, 0, 1);
            AddGuideData(857, 15, 0, "風に吹かれたか…。", "318", false, 4, 0);

            AddGuideData(861, 15, 0, "あっははは〜。", "", false, 1, 0);
            AddGuideData(862, 0, 3, "麗花様、何だか楽しそうですね？", "", true, 0, 4);
            AddGuideData(863, 15, 0, "やっと最終決戦までたどりついたんだもの！興奮しちゃう！", "", false, 1, 0);
            AddGuideData(864, 0, 3, "…麗花様，長い間、本当にありがとうございました。", "", true, 0, 4);
            AddGuideData(865, 0, 3, "間違えて召喚されたせいで、無理やり連れてこられてしまった。そのうえ、私たちの遺忘の郷の救う重荷まで背負わせてしまって…。", "", true, 0, 4);
            AddGuideData(866, 0, 3, "本当に、本当にありがとうございます。", "", true, 0, 4);
            AddGuideData(867, 15, 0, "何言ってるのよ，瑠璃。私以外に誰が遺忘の郷を救えるっていうの？これは神が私に与えた使命！私が世界を救う救世主様なの！！", "", false, 4, 0);
            AddGuideData(868, 0, 3, "ふふ、麗花様のおっしゃるとおりです。", "", true, 0, 4);
            AddGuideData(869, 15, 0, "さてと。最終決戦！準備はいいわね！", "", false, 1, 0);
            AddGuideData(871, 0, 3, "はい、麗花様！行きましょう！", "", true, 0, 4);

            // Right-side id 17 appears first in this scene. The right id is stored as a plain int
            // with no check against any table.
            AddGuideData(881, 15, 0, "あなたがこの幻の本事件の首謀者？", "319", false, 3, 0);
            AddGuideData(882, 0, 17, "面白いでしょう？それ。", "320", true, 0, 3);
            AddGuideData(883, 15, 0, "あなたは「幻の本」が遺忘の郷にどのくらい大きな混乱をもたらしたか分かっているの？大量の妖怪が暴走してしまって大変なのよ！", "321", false, 3, 0);
            AddGuideData(884, 0, 10, "ふん…自制力の弱い妖怪が影響されても仕方ない。", "322", true, 0, 1);
            AddGuideData(885, 15, 0, "コラコラ～あなただって十分影響を…。待って。あなたはどうやって帰ってきたの！？", "323", false, 4, 0);
            AddGuideData(886, 0, 10, "ふん…僕はただ近道を探していただけ。", "324", true, 0, 2);
            AddGuideData(887, 15, 0, "明らかに風に吹っ飛ばされてたけどね。", "325", false, 4, 0);
            AddGuideData(888, 0, 10, "う…うるさい！月兎、さっさと全ての「幻の本」を廃棄するんだ！", "326", true, 0, 1);
            AddGuideData(889, 0, 17, "勝手に来て勝手にわめいて…。しかも私が悪いなんて難癖つけてきて…。もう怒ったぞ！", "327", true, 0, 2);
            AddGuideData(891, 0, 17, "量子クラスター装置展開！！高圧縮重力量子砲チャージ……発射！！！", "328", true, 0, 1);
            AddGuideData(892, 0, 10, "うわああ～～～。", "329", true, 0, 1);
            AddGuideData(893, 15, 0, "また落ちた…。", "330", false, 4, 0);
            AddGuideData(894, 0, 3, "麗花様、前方にご注意ください！！", "331", true, 0, 3);

            AddGuideData(901, 15, 0, "教えて、あなたはどうやって幻の本を遺忘の郷に持ってきたの？", "332", false, 1, 0);
            AddGuideData(902, 0, 17, "拾っただけよ。とても興味深い内容で、この感動をみんなと分かち合いたい、それだけだった。まさかこんな結果になるなんて思わなかったのよ。", "333", true, 0, 1);
            AddGuideData(903, 15, 0, "それじゃ、誰が持ってきたのか、君も分からないの？", "334", false, 3, 0);
            AddGuideData(904, 0, 17, "知らないも～ん。", "335", true, 0, 1);
            AddGuideData(905, 15, 0, "ここにきてまたヒントなしか……", "336", false, 2, 0);
            AddGuideData(906, 0, 3, "落ち込まないでください。私たちは多くの区域で危機を救ってきました。あとは諸悪の根源を見つけ出せば、今回の騒動を完全に終わらせられるのです！", "337", true, 0, 4);
            AddGuideData(907, 15, 0, "…そうね。確かに私たちは事件の真相まであと一歩のところまで来ているはず！", "338", false, 1, 0);

            // Names from 1000 to 1015 in mGuideDic, one per key. Key 1000 is added separately and
            // may be changed without shifting the others.
            mGuideDic.Add(1000, "鏡音");

            mGuideDic.Add(1001, "卯雪結衣");
            mGuideDic.Add(1002, "瑠璃");
            mGuideDic.Add(1003, "サンゴ");
            mGuideDic.Add(1004, "白ユリ");
            mGuideDic.Add(1005, "虎次郎");
            mGuideDic.Add(1006, "ぬらりひょん");
            mGuideDic.Add(1007, "鶴子");
            mGuideDic.Add(1008, "神主");
            mGuideDic.Add(1009, "天狐");
            mGuideDic.Add(1010, "卑弥呼");
            mGuideDic.Add(1011, "夜雀");
            mGuideDic.Add(1012, "鈴音");
            mGuideDic.Add(1013, "神楽麗花");
            mGuideDic.Add(1014, "一寸法師");
            mGuideDic.Add(1015, "月兎");
        }
     

        /// <summary>
        /// Stores one dialogue line. _id becomes the key, and the nine remaining values are kept as
        /// an object array in parameter order. _sayStr is kept as given, with its tags and line
        /// breaks. Optional parameters default to an empty voice name, whoSay false, both faces 1
        /// and both flags false.
        /// </summary>
        public void AddGuideData(int _id, int _leftId, int _rightId, string _sayStr, string _soundName = "", bool _whoSay=false, int _leftFaceId = 1, int _rightFaceId = 1, bool _isLeftTween=false, bool _isRightTween=false)
        {
            // The guard makes the first call for an id win: a later call with the same id is
            // dropped silently instead of throwing. If 101 were added twice, the second text would
            // never be stored. It also needs mGuideData to be non-null, since ContainsKey on a
            // null map throws NullReferenceException.
            if (!mGuideData.ContainsKey(_id))
            {
                // Fixed layout read by index: 0 left id, 1 right id, 2 text, 3 voice name, 4
                // whoSay, 5 left face, 6 right face, 7 left flag, 8 right flag. The ints and bools
                // are boxed, so a reader must cast each slot back to its own type. Reordering
                // these values breaks every reader that uses these indexes.
                object[] tmpData = new object[]
                {
                    _leftId,_rightId,_sayStr, _soundName,  _whoSay,_leftFaceId,_rightFaceId,_isLeftTween,_isRightTween
                };

                // Only reached when the key is absent, so this Add cannot throw for a duplicate
                // key.
                mGuideData.Add(_id, tmpData);
            }
        }
    }
}
