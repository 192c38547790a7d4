// Stand-in for the DevComponents DotNetBar editors and tree (DevComponents.Editors,
// DevComponents.AdvTree): the types FormMain.12.cs imports and aliases (ListItem = ComboItem,
// ListControl = ComboBoxEx), as plain WinForms controls.
using System.Windows.Forms;

namespace DevComponents.Editors
{
    /// <summary>An item of a ComboBoxEx.</summary>
    public class ComboItem
    {
    }

    /// <summary>A combo box holding ComboItems.</summary>
    public class ComboBoxEx : ComboBox
    {
    }
}

namespace DevComponents.AdvTree
{
    /// <summary>The DotNetBar tree: a WinForms TreeView.</summary>
    public class AdvTree : TreeView
    {
    }
}
