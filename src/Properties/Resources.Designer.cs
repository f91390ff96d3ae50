namespace Clickomania.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The toolbar's images, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager = new ResourceManager("Clickomania.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap NewGame
        {
            get { return (Bitmap)resourceManager.GetObject("NewGame"); }
        }

        internal static Bitmap HighScores
        {
            get { return (Bitmap)resourceManager.GetObject("HighScores"); }
        }

        internal static Bitmap About
        {
            get { return (Bitmap)resourceManager.GetObject("About"); }
        }
    }
}
