/*
 * Serves the save and Delete images from one ResourceManager over this assembly's
 * ControlLibs.Resource1 resources, created on first use; each property fetches its image by name
 * on every call.
 */
using System.Drawing;
using System.Resources;

namespace ControlLibs
{
    /// <summary>
    /// The shared toolbar images of Resource1.resx (blank placeholders), by name.
    /// </summary>
    public class Resource1
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("ControlLibs.Resource1", typeof(Resource1).Assembly)); }
        }

        public static Bitmap save { get { return (Bitmap)ResourceManager.GetObject("save"); } }

        public static Bitmap Delete { get { return (Bitmap)ResourceManager.GetObject("Delete"); } }
    }
}
