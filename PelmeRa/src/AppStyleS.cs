using System.Drawing;
using System.Reflection;

namespace PelmeRa
{
    /// <summary>
    /// Look shared by the dialogs: the window icon (a blank placeholder, PelmeRa.AppIcon.ico) and
    /// the version of the program that runs them.
    /// </summary>
    public static class AppStyleS
    {
        public static Icon AppIcon { get; } =
            new Icon(typeof(AppStyleS).Assembly.GetManifestResourceStream("PelmeRa.AppIcon.ico"));

        public static string AppVersion =>
            (Assembly.GetEntryAssembly() ?? typeof(AppStyleS).Assembly).GetName().Version.ToString();
    }
}
