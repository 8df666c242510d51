using System.Windows.Forms;

namespace pps
{
    public class IconsLocation
    {
        private static string ivIconsLocation;

        /// <summary>
        /// Each construction overwrites the shared static path, so GetIconsLocation returns null
        /// until an instance has been created.
        /// </summary>
        public IconsLocation() {
            string lvRegistryKey = "Software\\Zentevik\\PPS";
            // \Icons\ on Windows. The pictures are opened by GDI+ (Image.FromFile), which does not
            // translate a '\' separator on other systems.
            string lvIcons = System.IO.Path.DirectorySeparatorChar + "Icons" + System.IO.Path.DirectorySeparatorChar;
            // Opens HKLM read-only; if the key is missing, icons are looked for in the program's
            // startup folder.
            Microsoft.Win32.RegistryKey lvKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(lvRegistryKey);
            if (lvKey != null)
            {
                // The value is read under the name LangStringLocation; "---" is the default
                // returned when that value is absent, and it selects the startup folder.
                string lvLocation = (string)Microsoft.Win32.Registry.GetValue(lvKey.Name, "LangStringLocation", "---");
                if (lvLocation == "---")
                    ivIconsLocation = (Application.StartupPath + lvIcons);
                else
                    ivIconsLocation = (lvLocation + lvIcons);
            }
            else
            {
                ivIconsLocation = (Application.StartupPath + lvIcons);
            }
        }

        /// ----------------------------------------------------------------------
        /// <summary>
        /// get the reference
        /// </summary>
        /// <returns>
        /// icons location
        /// </returns>
        /// ----------------------------------------------------------------------

        public static string GetIconsLocation
        {
            get { return ivIconsLocation; }
        }

    }
}
