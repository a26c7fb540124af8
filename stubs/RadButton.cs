// Stand-in for Telerik's RadButton (Telerik UI for WinForms), a commercial control that no
// registry serves: a plain Windows Forms Button with the members that the designer sets.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadButton : Button, ISupportInitialize
    {
        /// <summary>A plain Button already wraps its text; kept for the designer.</summary>
        public bool TextWrap { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
