-- DB.bytes (DbAccessCommon): items, tasks, scenes, maps, shops, buildings and other game settings.
-- Column order matters where a loader reads SELECT * by position.

CREATE TABLE config_item (id INTEGER PRIMARY KEY, kind INTEGER, kindName TEXT, name TEXT, desc TEXT, canSell INTEGER, sellPrice INTEGER, canUpdate INTEGER, buyPrice INTEGER);
INSERT INTO config_item VALUES (1001, 1, 'Power', 'Stamina', 'Used to enter stages.', 0, 0, 0, 0);
INSERT INTO config_item VALUES (1002, 2, 'Gold', 'Gold', 'Common currency.', 0, 0, 0, 0);
INSERT INTO config_item VALUES (1003, 3, 'Gem', 'Gem', 'Premium currency.', 0, 0, 0, 0);
INSERT INTO config_item VALUES (1004, 4, 'PVPPoint', 'Arena point', 'Earned in the arena.', 0, 0, 0, 0);
INSERT INTO config_item VALUES (11001, 10, 'Essence', 'Water essence I', 'Awakening material.', 1, 10, 0, 0);
INSERT INTO config_item VALUES (11002, 10, 'Essence', 'Water essence II', 'Awakening material.', 1, 30, 0, 0);
INSERT INTO config_item VALUES (11003, 10, 'Essence', 'Water essence III', 'Awakening material.', 1, 90, 0, 0);
INSERT INTO config_item VALUES (12001, 10, 'Essence', 'Fire essence I', 'Awakening material.', 1, 10, 0, 0);
INSERT INTO config_item VALUES (12002, 10, 'Essence', 'Fire essence II', 'Awakening material.', 1, 30, 0, 0);
INSERT INTO config_item VALUES (20001, 7, 'Potion', 'Double drop', 'Doubles stage drops.', 0, 0, 0, 10);
INSERT INTO config_item VALUES (20002, 7, 'Potion', 'Double exp', 'Doubles stage exp.', 0, 0, 0, 10);
INSERT INTO config_item VALUES (20003, 7, 'Potion', 'Attack up', 'Attack +10% for one fight.', 0, 0, 0, 10);
INSERT INTO config_item VALUES (20004, 7, 'Potion', 'Defence up', 'Defence +10% for one fight.', 0, 0, 0, 10);
INSERT INTO config_item VALUES (20005, 7, 'Potion', 'Life up', 'Life +10% for one fight.', 0, 0, 0, 10);
INSERT INTO config_item VALUES (20006, 7, 'Potion', 'Speed up', 'Attack speed +10% for one fight.', 0, 0, 0, 10);
INSERT INTO config_item VALUES (20007, 7, 'Potion', 'Crit up', 'Crit +10% for one fight.', 0, 0, 0, 10);
INSERT INTO config_item VALUES (20008, 7, 'Potion', 'Revive', 'Revives the team once.', 0, 0, 0, 20);

CREATE TABLE config_task (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, kind INTEGER, awardGold INTEGER, awardSilver INTEGER, friendPoint INTEGER, awardPower INTEGER, awardXp INTEGER, awardVipXp INTEGER, awardJJCPower INTEGER, awardItem TEXT, needNum INTEGER, url TEXT);
INSERT INTO config_task VALUES (1, 'Daily fight', 'Win 3 stages.', 1, 0, 1000, 0, 10, 50, 0, 0, '', 3, '');
INSERT INTO config_task VALUES (2, 'Challenge', 'Clear chapter 1.', 2, 20, 0, 0, 0, 100, 0, 0, '20001,1', 1, '');
INSERT INTO config_task VALUES (3, 'Collector', 'Own 5 companions.', 3, 50, 0, 0, 10, 50, 10, 0, '', 5, '');

