namespace com.rg.VeldeTor {
public class DNetTower : DNet {
    /// <summary>
    /// 无尽之塔中,英雄triker_hero生命上限,无尽之塔怪物血量加成=fmax( monster_attr.bloodcoe ,((1.0f-规则[50000]-character.hp /triker_hero.hp))
    /// </summary>
    public int h;
    /// <summary>
    /// 对应DB FINISH table中的ru字段.
    /// 无尽之塔中,玩家的攻击力加成,无尽之塔中怪物攻击力加成 =min(1.0f+规则[50001] ,1.0f+ (character.atk-triker_hero.atk )/triker_hero.atk * 规则[50002])
    /// 无尽之塔中,玩家的防御力加成=min(1.0f+规则[50003] ,1+ (character.def  -1)/规则[50004])
    /// 无尽之塔中,玩家的闪避率加成=min(1.0f+规则[50005] ,1+ (character.mis  -1)*规则[50006])
    /// 无尽之塔中,玩家的暴击率加成=min(1.0f+规则[50005] ,1+ (character.cri  -1)*规则[50006])
    /// </summary>
    public int c;
    /// <summary>
    /// 对应DB FINISH表的lv字段.
    /// </summary>
    public int p;
    /// <summary>
    /// 对应DB FINISH表的BTIME.
    /// </summary>
    public int t;

    public DNetTower () {
    }
}
}
