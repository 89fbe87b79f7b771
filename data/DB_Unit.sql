-- DB_Unit.bytes (DbAccessUnit): companions and monsters, their models, animations, sounds and texts.
-- Column order matters where a loader reads SELECT * by position.

-- Companion/monster base data (RDUnit, read by column name). kindId / 100000 = element group.
-- kindFunc = Cf.AtkOrDef, kindPet = Cf.PetKindEnum, element = Cf.ElementEnum.
-- skills = config_skill ids (DB_Skill) ';' (common, leader and active skills are told apart by their kind).
-- wakekindId = kindId after awakening, wakeFromId = kindId before it, wakeNeed = "essenceId,num;...".
CREATE TABLE config_base (kindId INTEGER PRIMARY KEY, name TEXT, desc TEXT, birthDay TEXT, star INTEGER, lvMax INTEGER, sell INTEGER, element INTEGER, kindFunc INTEGER, kindPet INTEGER, boss INTEGER, modelId INTEGER, modelTexId TEXT, modelScale REAL, castRange REAL, moveSpeed REAL, hp REAL, hpGrow REAL, atk REAL, atkGrow REAL, def REAL, defGrow REAL, atkSpeed REAL, crit REAL, critHert REAL, dodge REAL, hit REAL, resistance REAL, eatBlood REAL, wakeFromId INTEGER, wakekindId INTEGER, wakeNeed TEXT, skills TEXT);
INSERT INTO config_base VALUES (100001, 'Aqua', 'A water swordsman.', '0101', 4, 40, 500, 1, 1, 1, 0, 1001, '001', 1.0, 1, 3.5, 1200, 40, 150, 6, 80, 3, 1200, 5, 150, 5, 95, 5, 0, 0, 100101, '11001,3', '1;2;3');
INSERT INTO config_base VALUES (100101, 'Aqua awakened', 'Aqua after awakening.', '0101', 5, 60, 1000, 1, 1, 1, 0, 1001, '001', 1.1, 1, 3.5, 1800, 60, 220, 9, 120, 5, 1100, 8, 160, 6, 96, 6, 0, 100001, 0, '', '1;2;3');
INSERT INTO config_base VALUES (200001, 'Blaze', 'A fire archer.', '0202', 4, 40, 500, 2, 1, 1, 0, 1001, '001', 1.0, 5, 3.0, 1000, 35, 180, 7, 60, 2, 1300, 8, 160, 4, 95, 4, 0, 0, 0, '', '1;2');
INSERT INTO config_base VALUES (300001, 'Gale', 'A wind guard.', '0303', 3, 30, 300, 3, 4, 1, 0, 1001, '001', 1.0, 1, 3.0, 1500, 50, 100, 4, 120, 5, 1400, 3, 150, 6, 95, 6, 0, 0, 0, '', '1');
INSERT INTO config_base VALUES (400001, 'Lumen', 'A light healer.', '0404', 3, 30, 300, 4, 5, 2, 0, 1001, '001', 1.0, 4, 3.0, 1100, 38, 90, 3, 70, 3, 1300, 3, 150, 4, 95, 8, 0, 0, 0, '', '1');
INSERT INTO config_base VALUES (500001, 'Umbra', 'A dark mage.', '0505', 4, 40, 500, 5, 2, 1, 0, 1001, '001', 1.0, 5, 3.0, 900, 30, 200, 8, 50, 2, 1500, 10, 170, 4, 95, 4, 0, 0, 0, '', '1;2');
INSERT INTO config_base VALUES (100049, 'Water warden', 'Guards its master.', '', 3, 30, 0, 1, 4, 1, 0, 1001, '001', 1.0, 1, 3.0, 2000, 60, 100, 4, 150, 6, 1400, 3, 150, 3, 95, 5, 0, 0, 0, '', '1');
INSERT INTO config_base VALUES (200049, 'Fire warden', 'Guards its master.', '', 3, 30, 0, 2, 4, 1, 0, 1001, '001', 1.0, 1, 3.0, 2000, 60, 100, 4, 150, 6, 1400, 3, 150, 3, 95, 5, 0, 0, 0, '', '1');
INSERT INTO config_base VALUES (500049, 'Dark warden', 'Guards its master.', '', 3, 30, 0, 5, 4, 1, 0, 1001, '001', 1.0, 1, 3.0, 2000, 60, 100, 4, 150, 6, 1400, 3, 150, 3, 95, 5, 0, 0, 0, '', '1');
INSERT INTO config_base VALUES (900001, 'Slime', 'A chapter 1 monster.', '', 1, 99, 0, 3, 1, 1, 0, 1001, '001', 0.8, 1, 2.5, 600, 30, 60, 4, 30, 2, 1600, 2, 150, 2, 90, 2, 0, 0, 0, '', '1');
INSERT INTO config_base VALUES (900002, 'Slime king', 'The chapter 1 boss.', '', 2, 99, 0, 2, 1, 1, 1, 1001, '001', 1.5, 1, 2.5, 3000, 100, 120, 6, 80, 3, 1800, 5, 150, 2, 90, 5, 0, 0, 0, '', '1;2');

-- Monster teams (RDUnit.GetTeamUnitByTeamId): monsters = "kindId,lv,x,y;..."
CREATE TABLE config_team (id INTEGER PRIMARY KEY, monsters TEXT);
INSERT INTO config_team VALUES (1, '900001,1,0,0;900001,1,1,0;900001,2,0,1');
INSERT INTO config_team VALUES (2, '900001,3,0,0;900002,3,1,0');

