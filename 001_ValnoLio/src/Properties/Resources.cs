using System.Drawing;

namespace ValnoLio.Properties
{
    /// <summary>
    /// The agent's tray icon: a blank placeholder.
    /// </summary>
    internal class Resources
    {
        internal static Icon IconBaxiAgent
        {
            get { return Icon.FromHandle(new Bitmap(16, 16).GetHicon()); }
        }
    }
}
