// Stand-in for the DevComponents DotNetBar control suite (a commercial library that no registry
// serves): thin subclasses of the WinForms controls with the members the designer files set.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office2007 }

    public enum eColorSchemePart { None, PanelBackground, PanelBackground2, PanelBorder, PanelText }

    public enum eStyleBorderType { None, Solid }

    public enum eCornerType { Square, Rounded }

    public enum eStyleTextAlignment { Near, Center, Far }

    /// <summary>A form with an Office 2007 caption; the caption font is the form's font here.</summary>
    public class Office2007Form : Form
    {
        public Font CaptionFont
        {
            get { return this.Font; }
            set { this.Font = value; }
        }
    }

    /// <summary>The look of a panel; kept as set, drawn as a plain panel.</summary>
    public class ElementStyle
    {
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public int BorderBottomWidth { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public int BorderLeftWidth { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderRightWidth { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderTopWidth { get; set; }
        public string Class { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A titled container: a GroupBox with the DotNetBar style properties.</summary>
    public class GroupPanel : GroupBox
    {
        private readonly ElementStyle _style = new ElementStyle();
        private readonly ElementStyle _styleMouseDown = new ElementStyle();
        private readonly ElementStyle _styleMouseOver = new ElementStyle();

        public Color CanvasColor { get; set; }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public ElementStyle Style { get { return _style; } }

        public ElementStyle StyleMouseDown { get { return _styleMouseDown; } }

        public ElementStyle StyleMouseOver { get { return _styleMouseOver; } }
    }
}
