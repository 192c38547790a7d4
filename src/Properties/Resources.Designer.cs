namespace GallaRex.Properties
{
    /// <summary>
    /// 强类型资源类(Resources.resx 中的图片、图标和光标)
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("GallaRex.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap AboutImage { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AboutImage"); } }

        internal static global::System.Drawing.Bitmap connect { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("connect"); } }

        internal static byte[] cross { get { return (byte[])ResourceManager.GetObject("cross"); } }

        internal static global::System.Drawing.Bitmap disconnect { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("disconnect"); } }

        internal static global::System.Drawing.Bitmap display { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("display"); } }

        internal static global::System.Drawing.Bitmap editor { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("editor"); } }

        internal static global::System.Drawing.Bitmap Hide { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Hide"); } }

        internal static global::System.Drawing.Icon logo { get { return (global::System.Drawing.Icon)ResourceManager.GetObject("logo"); } }

        internal static global::System.Drawing.Bitmap Mini111 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Mini111"); } }

        internal static global::System.Drawing.Bitmap Mini222 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Mini222"); } }

        internal static global::System.Drawing.Bitmap NetAlert { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NetAlert"); } }

        internal static global::System.Drawing.Bitmap NetOK { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NetOK"); } }

        internal static global::System.Drawing.Bitmap Notice2 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Notice2"); } }
    }
}
