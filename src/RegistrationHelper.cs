/*
 * Writes file-type registry entries: a ProgID key holding an AppUserModelID value and a shell open
 * command, then, under each given extension, an OpenWithProgIds entry that names that ProgID.
 */
using Microsoft.Win32;

namespace DemoApp
{
    public static class RegistrationHelper
    {
        public static void RegisterFileAssociations(string appId, bool registerInHKCU, string progId, string openWith, params string[] extensions) {
            // Per-user registration goes under HKCU\Software\Classes; otherwise everything is
            // written to HKEY_CLASSES_ROOT.
            RegistryKey classes = registerInHKCU ? Registry.CurrentUser.CreateSubKey(@"Software\Classes") : Registry.ClassesRoot;
            using (RegistryKey progIdKey = classes.CreateSubKey(progId))
            {
                progIdKey.SetValue("AppUserModelID", appId);
                using (RegistryKey command = progIdKey.CreateSubKey(@"shell\open\command"))
                    command.SetValue("", openWith);
            }
            foreach (string extension in extensions)
            {
                // For ".customer" this writes .customer\OpenWithProgIds with the ProgID as the
                // value name and empty data.
                using (RegistryKey key = classes.CreateSubKey(extension + @"\OpenWithProgIds"))
                    key.SetValue(progId, "");
            }
        }
    }
}
