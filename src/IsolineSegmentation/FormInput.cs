using System;
using System.Windows.Forms;

namespace IsolineSegmentation
{
    /// <summary>
    /// Edits the given object in place in a property grid. OK and Cancel close the dialog with
    /// DialogResult.OK and DialogResult.Cancel.
    /// </summary>
    public partial class FormInput : Form
    {
        public FormInput(object options)
        {
            InitializeComponent();
            propertyGrid1.SelectedObject = options;
        }
    }
}
