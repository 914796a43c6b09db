/*
 * Holds a flat set of flags, text values and one number as plain get/set properties, with no logic
 * or checks between them.
 */
using System;

using System.Resources;
using System.Runtime.Remoting.Messaging;


namespace Arranque
{
    /// <summary>
    /// Until set, each Boolean property is false, each string is null and expira is 0.
    /// </summary>
    public class LlaveVisual
    {
        public Boolean provisionalExpirada { get; set; }
        public Boolean desenganchada { get; set; }
        public Boolean red { get; set; }
        public Boolean software { get; set; }
        public Boolean externa { get; set; }
        public string id { get; set; }
        public string host { get; set; }
        public string type { get; set; }
        public string modules { get; set; }
        public Boolean provisional { get; set; }
        public Boolean disabled { get; set; }
        public string feature { get; set; }
        public string module1 { get; set; }
        /// <summary>
        /// Each moduleN string with a matching _caducado property is paired with it only by name;
        /// the class keeps no rule tying the two, so setting one leaves the other unchanged.
        /// </summary>
        public string module1_caducado { get; set; }
        public string module2 { get; set; }
        public string module2_caducado { get; set; }
        public string module2_1 { get; set; }
        public string module2_1_caducado { get; set; }
        public string module2_2 { get; set; }
        public string module2_2_caducado { get; set; }
        public string module2_3 { get; set; }
        public string module2_3_caducado { get; set; }
        public string module2_4 { get; set; }
        public string module2_4_caducado { get; set; }
        public string module2_5 { get; set; }
        public string module2_5_caducado { get; set; }
        public string module3 { get; set; }
        public string module3_caducado { get; set; }
        public string module4 { get; set; }
        public string module4_caducado { get; set; }
        /// <summary>
        /// module5 through module8, dwg_dgn and ampliar_ejes have no _caducado partner.
        /// </summary>
        public string module5 { get; set; }
        public string module6 { get; set; }
        public string module7 { get; set; }
        public string module8 { get; set; }
        public string dwg_dgn { get; set; }
        public string ampliar_ejes { get; set; }
        /// <summary>
        /// expira is the only numeric property, and nothing here limits its range, so negative or
        /// fractional values are kept as given.
        /// </summary>
        public double expira { get; set; }
    }

}
