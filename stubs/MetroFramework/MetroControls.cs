/*
 * Stand-in for the MetroFramework library's form and controls. Each derives from its WinForms
 * counterpart, which does the real work; the Metro-only options are plain properties.
 */
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Components;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
        MetroStyleManager styleManager;

        /// <summary>
        /// Makes this form the manager's owner, which recolours it.
        /// </summary>
        public MetroStyleManager StyleManager
        {
            get { return styleManager; }
            set { styleManager = value; value.Owner = this; }
        }
    }
}

namespace MetroFramework.Controls
{
    public class MetroUserControl : UserControl { }

    public class MetroTabControl : TabControl
    {
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbar { get; set; }
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbar { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
    }

    public class MetroPanel : Panel
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroTile : Button
    {
        public Control ActiveControl { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroButton : Button
    {
        public bool UseSelectable { get; set; }
        /// <summary>
        /// In this stub UseStyleColors is only stored and changes nothing, unlike MetroFramework,
        /// where it paints the control in the accent colour of its style.
        /// </summary>
        public bool UseStyleColors { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
    }

    public class MetroLabel : Label
    {
        public bool UseStyleColors { get; set; }
        public MetroLabelSize FontSize { get; set; }
    }

    public class MetroCheckBox : CheckBox
    {
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroComboBox : ComboBox
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroTextBox : TextBox
    {
        MetroButton customButton = new MetroButton();

        public MetroButton CustomButton
        {
            get { return customButton; }
        }

        /// <summary>
        /// This stub only stores the prompt text and never draws it, unlike MetroFramework, which
        /// shows it in the box while the box is empty.
        /// </summary>
        public string PromptText { get; set; }
        public string WaterMark { get; set; }
        public Color WaterMarkColor { get; set; }
        public Font WaterMarkFont { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }
}
