/*
 * Stand-in for the MetroFramework library's style manager: it recolours its owner and every
 * control under it. The theme gives the light or dark back and fore colours, the style the accent
 * colour of the tiles.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Controls;

namespace MetroFramework.Components
{
    public class MetroStyleManager : Component, ISupportInitialize
    {
        Control owner;
        MetroThemeStyle theme;
        MetroColorStyle style;

        public MetroStyleManager(IContainer container)
        {
            container.Add(this);
        }

        public Control Owner
        {
            get { return owner; }
            set { owner = value; Apply(owner); }
        }

        public MetroThemeStyle Theme
        {
            get { return theme; }
            set { theme = value; Apply(owner); }
        }

        public MetroColorStyle Style
        {
            get { return style; }
            set { style = value; Apply(owner); }
        }

        public void BeginInit() { }

        public void EndInit() { }

        private void Apply(Control control)
        {
            if (control == null)
                return;
            bool dark = theme == MetroThemeStyle.Dark;
            if (control is MetroTile)
            {
                control.BackColor = Color.FromName(style.ToString());
                control.ForeColor = Color.White;
            }
            else
            {
                control.BackColor = dark ? Color.FromArgb(17, 17, 17) : Color.White;
                control.ForeColor = dark ? Color.FromArgb(204, 204, 204) : Color.Black;
            }
            foreach (Control child in control.Controls)
                Apply(child);
        }
    }
}
