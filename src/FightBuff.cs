using UnityEngine;

namespace com.rg.VeldeTor
{
    public class FightBuff
    {
        /// <summary>
        /// 获取下一级buff
        /// </summary>
        /// <returns>The next.</returns>
        /// <param name="count">Count.</param>
        public static string BuffNext(int count)
        {
            string str = string.Empty;
            str = RDPVPUser.GetById(count).desc;
            return str;
        }
        /// <summary>
        /// 获取当前buff
        /// </summary>
        /// <returns>The style.</returns>
        /// <param name="count">Count.</param>
        public static string BuffStyle(int count)
        {

            string str = RDPVPUser.GetById(count).desc;
            return str;
        }
    }
}
