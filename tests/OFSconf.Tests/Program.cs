using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Components;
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
            // Each window starts as in a new process: the device list selects the first alias it
            // is told of once per process.
            typeof(DeviceListView).GetField("check", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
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
            // The services and the menu items outlive the window too: the handlers the window
            // and its pages hung on them go with it (only one window is open at a time).
            Unhook(Resources, typeof(ResResourceService), "cultureChanged");
            Unhook(Config, typeof(MultiConfigService), "DataSourceChanged");
            foreach (object item in Field<Hashtable>(Menus, "menus").Values)
                if (item is CommandBarControl)
                    Unhook(item, typeof(CommandBarControl), "Click");
            form.Dispose();
        }

        private static void Unhook(object owner, Type declaringType, string eventField)
        {
            FieldInfo field = declaringType.GetField(eventField, BindingFlags.NonPublic | BindingFlags.Instance);
            Delegate handlers = (Delegate)field.GetValue(owner);
            if (handlers == null)
                return;
            foreach (Delegate handler in handlers.GetInvocationList())
                if (handler.Target is Control)
                    handlers = Delegate.Remove(handlers, handler);
            field.SetValue(owner, handlers);
        }

        public static void Click(string menuItem)
        {
            ((CommandBarControl)Menus[menuItem]).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Types the text into the box and moves the focus away: the box validates, then hands
        /// the value on unless it was refused. Returns whether it was refused.
        /// </summary>
        public static bool Enter(Control box, string text)
        {
            box.Text = text;
            return Leave(box);
        }

        public static bool Leave(Control control)
        {
            CancelEventArgs args = new CancelEventArgs();
            Call(control, "OnValidating", args);
            if (!args.Cancel)
                Call(control, "OnValidated", EventArgs.Empty);
            Application.DoEvents();
            return args.Cancel;
        }

        /// <summary>
        /// Answers the file dialog with the path, as typing it and pressing Save or Open does, and
        /// a message with OK; the progress window closes by itself.
        /// </summary>
        public static DialogAnswer FileDialogAnswer(string path)
        {
            return new DialogAnswer(delegate(Form dialog)
            {
                if (dialog.GetType().Name == "MessageBoxForm")
                    dialog.DialogResult = DialogResult.OK;
                if (dialog.GetType().Name != "DialogForm")
                    return;
                foreach (Control control in dialog.Controls)
                    if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                        control.Text = path;
                foreach (Control control in dialog.Controls)
                    if (control is Button && (control.Text == "Save" || control.Text == "Open"))
                        ((Button)control).PerformClick();
            });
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

    /// <summary>
    /// Answers every modal window that opens while it lives, as a click on one of its buttons
    /// does, and keeps the text each one showed.
    /// </summary>
    public class DialogAnswer : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        private readonly Timer timer = new Timer();

        public DialogAnswer(DialogResult result) : this(delegate(Form form) { form.DialogResult = result; })
        {
        }

        /// <summary>
        /// Hands each modal window to the answer, which must close it.
        /// </summary>
        public DialogAnswer(Action<Form> answer)
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                List<Form> forms = new List<Form>();
                foreach (Form form in Application.OpenForms)
                    forms.Add(form);
                foreach (Form form in forms)
                    if (form.Modal)
                    {
                        // Mono's message box draws its text; it keeps it in this field.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Shown.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        answer(form);
                    }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