CREATE TABLE config_scene (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, sceneName TEXT, music TEXT, bg TEXT, camRelative TEXT, camRotation TEXT, point0 TEXT, point1 TEXT, point2 TEXT, point3 TEXT, point4 TEXT, point5 TEXT, brightness REAL);
INSERT INTO config_scene VALUES (1, 'Home', 'Home town', 'Home', 'home_bgm', 'bg_home', '0,10,-10', '30,0,0', '0,0,0', '0,0,0', '0,0,0', '0,0,0', '0,0,0', '0,0,0', 1.0);
INSERT INTO config_scene VALUES (2, 'Forest', 'Chapter 1 field', 'Fight01', 'fight_bgm', 'bg_fight01', '0,12,-14', '35,0,0', '14.77,5.536,36.18', '1.3,6.3,36', '0,0,-5', '5,0,0', '-5,0,0', '0,0,0', 1.0);
INSERT INTO config_scene VALUES (10, 'Arena', 'Arena field', 'Fight01', 'pvp_bgm', 'bg_pvp', '0,12,-14', '35,0,0', '14.77,5.536,36.18', '1.3,6.3,36', '0,0,-5', '5,0,0', '-5,0,0', '0,0,0', 1.0);

CREATE TABLE config_loading (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, imgId INTEGER);
INSERT INTO config_loading VALUES (1, 'Tip', 'Elements beat each other in a circle: water, fire, wind.', 1);
INSERT INTO config_loading VALUES (2, 'Tip', 'Strengthen companions in the main hall.', 2);

CREATE TABLE config_rune (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, kindId INTEGER, setId INTEGER, idx INTEGER, strenLv INTEGER, star INTEGER, quality INTEGER, removePrice INTEGER, salePrice INTEGER, mainProp TEXT, prefProp TEXT, extProp1 TEXT, extProp2 TEXT, extProp3 TEXT, extProp4 TEXT);
INSERT INTO config_rune VALUES (1, 'Rune of life', 'Raises life.', 90101, 1, 1, 0, 1, 1, 100, 50, '1,100', '', '', '', '', '');

CREATE TABLE config_tech (id INTEGER PRIMARY KEY, techid INTEGER, techname TEXT, techintro TEXT, techintro2 TEXT, techlv INTEGER, techlv1text TEXT, techlv2text TEXT, techlv3text TEXT, techlv4text TEXT, techlv5text TEXT, techcost1 INTEGER, techcost1cnt INTEGER, techcost2 INTEGER, techcost2cnt INTEGER, techcost3 INTEGER, techcost3cnt INTEGER);
INSERT INTO config_tech VALUES (1, 1, 'Vigour', 'More life for the team.', '', 5, '+1%', '+2%', '+3%', '+4%', '+5%', 1002, 1000, 0, 0, 0, 0);

CREATE TABLE config_gemshop (id INTEGER PRIMARY KEY, typeName TEXT, itemId INTEGER, itemName TEXT, itemPrice INTEGER, typeId INTEGER, powerNum INTEGER, goldNum INTEGER, pointNum INTEGER);
INSERT INTO config_gemshop VALUES (1, 'Stamina', 1001, 'Stamina x60', 50, 1, 60, 0, 0);
INSERT INTO config_gemshop VALUES (2, 'Gold', 1002, 'Gold x10000', 20, 2, 0, 10000, 0);

CREATE TABLE config_giftshop (id INTEGER PRIMARY KEY, typeName TEXT, itemId INTEGER, itemName TEXT, itemDesc TEXT, itemPrice INTEGER);
INSERT INTO config_giftshop VALUES (1, 'Gift', 20001, 'Starter pack', 'Potions for a new player.', 60);

CREATE TABLE config_pvp_weekly_award (id INTEGER PRIMARY KEY, titleId INTEGER, lv INTEGER, name TEXT, star INTEGER, desc TEXT, ranking TEXT, point INTEGER, isTop INTEGER, awardPoint INTEGER, awardUnit INTEGER, awardMnyValue INTEGER, awardItem TEXT);
INSERT INTO config_pvp_weekly_award VALUES (1, 1, 1, 'Bronze', 1, 'Weekly bronze award.', '1-100', 0, 0, 100, NULL, 1000, '20001,1');

CREATE TABLE config_help (id INTEGER PRIMARY KEY, name TEXT, des TEXT);
INSERT INTO config_help VALUES (1, 'Fights', 'Tap a skill card when its power is full.');

CREATE TABLE config_gacha_help (id INTEGER PRIMARY KEY, name TEXT, des TEXT);
INSERT INTO config_gacha_help VALUES (1, 'Summon', 'Every summon gives one companion.');

CREATE TABLE config_ghost_help (id INTEGER PRIMARY KEY, des TEXT);
INSERT INTO config_ghost_help VALUES (1, 'Demons appear on the map; defeat them for points.');

