/*
 * Defines the fixed set of process classifications, each with a display name and a color. Every
 * instance adds itself to a shared list as it is constructed, and that list is what All enumerates
 * and Parse searches.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ProcessManager2.Common
{
    public class ProcessClassification
    {
        /// <summary>
        /// Must stay declared above the static instances: static fields initialize in textual
        /// order, so the list has to exist before their constructors add to it.
        /// </summary>
        private static List<ProcessClassification> _all = new List<ProcessClassification>();

        public static IEnumerable<ProcessClassification> All
        {
            get { return _all; }
        }
        
        /// <summary>
        /// Exact, case-sensitive name match; Parse("Don't allow") gives DontAllow, and an unknown
        /// name gives null.
        /// </summary>
        public static ProcessClassification Parse(string value)
        {
            foreach (ProcessClassification next in _all)
            {
                if (next._name == value)
                    return next;
            }

            return null;
        }

        public static readonly ProcessClassification Unclassified = new ProcessClassification("Unclassified", SystemColors.ControlText);
        public static readonly ProcessClassification OK = new ProcessClassification("OK", Color.Green);
        public static readonly ProcessClassification Bad = new ProcessClassification("Bad", Color.Red);
        public static readonly ProcessClassification DontAllow = new ProcessClassification("Don't allow", Color.DarkMagenta);

        private readonly string _name;
        public readonly Color Color;

        protected ProcessClassification(string name, Color color)
        {
            Ensure.NotMissing("name", name);

            _name = name;
            _all.Add(this);
            Color = color;
        }

        public string Name
        {
            get { return _name; }
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