CREATE TABLE config_base_desc (kindId INTEGER PRIMARY KEY, name TEXT, desc TEXT, eName TEXT, jName TEXT, birth TEXT, constellation TEXT, blood TEXT, eye TEXT, hair TEXT, height TEXT, idol TEXT, fear TEXT, introduction TEXT, resume1 TEXT, resume2 TEXT, resume3 TEXT, evaluate1 TEXT, evaluate2 TEXT, evaluate3 TEXT, evaluate4 TEXT, evaluate5 TEXT);
INSERT INTO config_base_desc VALUES (100001, 'Aqua', 'A water swordsman.', 'Aqua', 'Aqua', 'Jan 1', 'Capricorn', 'A', 'blue', 'blue', '170', 'the sea', 'fire', 'Calm and loyal.', '', '', '', '', '', '', '', '');

CREATE TABLE config_unit_exp (lv INTEGER PRIMARY KEY, star1 INTEGER, star2 INTEGER, star3 INTEGER, star4 INTEGER, star5 INTEGER, star6 INTEGER, star7 INTEGER);
INSERT INTO config_unit_exp VALUES (1, 10, 15, 20, 30, 40, 50, 60);
INSERT INTO config_unit_exp VALUES (2, 20, 30, 40, 60, 80, 100, 120);
INSERT INTO config_unit_exp VALUES (3, 30, 45, 60, 90, 120, 150, 180);

CREATE TABLE config_eat_exp (star INTEGER PRIMARY KEY, baseExp INTEGER, addExp INTEGER, lvMax INTEGER);
INSERT INTO config_eat_exp VALUES (1, 100, 10, 20);
INSERT INTO config_eat_exp VALUES (2, 200, 20, 25);
INSERT INTO config_eat_exp VALUES (3, 400, 40, 30);
INSERT INTO config_eat_exp VALUES (4, 800, 80, 40);
INSERT INTO config_eat_exp VALUES (5, 1600, 160, 60);
INSERT INTO config_eat_exp VALUES (6, 3200, 320, 80);
INSERT INTO config_eat_exp VALUES (7, 6400, 640, 99);

CREATE TABLE config_unit_evolve (star INTEGER PRIMARY KEY, eatAddPoint INTEGER, needPoint INTEGER, needItemNum INTEGER);
INSERT INTO config_unit_evolve VALUES (1, 1, 2, 1);
INSERT INTO config_unit_evolve VALUES (2, 1, 3, 2);
INSERT INTO config_unit_evolve VALUES (3, 1, 4, 3);
INSERT INTO config_unit_evolve VALUES (4, 1, 5, 4);
INSERT INTO config_unit_evolve VALUES (5, 1, 6, 5);
INSERT INTO config_unit_evolve VALUES (6, 1, 7, 6);
INSERT INTO config_unit_evolve VALUES (7, 0, 0, 0);

-- Models (RDUnitModel): the *ID columns are config_anim ids separated by ';'.
CREATE TABLE config_model (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, boneID TEXT, actionGroupID TEXT, idleID TEXT, attackIdleID TEXT, walkID TEXT, runID TEXT, winID TEXT, attackID TEXT, deathID TEXT, houtuiID TEXT, beenAttackedID TEXT, dizzID TEXT, showTimeID TEXT, showTimeEffectID INTEGER);
INSERT INTO config_model VALUES (1001, 'm1001', 'Swordsman model', '1', '1', '1', '2', '3', '4', '5', '6', '7', '', '8', '9', '5', 0);

CREATE TABLE config_anim (id INTEGER PRIMARY KEY, name TEXT, length REAL, rate REAL);
INSERT INTO config_anim VALUES (1, 'idle', 1.0, 1.0);
INSERT INTO config_anim VALUES (2, 'attack_idle', 1.0, 1.0);
INSERT INTO config_anim VALUES (3, 'walk', 1.0, 1.0);
INSERT INTO config_anim VALUES (4, 'run', 0.8, 1.0);
INSERT INTO config_anim VALUES (5, 'win', 1.5, 1.0);
INSERT INTO config_anim VALUES (6, 'attack', 0.8, 1.0);
INSERT INTO config_anim VALUES (7, 'death', 1.2, 1.0);
INSERT INTO config_anim VALUES (8, 'hit', 0.4, 1.0);
INSERT INTO config_anim VALUES (9, 'dizz', 1.0, 1.0);

CREATE TABLE config_sound (id INTEGER PRIMARY KEY, path TEXT);
INSERT INTO config_sound VALUES (1, 'externalSound/Effect/hit_1');

CREATE TABLE config_fight_say (id INTEGER PRIMARY KEY, name TEXT, skillSay1 TEXT, skillSay2 TEXT, skillSay3 TEXT, deathSay1 TEXT, deathSay2 TEXT, deathSay3 TEXT);
INSERT INTO config_fight_say VALUES (100001, 'Aqua', 'Wave!', 'Tide!', 'Flood!', 'Sorry...', 'Too strong...', 'I fall...');

-- units: exp to the next level for levels 4 to 99, growing as levels 1 to 3 do
WITH RECURSIVE n(i) AS (SELECT 4 UNION ALL SELECT i + 1 FROM n WHERE i < 99) INSERT OR IGNORE INTO config_unit_exp SELECT i, 10 * i, 15 * i, 20 * i, 30 * i, 40 * i, 50 * i, 60 * i FROM n;

-- units: a one-star companion already at its top level, a new player gets two of (one evolves with the other)
INSERT INTO config_base VALUES (300002, 'Wisp', 'A small wind spirit.', '0303', 1, 1, 0, 3, 1, 1, 0, 1001, '001', 0.8, 1, 3.0, 500, 20, 50, 2, 40, 2, 1500, 2, 150, 2, 90, 2, 0, 0, 0, '', '1');
