using System.Reflection;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;

namespace OFSconf.Tests
{
    /// <summary>
    /// Reaches the services and the parts of the main window the tests drive.
    /// </summary>
    public static class Program
    {
        public static MultiConfigService Config
        {
            get { return (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService)); }
        }

        public static IResourceService Resources
        {
            get { return (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService)); }
        }

        public static MenuService Menus
        {
            get { return (MenuService)ServiceManager.Services.GetService(typeof(MenuService)); }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// A main window, loaded as Application.Run shows it, without a change pending.
        /// </summary>
        public static MainForm OpenMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            Config.ConfigChanged = false;
            return form;
        }

        /// <summary>
        /// Closes a main window without changes pending. The menu bars belong to the menu
        /// service, which outlives the window, so they are taken off it first.
        /// </summary>
        public static void CloseMainForm(MainForm form)
        {
            Config.ConfigChanged = false;
            form.Controls.Remove(Menus.MenuManager);
            form.Dispose();
        }

        public static void Select(MainForm form, string nodeText)
        {
            TreeView tree = Field<TreeView>(form, "treeViewOptions");
            foreach (TreeNode root in tree.Nodes)
                foreach (TreeNode node in root.Nodes)
                    if (node.Text == nodeText)
                        tree.SelectedNode = node;
            Application.DoEvents();
        }

        public static Control ShownPage(MainForm form)
        {
            return Field<Panel>(form, "panel2").Controls[0];
        }
    }
}
