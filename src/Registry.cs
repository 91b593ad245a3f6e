using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Lannoza.Tests")]

namespace Lannoza
{
    /// <summary>
    /// The program's settings, kept as string values under HKEY_CURRENT_USER\Software\Lannoza.
    /// A value that was never written reads as an empty string.
    /// </summary>
    class Registry
    {
        const string KeyPath = @"Software\Lannoza";

        public static string ReadKey(string Name)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                return key == null ? "" : (key.GetValue(Name) as string) ?? "";
            }
        }

        public static void WriteKey(string Name, string Value)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                key.SetValue(Name, Value ?? "");
            }
        }
    }
}
