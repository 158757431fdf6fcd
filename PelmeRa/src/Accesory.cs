/*
 * Holds a name, two flags and an integer list as a struct, exposing the name through a getter-only
 * property.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PelmeRa
{
    public struct Accesory
    {
        public string name;

        public bool ascii;
        public bool fixed_name;
        public List<int> list;
        /// <summary>
        /// Returns the name field unchanged; copies of the struct share one list reference.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.name;
            }
        }
    }
}