CREATE TABLE config_url (id INTEGER PRIMARY KEY, type INTEGER, name TEXT, icon TEXT, url TEXT);
INSERT INTO config_url VALUES (1, 1, 'Community', 'icon_url_1', 'http://127.0.0.1/');
INSERT INTO config_url VALUES (2, 2, 'Strategy', 'icon_url_2', 'http://127.0.0.1/');

CREATE TABLE config_lv_up (id INTEGER PRIMARY KEY, powerAdd INTEGER, goldAdd INTEGER, powerFull INTEGER);
INSERT INTO config_lv_up VALUES (1, 0, 0, 60);
INSERT INTO config_lv_up VALUES (2, 10, 1000, 62);
INSERT INTO config_lv_up VALUES (3, 10, 1000, 64);

-- Essences (RDEssence): kind = Cf.EssenceEnum, toId = essence made by compounding compCnt of this one for compMny gold.
CREATE TABLE config_essence (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, kind INTEGER, lv INTEGER, compCnt INTEGER, compMny INTEGER, toId INTEGER);
INSERT INTO config_essence VALUES (11001, 'Water essence I', 'Awakening material.', 1, 1, 3, 500, 11002);
INSERT INTO config_essence VALUES (11002, 'Water essence II', 'Awakening material.', 1, 2, 3, 2000, 11003);
INSERT INTO config_essence VALUES (11003, 'Water essence III', 'Awakening material.', 1, 3, 0, 0, 0);
INSERT INTO config_essence VALUES (12001, 'Fire essence I', 'Awakening material.', 2, 1, 3, 500, 12002);
INSERT INTO config_essence VALUES (12002, 'Fire essence II', 'Awakening material.', 2, 2, 0, 0, 0);

-- Map chapters (RDMap.Block): level id lists separated by ';'.
CREATE TABLE config_block (id INTEGER PRIMARY KEY, name TEXT, levelsNor TEXT, levelsHard TEXT, levelsHell TEXT);
INSERT INTO config_block VALUES (1, 'Chapter 1', '101;102;103', '151', '181');

-- Dungeon cities (RDMap.City).
CREATE TABLE config_city (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, needLv INTEGER, levels TEXT, pkLevels TEXT, dropList TEXT);
INSERT INTO config_city VALUES (1, 'Water cave', 'Drops water essences.', 1, '201;202', '', '11001;11002');

-- Stages (RDMap.Levels): monsters = config_team ids (DB_Unit) separated by ';', dregree = RDMap.LevelsDegress.
CREATE TABLE config_levels (id INTEGER PRIMARY KEY, name TEXT, lv INTEGER, power INTEGER, consumpPVP INTEGER, fightNum INTEGER, teamMax INTEGER, doubleNum INTEGER, sceneID INTEGER, monsters TEXT, supportTeam INTEGER, item TEXT, dregree INTEGER);
INSERT INTO config_levels VALUES (101, '1-1', 1, 6, 0, -1, 5, 1, 2, '1', 0, '20001,1', 1);
INSERT INTO config_levels VALUES (102, '1-2', 2, 6, 0, -1, 5, 1, 2, '1;2', 0, '20002,1', 1);
INSERT INTO config_levels VALUES (103, '1-3', 3, 6, 0, -1, 5, 1, 2, '2', 0, '20003,1', 1);
INSERT INTO config_levels VALUES (151, '1-1 hard', 10, 12, 0, 3, 5, 1, 2, '2', 0, '20004,1', 2);
INSERT INTO config_levels VALUES (181, '1-1 hell', 20, 18, 0, 3, 5, 1, 2, '2', 0, '20005,1', 3);
INSERT INTO config_levels VALUES (201, 'Cave 1', 5, 8, 0, 5, 5, 1, 2, '1', 0, '11001,1', 1);
INSERT INTO config_levels VALUES (202, 'Cave 2', 8, 8, 0, 5, 5, 1, 2, '2', 0, '11002,1', 1);
INSERT INTO config_levels VALUES (301, 'Arena guard', 1, 0, 2, -1, 5, 1, 10, '1', 0, '', 1);

CREATE TABLE config_shilianta (id INTEGER PRIMARY KEY, name TEXT);
INSERT INTO config_shilianta VALUES (1, 'Floor 1');

