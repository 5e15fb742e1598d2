/*
 * Static helpers that evaluate DioCnd and AxisCnd conditions one at a time, or as a list combined
 * by AND or OR.
 */
using System.Collections.Generic;

namespace BRARAVEL.Api.Motion.Model
{
    public class Cnds
    {
        public static bool Match(DioCnd dioCnd) => dioCnd.Match();

        public static bool Match(AxisCnd axisCnd) => axisCnd.Match();

        /// <summary>
        /// Each Match runs before the AND, so every condition is evaluated even after a false one.
        /// An empty list gives true.
        /// </summary>
        public static bool MatchAnd(List<DioCnd> dioCnds) {
            var rst = true;
            foreach (var cnd in dioCnds)
            {
               var sss= cnd.Match();
                rst = rst && sss; 
            }
            return rst;
        }

        /// <summary>
        /// Every condition is evaluated here too, and an empty list gives false.
        /// </summary>
        public static bool MatchOr(List<DioCnd> dioCnds)
        {
            var rst = false;
            foreach (var cnd in dioCnds)
            {
                var sss = cnd.Match();
                rst = rst || sss;
            }
            return rst;
        }

        /// <summary>
        /// The non-short-circuit &amp; also calls Match on every axis condition. An empty list
        /// gives true.
        /// </summary>
        public static bool MatchAnd(List<AxisCnd> axisCnds)
        {
            var rst = true;
            foreach (var cnd in axisCnds)
            {
                rst = rst & cnd.Match();
            }
            return rst;
        }
        /// <summary>
        /// The | operator likewise evaluates all conditions. An empty list gives false.
        /// </summary>
        public static bool MatchOr(List<AxisCnd> axisCnds)
        {
            var rst = false;
            foreach (var cnd in axisCnds)
            {
                rst = rst | cnd.Match();
            }
            return rst;
        }


    }
}
