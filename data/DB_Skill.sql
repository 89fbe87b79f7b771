-- DB_Skill.bytes (DbAccessSkill): skills, their events and buffs.
-- config_skill and config_event are read by column position (SELECT *), config_buff by column name.
-- A skill is usable only when at least one of event1..event4 names a config_event row.
-- kind = RDSkill.Kind (0 common attack, 1 active, 2 passive, 3 leader); effect* = particle ids (0 = none).

CREATE TABLE config_skill (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, desc2 TEXT, desc3 TEXT, descKey TEXT, unitName TEXT, element INTEGER, kind INTEGER, kindEffect INTEGER, openCondition INTEGER, event1 INTEGER, event2 INTEGER, event3 INTEGER, event4 INTEGER, effectCaster INTEGER, effectBarrage TEXT, effectBarrageMoveSpd REAL, effectTaker INTEGER, effectEnv INTEGER, soundCaster INTEGER, soundTaker INTEGER, consumption INTEGER, anim TEXT, atkCount INTEGER, beamCount INTEGER);
INSERT INTO config_skill VALUES (1, 'Attack', 'A plain hit.', '', '', '1', '', 0, 0, 2, 0, 1, 0, 0, 0, 0, '', 0, 0, 0, 0, 1, 0, '6', 1, 1);
INSERT INTO config_skill VALUES (2, 'Strike', 'A strong hit on one enemy.', '', '', '1', '', 0, 1, 2, 0, 2, 0, 0, 0, 0, '', 0, 0, 0, 0, 1, 3, '6', 1, 1);
INSERT INTO config_skill VALUES (3, 'Lead', 'Leader: the team hits harder.', '', '', '3', '', 0, 3, 3, 1, 3, 0, 0, 0, 0, '', 0, 0, 0, 0, 0, 0, '', 1, 1);

CREATE TABLE config_event (id INTEGER PRIMARY KEY, element INTEGER, unitname TEXT, name TEXT, desc TEXT, desc2 TEXT, conditionValid INTEGER, conditionDispose INTEGER, targetIsSameCamp INTEGER, targetSelectCondition INTEGER, targetCnt INTEGER, property INTEGER, isRate INTEGER, rateBaseKind INTEGER, rateIsMe INTEGER, addValue INTEGER, isMainEvent INTEGER, exePriority INTEGER, timeUpdate TEXT, rollBack INTEGER, kindBuff INTEGER, factorEnterProbability TEXT, factorEnterValue TEXT, factorLeaveValue TEXT, factorProperty TEXT, factorTime TEXT, linkParentSkillEventID INTEGER, updateType INTEGER);
INSERT INTO config_event VALUES (1, 0, '', 'hit', 'Damage 100% of attack.', '', 0, 0, 0, 0, 1, 1, 1, 0, 1, 0, 1, 1, '', 0, 0, '100', '100', '', '', '0', 0, 0);
INSERT INTO config_event VALUES (2, 0, '', 'strike', 'Damage 200% of attack.', '', 0, 0, 0, 0, 1, 1, 1, 0, 1, 0, 1, 1, '', 0, 0, '100', '200', '', '', '0', 0, 0);
INSERT INTO config_event VALUES (3, 0, '', 'lead', 'Team attack +10%.', '', 0, 0, 1, 0, 5, 4, 1, 0, 1, 1, 1, 1, '', 0, 1, '100', '10', '', '', '0', 0, 0);

CREATE TABLE config_buff (id INTEGER PRIMARY KEY, name TEXT, desc TEXT, iconName TEXT, buffTime REAL, buffType INTEGER, effectName TEXT, ingImmuneDebuff INTEGER, ingHpChange REAL, ingHpChangeByAttackerMaxHpRate REAL, ingHpChangeByTargetMaxHpRate REAL, ingSilence INTEGER, ingAtkChange REAL, ingAtkChangeRate REAL, ingDefenseChange REAL, ingDefenseChangeRate REAL, ingAtkSpeedChangeRate REAL, ingMoveSpeedChangeRate REAL, ingDodgeChangeRate REAL, ingHitChangeRate REAL, ingCureChangeRate REAL, ingCritChangeRate REAL, ingCritDamageChangeRate REAL, ingHypnosis INTEGER, ingVertigo INTEGER, ingPetrifaction INTEGER, ingFear INTEGER, ingReflectRate REAL, ingDamageRate REAL, ingFreeze INTEGER, ingCounterattackByHit REAL, ingCounterattackByCrit REAL, ingImmuneDamage INTEGER, ingAddMaxHpRate REAL);
INSERT INTO config_buff VALUES (1, 'Power up', 'Attack +10%.', 'buff_atk', 5, 1, '', 0, 0, 0, 0, 0, 0, 10, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);


-- Effects (RDParticle): path is a Resources path ("internal" + path), blind = Cf.BlindingPosition where it sits on the unit.
-- The ids the fight reads (MUnit's state effects, ULoading's preload); a skill's effect* columns may name them too.
CREATE TABLE config_particle (id INTEGER PRIMARY KEY, path TEXT, blind INTEGER);
INSERT INTO config_particle VALUES (100003, 'Effect/Rg/Prefab/buff/death', 21), (100012, 'Effect/Rg/Prefab/buff/burning', 12),
	(100040, 'Effect/Rg/Prefab/buff/cure_up', 21), (100041, 'Effect/Rg/Prefab/buff/cure_down', 21), (100042, 'Effect/Rg/Prefab/buff/sunder', 12),
	(100043, 'Effect/Rg/Prefab/buff/blinding', 3), (100044, 'Effect/Rg/Prefab/buff/def_down', 21), (100045, 'Effect/Rg/Prefab/buff/crit_damage_up', 21),
	(100046, 'Effect/Rg/Prefab/buff/crit_damage_down', 21), (100047, 'Effect/Rg/Prefab/buff/crit_up', 21), (100048, 'Effect/Rg/Prefab/buff/crit_down', 21),
	(100049, 'Effect/Rg/Prefab/buff/attack_speed_up', 21), (100050, 'Effect/Rg/Prefab/buff/attack_speed_down', 21),
	(100052, 'Effect/Rg/Prefab/buff/resistance_down', 21), (100054, 'Effect/Rg/Prefab/buff/attack_down', 21), (100056, 'Effect/Rg/Prefab/buff/dodge_down', 21),
	(100058, 'Effect/Rg/Prefab/buff/hit_down', 21), (100060, 'Effect/Rg/Prefab/buff/poison', 12), (100061, 'Effect/Rg/Prefab/buff/extra_attack', 12),
	(100062, 'Effect/Rg/Prefab/buff/extra_target', 12), (100063, 'Effect/Rg/Prefab/buff/vampire', 12), (100067, 'Effect/Rg/Prefab/buff/thorns', 12),
	(100068, 'Effect/Rg/Prefab/buff/disperse', 12), (100107, 'Effect/Rg/Prefab/buff/dizziness', 3);
