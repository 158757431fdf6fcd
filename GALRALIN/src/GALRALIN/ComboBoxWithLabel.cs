using System.Windows.Forms;
using AdvancedConfigurator;

namespace GALRALIN
{
    /// <summary>
    /// Encapsulates a ComboBox and a corresponding Label
    /// </summary>
    class ComboBoxWithLabel
    {
        /// <summary>
        /// Corresponding Label
        /// </summary>
        public readonly Label label;

        /// <summary>
        /// ComboBox
        /// </summary>
        public readonly ComboBox comboBox;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_label">Label</param>
        /// <param name="_comboBox">ComboBox</param>
        public ComboBoxWithLabel(Label _label, ComboBox _comboBox)
        {
            label = _label;
            comboBox = _comboBox;
        }
    }
}
