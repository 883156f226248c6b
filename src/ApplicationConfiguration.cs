using System.Windows.Forms;

namespace Lumina_os_b40
{
    internal static class ApplicationConfiguration
    {
        /// <summary>
        /// Applies the application-wide start settings before the first form is created.
        /// </summary>
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
