/*
 * Checks the path from the menu bar and the keyboard to the CommandBarButton items held in
 * Program.Menus. MenuEntry finds a ToolStrip entry by its top menu's text and its own text,
 * ampersands included. The first test expects a click on the Save entry to reach the button's
 * Click handler only while the button is enabled. The second sends key-down messages through the
 * menu manager and expects F2 to click Rename and F12 to go unhandled. Each test removes its
 * handler and restores the enabled states.
 */
using System;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.GUI;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class MenuTests
    {
        /// <summary>
        /// Searches only one level of drop-down items and returns null when the menu or the entry
        /// text doesn't match.
        /// </summary>
        private static ToolStripItem MenuEntry(ToolStrip bar, string menu, string entry)
        {
            foreach (ToolStripItem top in bar.Items)
                if (top.Text == menu)
                    foreach (ToolStripItem item in ((ToolStripMenuItem)top).DropDownItems)
                        if (item.Text == entry)
                            return item;
            return null;
        }

        [Fact]
        public void ClickingAMenuItemReachesItsHandlerUnlessItIsDisabled()
        {
            CommandBarButton save = Program.Menus["SaveConfig"];
            object sender = null;
            EventHandler handler = delegate(object s, EventArgs e) { sender = s; };
            save.Click += handler;
            ToolStripItem entry = MenuEntry(Program.Menus.MainMenuBar, "&File", "&Save configuration");
            try
            {
                entry.PerformClick();
                // The handler receives the CommandBarButton itself as sender, not the ToolStrip
                // item that was clicked.
                Assert.Same(save, sender);

                sender = null;
                save.IsEnabled = false;
                entry.PerformClick();
                Assert.Null(sender);
            }
            finally
            {
                save.IsEnabled = true;
                save.Click -= handler;
            }
        }

        [Fact]
        public void AShortcutKeyClicksItsItemThroughTheManager()
        {
            CommandBarButton rename = Program.Menus["Rename"];
            CommandBarMenu edit = Program.Menus.GetMenu("Edit");
            // The current states are saved so that the finally block puts back exactly what was
            // there, since other tests may have changed them.
            bool editEnabled = edit.IsEnabled, renameEnabled = rename.IsEnabled;
            int clicks = 0;
            EventHandler handler = delegate { clicks++; };
            rename.Click += handler;
            MainForm form = Program.OpenMainForm();
            edit.IsEnabled = true;
            rename.IsEnabled = true;
            try
            {
                // 0x100 is WM_KEYDOWN and the key code travels in wParam, as Windows sends a key
                // press.
                Message key = Message.Create(IntPtr.Zero, 0x100, (IntPtr)(int)Keys.F2, IntPtr.Zero);
                // True means the manager took the key, and F2 clicks Rename once; F12, bound to no
                // item, returns false.
                Assert.True(Program.Menus.MenuManager.PreProcessMessage(ref key));
                Assert.Equal(1, clicks);
                key = Message.Create(IntPtr.Zero, 0x100, (IntPtr)(int)Keys.F12, IntPtr.Zero);
                Assert.False(Program.Menus.MenuManager.PreProcessMessage(ref key));
            }
            finally
            {
                edit.IsEnabled = editEnabled;
                rename.IsEnabled = renameEnabled;
                rename.Click -= handler;
                Program.CloseMainForm(form);
            }
        }
    }
}
