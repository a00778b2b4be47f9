/*
 * Checks what JumpListManager.Init leaves behind: the taskbar AppID, the two custom categories,
 * the user tasks, and the .customer file-type registration under HKEY_CLASSES_ROOT. The static
 * constructor deletes both registry trees and then runs Init once for the whole class, so every
 * test shares that jump list and registry state. The last test reaches the non-public
 * CheckFileRegistration through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Shell.Taskbar;
using Xunit;

namespace DemoApp.Tests
{
    public class JumpListManagerTests
    {
        /// <summary>
        /// Full path of the open command Init should write for the CustomerManagementDemo ProgID,
        /// in the form Registry.GetValue and SetValue accept.
        /// </summary>
        private const string Command = @"HKEY_CLASSES_ROOT\CustomerManagementDemo\shell\open\command";

        static JumpListManagerTests() {
            // Passing false makes a missing key no error, so the first run on a clean machine
            // still works.
            Registry.ClassesRoot.DeleteSubKeyTree(".customer", false);
            Registry.ClassesRoot.DeleteSubKeyTree("CustomerManagementDemo", false);
            JumpListManager.Init();
        }

        [Fact]
        public void InitBuildsTheJumpList() {
            Assert.Equal("CustomerManagementDemo", Taskbar.AppID);
            Assert.Equal(new[] { "Compañias", "Personas" }, Taskbar.JumpList.CustomCategories.Select(c => c.Name));
            var tasks = Taskbar.JumpList.UserTasks;
            // Expected order: a link to this executable, a separator, then a link to calc.exe in
            // the system folder.
            Assert.Equal(3, tasks.Count);
            var all = (JumpListLink)tasks[0];
            Assert.Equal(new[] { "Ver todos los clientes", App.ExecutablePath, "/viewAllCustomer" }, new[] { all.Title, all.Path, all.Arguments });
            Assert.IsType<JumpListSeparator>(tasks[1]);
            var calc = (JumpListLink)tasks[2];
            Assert.Equal("Abrir la calculadora", calc.Title);
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "calc.exe"), calc.Path);
        }

        [Fact]
        public void AddCustomerPutsTheFileInItsCategory() {
            // As asserted below, true puts the file in the first category (Compañias) and false
            // puts it in the second (Personas).
            JumpListManager.AddCustomerToJumpList("acme.customer", true);
            JumpListManager.AddCustomerToJumpList("ana.customer", false);
            var categories = Taskbar.JumpList.CustomCategories;
            Assert.Equal(new[] { "acme.customer" }, categories[0].JumpListItems.Select(i => i.Path));
            Assert.Equal(new[] { "ana.customer" }, categories[1].JumpListItems.Select(i => i.Path));
        }

        [Fact]
        public void InitRegistersTheCustomerFileType() {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@".customer\OpenWithProgIds"))
                Assert.Equal("", key.GetValue("CustomerManagementDemo"));
            // %1 is the shell placeholder for the path of the file being opened.
            Assert.Equal(App.ExecutablePath + " /doc:%1", Registry.GetValue(Command, "", null));
        }

        [Fact]
        public void RegistrationIsRepeatedOnlyWhenTheProgIdValueIsMissing() {
            MethodInfo check = typeof(JumpListManager).GetMethod("CheckFileRegistration", BindingFlags.NonPublic | BindingFlags.Static);
            // While the OpenWithProgIds value exists, the check must leave this changed command as
            // it is.
            Registry.SetValue(Command, "", "changed");
            check.Invoke(null, null);
            Assert.Equal("changed", Registry.GetValue(Command, "", null));
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@".customer\OpenWithProgIds", true))
                key.DeleteValue("CustomerManagementDemo");
            check.Invoke(null, null);
            Assert.Equal(App.ExecutablePath + " /doc:%1", Registry.GetValue(Command, "", null));
        }
    }
}