-- Town buildings (RDBuild): id = Cf.BuildEnum, unlockLv = player level that opens its function.
CREATE TABLE config_build (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, unlockLv INTEGER);
INSERT INTO config_build VALUES (1, 'Main hall', 'Storehouse and compound.', 1);
INSERT INTO config_build VALUES (2, 'Transport gate', 'Leads to the world map.', 1);
INSERT INTO config_build VALUES (3, 'Summon hall', 'Summon companions.', 1);
INSERT INTO config_build VALUES (4, 'Magic shop', 'Timed stock.', 8);
INSERT INTO config_build VALUES (5, 'Crystal pool', 'Makes gems over time.', 1);
INSERT INTO config_build VALUES (6, 'Spirit tower', 'Strengthen and evolve.', 1);
INSERT INTO config_build VALUES (7, 'Tavern', 'Lottery.', 10);
INSERT INTO config_build VALUES (8, 'Gold mine', 'Makes gold over time.', 1);
INSERT INTO config_build VALUES (9, 'Shrine', 'Fuse and resolve companions.', 12);
INSERT INTO config_build VALUES (10, 'Trial tower', 'Climb the floors.', 15);
INSERT INTO config_build VALUES (11, 'Arena', 'Fight other players.', 6);

-- Building values per level (RDBuild.GetBuildValue): value = "a,b,..."
-- pool/mine: production seconds, capacity; spirit tower: strengthen price ratio in %.
CREATE TABLE config_build_lv (id INTEGER, lv INTEGER, value TEXT);
INSERT INTO config_build_lv VALUES (5, 1, '3600,100');
INSERT INTO config_build_lv VALUES (8, 1, '3600,10000');
INSERT INTO config_build_lv VALUES (6, 1, '100,0');

CREATE TABLE config_task_guide (id INTEGER PRIMARY KEY, name TEXT, desc TEXT);
INSERT INTO config_task_guide VALUES (1, 'Rune', 'Equip a rune on a companion.');
INSERT INTO config_task_guide VALUES (2, 'Summon', 'Summon a companion in the summon hall.');

-- VIP levels (RDVIP): box = VIP gift "kind,id,num;..." and its price.
CREATE TABLE config_vip (lv INTEGER PRIMARY KEY, openGold INTEGER, powerNum INTEGER, pubNum INTEGER, waterBuyNum INTEGER, yushentanUpdateNum INTEGER, yushoubaoxiangBuyNum INTEGER, zhaocaimaoNum INTEGER, activityCityNum INTEGER, blockNum INTEGER, gemAddSpeed REAL, gemMax INTEGER, goldAddSpeed REAL, goldMax INTEGER, boxContent TEXT, boxPrice INTEGER);
INSERT INTO config_vip VALUES (0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 0.0, 100, 0.0, 10000, '', 0);
INSERT INTO config_vip VALUES (1, 60, 2, 2, 2, 2, 2, 2, 2, 2, 0.05, 120, 0.05, 12000, '20001,2', 30);
INSERT INTO config_vip VALUES (2, 300, 3, 3, 3, 3, 3, 3, 3, 3, 0.1, 150, 0.1, 15000, '20002,3', 60);
INSERT INTO config_vip VALUES (3, 1000, 4, 4, 4, 4, 4, 4, 4, 4, 0.15, 200, 0.15, 20000, '20008,1', 120);

