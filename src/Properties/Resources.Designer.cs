namespace DP_STBL_Editor.Properties
{
    /// <summary>
    /// A strongly-typed resource class for Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("DP_STBL_Editor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap EditImage
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("EditImage"); }
        }
    }
}
