using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Shell.Taskbar;
using System;

using System.IO;
using Microsoft.Win32;
using System.Windows;

namespace DemoApp
{
    public static class JumpListManager
    {
        private const string AppId = "CustomerManagementDemo";
        private const string ProgId = "CustomerManagementDemo";
        private static CustomCategory _companiesCategory = new CustomCategory("Compañias");
        private static CustomCategory _peopleCategory = new CustomCategory("Personas");
        private static JumpList _jumpList;

        public static void Init() {
            // On systems older than Windows 7 nothing is set up, and AddCustomerToJumpList also
            // returns early there.
            if (!CoreHelpers.RunningOnWin7) { return; }

            // The AppID must be set before the jump list is fetched, so that the list and the
            // registered file association use the same application identity.
            Taskbar.AppID = AppId;
            CheckFileRegistration();
            _jumpList = Taskbar.JumpList;
            _jumpList.CustomCategories.Add(_companiesCategory);
            _jumpList.CustomCategories.Add(_peopleCategory);
            InitUserTasks();
        }
        
        /// <summary>
        /// This relies on Init having already run on Windows 7, because the categories only reach
        /// the taskbar after being added there.
        /// </summary>
        public static void AddCustomerToJumpList(string path, bool IsCompany) {
            if (!CoreHelpers.RunningOnWin7) { return; }
            if (IsCompany)
                _companiesCategory.JumpListItems.Add(new JumpListItem(path));
            else _peopleCategory.JumpListItems.Add(new JumpListItem(path));

            // Adding an item only changes the category in memory; the taskbar shows it only after
            // this refresh.
            Taskbar.JumpList.RefreshTaskbarList();
        }

        private static void InitUserTasks() {
            string path=Environment.GetFolderPath(Environment.SpecialFolder.System);
            _jumpList.UserTasks.Add(new JumpListLink
            {
                Title = "Ver todos los clientes",
                Path = App.ExecutablePath,
                Arguments = "/viewAllCustomer",
                IconReference = new IconReference(App.ExecutablePath, 0)
            });
             // The separator sits between the app's own task and the calculator launch in the task
             // list.
             _jumpList.UserTasks.Add(new JumpListSeparator());
            _jumpList.UserTasks.Add(new JumpListLink
            {
                Title = "Abrir la calculadora",
                Path = Path.Combine(path, "calc.exe"),
                IconReference = new IconReference(Path.Combine(path, "calc.exe"),0)
            });
            Taskbar.JumpList.RefreshTaskbarList();
        }


        /// <summary>
        /// Método utilizado para hacer el registro en el equipo de este perfil de aplicación
        /// </summary>
        private static void CheckFileRegistration()
        {
            bool NeedRegister=true;    // Suponemos/inferimos que es necesario hacer el registro 
            try
            {
                // El registro tiene que ser asociado al nodo ".customer" : OpenWithProgIds
                RegistryKey Key = Registry.ClassesRoot.OpenSubKey(Path.Combine(".customer", "OpenWithProgIds"));
                // A missing ".customer\OpenWithProgIds" key and a missing ProgId value are treated
                // the same way: both leave Value null and lead to registration.
                string Value = Key == null ? null : Key.GetValue(ProgId, null) as string; // comprobamos si hay información por debajo (si no existe devuelve null)
                if (Key != null) Key.Close();
                // si no existe el Key/Value de este perfil de aplicación en los atributos de usuario de este nodo ".customer", hacemos el registro
                if (Value == null)
                {
                    NeedRegister = true;
                }
                else
                {
                    NeedRegister = false;
                }
            }
            finally
            {
                if (NeedRegister)
                {
                    // Because this runs in a finally block, registration is still attempted when
                    // reading the registry key throws, since NeedRegister then keeps its initial
                    // true.
                    RegistrationHelper.RegisterFileAssociations(AppId, false, ProgId, App.ExecutablePath + " /doc:%1",".customer");
                }

            }
        }
    }
}
