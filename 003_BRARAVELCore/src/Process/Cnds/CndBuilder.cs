/*
 * Exposes builder-style members for Cnd values, but as written none of them does any work: each
 * method returns null without calling the delegate it is given, Parent is always null, and
 * StepCnds is never assigned.
 */
using System;
using System.Collections.Generic;
using BRARAVEL.Api.Process.Cnds;

namespace BRARAVEL.Core.Process.Cnds
{
    public class CndBuilder
    {
        public CndBuilder Parent => null;

        public List<Cnd> StepCnds { get; }

        /// <summary>
        /// The parent argument is not stored, so Parent stays null whatever is passed.
        /// </summary>
        public CndBuilder(CndBuilder parent = null)
        {
        }

        /// <summary>
        /// The build callback and rootName are ignored, so nothing reaches the result.
        /// </summary>
        public static Cnd Build(Action<CndBuilder> build, string rootName = "Root")
        {


            return null;
        }

        public CndBuilder And(string name, Action<CndBuilder> build)
        {


            return null;
        }

        public CndBuilder Or(string name, Action<CndBuilder> build)
        {


            return null;
        }

        public CndBuilder Not(string name, Action<CndBuilder> build)
        {


            return null;
        }

        public CndBuilder Leaf(string name, Func<object, bool> func)
        {


            return null;
        }

        public CndBuilder Leaf(string name, Func<bool> func)
        {


            return null;
        }

        public Cnd BuildRoot(string name = "Root")
        {


            return null;
        }
    }
}
