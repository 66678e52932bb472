using System.Drawing;
using System.Resources;

namespace ELVOVIO.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx, embedded under the manifest name
    /// "ELVOVIO.Properties.Resources.resources".
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ELVOVIO.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Long logo drawn at the top of every printed report (Printer.PrintLogo).
        /// </summary>
        internal static Bitmap URC_Logo_Long
        {
            get { return (Bitmap)ResourceManager.GetObject("URC_Logo_Long"); }
        }
    }
}
