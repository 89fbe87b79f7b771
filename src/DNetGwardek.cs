/*
 * Network payload carrying the attack list as RDGwardek.gs rows, each pairing an attacking and a
 * defending guild.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class DNetGwardek : DNet
    {
        public List<RDGwardek.gs> gs; //进攻列表
    }
}
