namespace LiteControls.Properties
{
    /// <summary>
    /// Images of the form templates. Resources.resx holds none yet, so noise gives null, which the
    /// buttons and toolbars take as "no texture".
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("LiteControls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap noise
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("noise"); }
        }
    }
}
