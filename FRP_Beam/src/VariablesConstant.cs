/*
 * Provides design standard names: the nested DesignStandard type builds a list of three names from
 * the NameStandard fields, and a static instance exposes it.
 */
using System.Collections.Generic;

namespace FRP_Beam
{
    public class VariablesConstant
    {
        public VariablesConstant()
        {

        }

        public class DesignStandard
        {
            List<string> _list = new List<string>();
            public DesignStandard()
            {
                // Fixed order gives indexes 0 TR55, 1 ACI440, 2 FIB.
                list.Add(NameStandard.TR55);
                list.Add(NameStandard.ACI440);
                list.Add(NameStandard.FIB);
            }

            public List<string> list
            {
                get { return _list; }
                private set { _list = value; }
            }

            /// <summary>
            /// Shared instance; its list is mutable, so any caller's Add or Remove is seen by all
            /// readers.
            /// </summary>
            public static DesignStandard Standard = new DesignStandard();

            public class NameStandard
            {
                public NameStandard()
                {
                }
                /// <summary>
                /// These static fields are writable, but changing one after Standard is built does
                /// not update its list.
                /// </summary>
                public static string TR55 = "TR55";
                public static string ACI440 = "ACI440";
                public static string FIB = "FIB";
            }
        }

    }
}