-- Arena win-streak bonus (RDPVPUser.GetById): id = streak count, rates in %.
CREATE TABLE config_pvp_buff (id INTEGER PRIMARY KEY, desc TEXT, point INTEGER, hpRate REAL, atkRate REAL, defRate REAL, spdRate REAL, critRate REAL, critHurtRate REAL, hitRate REAL, hitOffsetRate REAL);
INSERT INTO config_pvp_buff VALUES (0, 'No streak bonus', 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO config_pvp_buff VALUES (1, 'Streak 1: attack +5%', 1, 0, 5, 0, 0, 0, 0, 0, 0);
INSERT INTO config_pvp_buff VALUES (2, 'Streak 2: attack and life +5%', 2, 5, 5, 0, 0, 0, 0, 0, 0);
INSERT INTO config_pvp_buff VALUES (3, 'Streak 3: all +5%', 3, 5, 5, 5, 5, 5, 5, 5, 5);

-- Tavern prizes (RDPub / RDPubItem), in display order.
CREATE TABLE config_pub (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, atlasName TEXT, iconName TEXT, cntStr TEXT);
INSERT INTO config_pub VALUES (1, 'Gold', '1000 gold.', 'Base', 'icon_gold', '1000');
INSERT INTO config_pub VALUES (11, 'Gems', '10 gems.', 'Base', 'icon_gem', '10');
INSERT INTO config_pub VALUES (12, 'Potion', 'A double drop potion.', 'IconItem', 'icon_20001', '1');
INSERT INTO config_pub VALUES (13, 'Arena points', '10 arena points.', 'Base', 'icon_pvp', '10');
INSERT INTO config_pub VALUES (14, 'Potion', 'A double exp potion.', 'IconItem', 'icon_20002', '1');
INSERT INTO config_pub VALUES (15, 'Rune', 'A rune.', 'IconItem', 'icon_rune', '1');
INSERT INTO config_pub VALUES (16, 'Companion', 'A companion.', 'Base', 'icon_unit', '1');

-- Growth costs (RDPetMoney.GetPetMoney(id)[star - 1]).
CREATE TABLE config_pet_money (id INTEGER PRIMARY KEY, money TEXT);
INSERT INTO config_pet_money VALUES (1, '1000,2000,4000,8000,16000,32000,64000');

CREATE TABLE config_gf_help (id INTEGER PRIMARY KEY, name TEXT, desc TEXT);
INSERT INTO config_gf_help VALUES (1, 'Guild war', 'Guilds fight for towers once a week.');
INSERT INTO config_gf_help VALUES (2, 'Defense', 'Members set a defense team on a tower.');

CREATE TABLE config_use_rule (id INTEGER PRIMARY KEY, name TEXT, des TEXT);
INSERT INTO config_use_rule VALUES (1, 'Terms', 'Play fair.');
INSERT INTO config_use_rule VALUES (2, 'Privacy', 'The game keeps only the data it needs.');

-- tasks: a link task (community page), done once visited
INSERT INTO config_task VALUES (4, 'Community', 'Visit the community page.', 3, 10, 0, 0, 0, 0, 0, 0, '', 0, 'LOBI');

-- home: level-up popup rewards (RDLvUp) up to level 30, the levels whose close asks for a review (v2)
WITH RECURSIVE n(i) AS (SELECT 4 UNION ALL SELECT i + 1 FROM n WHERE i < 30) INSERT OR IGNORE INTO config_lv_up SELECT i, 10, 1000, 58 + 2 * i FROM n;


-- units: two more runes for a new player's rune bag (slots 2 and 3)
INSERT INTO config_rune VALUES (2, 'Rune of might', 'Raises attack.', 90102, 1, 2, 0, 1, 1, 100, 50, '2,20', '', '', '', '', '');
INSERT INTO config_rune VALUES (3, 'Rune of guard', 'Raises defence.', 90103, 1, 3, 0, 1, 1, 100, 50, '3,20', '', '', '', '', '');

-- summon: the rules of the fever, step-up and treasure gachas (UWinAwardRule rows 2-4; row 1 is the ranked gacha's)
INSERT INTO config_gacha_help VALUES (2, 'Fever summon', 'Every summon gives one companion and 2 points; points reach the listed awards.');
INSERT INTO config_gacha_help VALUES (3, 'Step-up summon', 'Each step summons its number of companions at its price and adds its extra award.');
INSERT INTO config_gacha_help VALUES (4, 'Treasure summon', 'Every summon gives one companion and one prize while the prize stock lasts.');
-- units: the exchange shop's stones (got by dismissing units) and its refresh ticket
INSERT INTO config_item VALUES (40005, 13, 'Stone', 'Spirit stone', 'Exchanged for awakening items.', 0, 0, 0, 0);
INSERT INTO config_item VALUES (40011, 13, 'Ticket', 'Refresh ticket', 'Refreshes the exchange shop.', 0, 0, 0, 0);

-- fights: trial tower floor 1, ten stages (ids 8FFFLL: floor FFF, level LL; UWinShiLianTa), each with monster team 1 and a potion (item "id,count,kind")
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10) INSERT INTO config_levels SELECT 800100 + i, '1-' || i || ' trial', 2 + i, 5, 0, -1, 5, 1, 2, '1', 0, '20006,1,8', 1 FROM n;

-- demon: the demon of the exploration event (UWorldMap's demon icon, gmap ghosttaskid), monster team 2
INSERT INTO config_levels VALUES (401, 'Demon', 5, 5, 0, -1, 5, 1, 2, '2', 0, '', 1);
