// Stand-in for the Windows API Code Pack taskbar API and the Windows 7 taskbar: it holds the jump
// list in memory, and RefreshTaskbarList prints it to standard output instead of showing it.
using System;
using System.Collections.Generic;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public static class CoreHelpers
    {
        /// <summary>
        /// Always true in this stub, where the Code Pack checks the running Windows version.
        /// </summary>
        public static bool RunningOnWin7 { get { return true; } }
    }

    public class IconReference
    {
        /// <summary>
        /// The path and icon index are discarded here, while the real IconReference keeps them.
        /// </summary>
        public IconReference(string path, int index) { }
    }
}

namespace Microsoft.WindowsAPICodePack.Shell.Taskbar
{
    public static class Taskbar
    {
        public static string AppID { get; set; }
        public static JumpList JumpList { get; } = new JumpList();
    }

    public class JumpList
    {
        public List<CustomCategory> CustomCategories { get; } = new List<CustomCategory>();
        public List<object> UserTasks { get; } = new List<object>();

        public void RefreshTaskbarList() {
            Console.WriteLine("AppID: " + Taskbar.AppID);
            foreach (CustomCategory category in CustomCategories)
            {
                Console.WriteLine(category.Name);
                foreach (JumpListItem item in category.JumpListItems)
                    Console.WriteLine("  " + item.Path);
            }
            Console.WriteLine("Tasks");
            foreach (object task in UserTasks)
            {
                JumpListLink link = task as JumpListLink;
                Console.WriteLine(link == null ? "  ----" : "  " + link.Title + ": " + link.Path + " " + link.Arguments);
            }
        }
    }

    public class CustomCategory
    {
        public CustomCategory(string name) { Name = name; }
        public string Name { get; private set; }
        public List<JumpListItem> JumpListItems { get; } = new List<JumpListItem>();
    }

    public class JumpListItem
    {
        public JumpListItem(string path) { Path = path; }
        public string Path { get; private set; }
    }

    public class JumpListLink
    {
        public string Title { get; set; }
        public string Path { get; set; }
        public string Arguments { get; set; }
        public IconReference IconReference { get; set; }
    }

    public class JumpListSeparator
    {
    }
}
