// Stand-in for the outside CommandBar.dll (menu bar, toolbar and context menus), written for this
// program from the way Services/MenuService.cs and its callers use it. It draws the bars with the
// Windows Forms tool strips and the context menus with ContextMenu.
using System.Collections;
using System.Drawing;

namespace System.Windows.Forms
{
    public enum CommandBarStyle
    {
        Menu,
        ToolBar
    }

    /// <summary>
    /// One entry of a bar or menu. The same item may stand in several bars and menus; each place
    /// shows it through its own view, and Text and IsEnabled reach all of them.
    /// </summary>
    public abstract class CommandBarItem
    {
        private string text;
        private bool isEnabled = true;
        private Image image;
        internal ArrayList views = new ArrayList();

        protected CommandBarItem(Image image, string text)
        {
            this.image = image;
            this.text = text;
        }

        public object Tag { get; set; }

        public Image Image
        {
            get { return image; }
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                foreach (object view in views)
                {
                    if (view is ToolStripItem)
                    {
                        ((ToolStripItem)view).Text = value;
                        ((ToolStripItem)view).ToolTipText = value;
                    }
                    else
                        ((MenuItem)view).Text = value;
                }
            }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                foreach (object view in views)
                {
                    if (view is ToolStripItem)
                        ((ToolStripItem)view).Enabled = value;
                    else
                        ((MenuItem)view).Enabled = value;
                }
            }
        }

        /// <summary>
        /// Makes the view that shows this item in a tool strip; onToolBar picks the toolbar look.
        /// </summary>
        internal abstract ToolStripItem CreateStripView(bool onToolBar);

        internal abstract MenuItem CreateMenuView();

        internal T Register<T>(T view)
        {
            views.Add(view);
            return view;
        }
    }

    public class CommandBarSeparator : CommandBarItem
    {
        public CommandBarSeparator() : base(null, "-")
        {
        }

        internal override ToolStripItem CreateStripView(bool onToolBar)
        {
            return new ToolStripSeparator();
        }

        internal override MenuItem CreateMenuView()
        {
            return new MenuItem("-");
        }
    }

    /// <summary>
    /// An item that can be clicked; Click is raised with the item as sender.
    /// </summary>
    public abstract class CommandBarControl : CommandBarItem
    {
        public event EventHandler Click;

        protected CommandBarControl(Image image, string text) : base(image, text)
        {
        }

        /// <summary>
        /// Raises Click as a click on one of the item's views does; a disabled item does nothing.
        /// </summary>
        public void PerformClick()
        {
            if (IsEnabled && Click != null)
                Click(this, EventArgs.Empty);
        }

        internal void View_Click(object sender, EventArgs e)
        {
            PerformClick();
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        private Keys shortcut;

        public CommandBarButton(Image image, string text, EventHandler clickHandler) : this(image, text, clickHandler, Keys.None)
        {
        }

        public CommandBarButton(Image image, string text, EventHandler clickHandler, Keys shortcut) : base(image, text)
        {
            this.shortcut = shortcut;
            if (clickHandler != null)
                Click += clickHandler;
        }

        public Keys Shortcut
        {
            get { return shortcut; }
        }

        internal override ToolStripItem CreateStripView(bool onToolBar)
        {
            ToolStripItem view;
            if (onToolBar)
            {
                view = new ToolStripButton(Text, Image);
                view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(Text, Image);
                // The key is only shown here; CommandBarManager.PreProcessMessage fires it.
                if (shortcut != Keys.None)
                    menuItem.ShortcutKeyDisplayString = new KeysConverter().ConvertToString(shortcut);
                view = menuItem;
            }
            view.ToolTipText = Text;
            view.Enabled = IsEnabled;
            view.Click += new EventHandler(View_Click);
            return Register(view);
        }

        internal override MenuItem CreateMenuView()
        {
            MenuItem view = new MenuItem(Text, new EventHandler(View_Click));
            view.Enabled = IsEnabled;
            return Register(view);
        }
    }

    /// <summary>
    /// A menu or submenu; on a toolbar it shows as a drop-down button.
    /// </summary>
    public class CommandBarMenu : CommandBarControl
    {
        private CommandBarItemCollection items;

        public CommandBarMenu(Image image, string text) : base(image, text)
        {
            items = new CommandBarItemCollection(this);
        }

        public CommandBarItemCollection Items
        {
            get { return items; }
        }

        internal override ToolStripItem CreateStripView(bool onToolBar)
        {
            ToolStripDropDownItem view;
            if (onToolBar)
                view = new ToolStripDropDownButton(Text, Image);
            else
                view = new ToolStripMenuItem(Text, Image);
            view.Enabled = IsEnabled;
            foreach (CommandBarItem item in items)
                view.DropDownItems.Add(item.CreateStripView(false));
            return Register(view);
        }

        internal override MenuItem CreateMenuView()
        {
            MenuItem view = new MenuItem(Text);
            view.Enabled = IsEnabled;
            foreach (CommandBarItem item in items)
                view.MenuItems.Add(item.CreateMenuView());
            return Register(view);
        }

        /// <summary>
        /// Shows an item added to the menu in every place the menu already stands.
        /// </summary>
        internal void ShowItem(CommandBarItem item)
        {
            foreach (object view in views)
            {
                if (view is ToolStripDropDownItem)
                    ((ToolStripDropDownItem)view).DropDownItems.Add(item.CreateStripView(false));
                else
                    ((MenuItem)view).MenuItems.Add(item.CreateMenuView());
            }
        }

        internal void ClearItems()
        {
            foreach (object view in views)
            {
                if (view is ToolStripDropDownItem)
                    ((ToolStripDropDownItem)view).DropDownItems.Clear();
                else
                    ((MenuItem)view).MenuItems.Clear();
            }
        }
    }

    /// <summary>
    /// The items of a bar, menu or context menu, in the order they are shown.
    /// </summary>
    public class CommandBarItemCollection : IEnumerable
    {
        private ArrayList list = new ArrayList();
        private object owner;

        internal CommandBarItemCollection(object owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public CommandBarItem this[int index]
        {
            get { return (CommandBarItem)list[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }

        public CommandBarItem Add(CommandBarItem item)
        {
            list.Add(item);
            if (owner is CommandBar)
                ((CommandBar)owner).StripItems.Add(item.CreateStripView(((CommandBar)owner).Style == CommandBarStyle.ToolBar));
            else if (owner is CommandBarMenu)
                ((CommandBarMenu)owner).ShowItem(item);
            else
                ((ContextMenu)owner).MenuItems.Add(item.CreateMenuView());
            return item;
        }

        public CommandBarButton AddButton(Image image, string text, EventHandler clickHandler)
        {
            return (CommandBarButton)Add(new CommandBarButton(image, text, clickHandler));
        }

        public CommandBarButton AddButton(Image image, string text, EventHandler clickHandler, Keys shortcut)
        {
            return (CommandBarButton)Add(new CommandBarButton(image, text, clickHandler, shortcut));
        }

        public CommandBarMenu AddMenu(string text)
        {
            return AddMenu(null, text);
        }

        public CommandBarMenu AddMenu(Image image, string text)
        {
            return (CommandBarMenu)Add(new CommandBarMenu(image, text));
        }

        public CommandBarItem AddSeparator()
        {
            return Add(new CommandBarSeparator());
        }

        public void Clear()
        {
            list.Clear();
            if (owner is CommandBar)
                ((CommandBar)owner).StripItems.Clear();
            else if (owner is CommandBarMenu)
                ((CommandBarMenu)owner).ClearItems();
            else
                ((ContextMenu)owner).MenuItems.Clear();
        }

        /// <summary>
        /// Finds the enabled button with that shortcut, looking into enabled menus.
        /// </summary>
        internal CommandBarButton FindShortcut(Keys keys)
        {
            foreach (CommandBarItem item in list)
            {
                if (!item.IsEnabled)
                    continue;
                if (item is CommandBarButton && ((CommandBarButton)item).Shortcut == keys)
                    return (CommandBarButton)item;
                if (item is CommandBarMenu)
                {
                    CommandBarButton found = ((CommandBarMenu)item).Items.FindShortcut(keys);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A menu bar or a toolbar, shown by the CommandBarManager it is added to.
    /// </summary>
    public class CommandBar : ToolStrip
    {
        private CommandBarStyle style;
        private CommandBarItemCollection commandItems;

        public CommandBar(CommandBarManager manager, CommandBarStyle style)
        {
            this.style = style;
            commandItems = new CommandBarItemCollection(this);
            Dock = DockStyle.Top;
            if (style == CommandBarStyle.Menu)
                GripStyle = ToolStripGripStyle.Hidden;
        }

        public CommandBarStyle Style
        {
            get { return style; }
        }

        public new CommandBarItemCollection Items
        {
            get { return commandItems; }
        }

        internal ToolStripItemCollection StripItems
        {
            get { return base.Items; }
        }
    }

    public class CommandBarCollection : CollectionBase
    {
        private CommandBarManager manager;

        internal CommandBarCollection(CommandBarManager manager)
        {
            this.manager = manager;
        }

        public CommandBar this[int index]
        {
            get { return (CommandBar)InnerList[index]; }
        }

        public void Add(CommandBar bar)
        {
            List.Add(bar);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            manager.Controls.Add((Control)value);
            // Bars docked later are laid out first, so each new bar goes under the earlier ones.
            ((Control)value).BringToFront();
            manager.Height = manager.BarsHeight();
        }

        protected override void OnClearComplete()
        {
            manager.Controls.Clear();
            manager.Height = 0;
        }
    }

    /// <summary>
    /// Holds the bars at the top of the form and fires the buttons' shortcut keys.
    /// </summary>
    public class CommandBarManager : Control
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;
        private CommandBarCollection commandBars;

        public CommandBarManager()
        {
            commandBars = new CommandBarCollection(this);
            Dock = DockStyle.Top;
            Height = 0;
        }

        public CommandBarCollection CommandBars
        {
            get { return commandBars; }
        }

        internal int BarsHeight()
        {
            int height = 0;
            foreach (CommandBar bar in commandBars)
                height += bar.Height;
            return height;
        }

        /// <summary>
        /// A key press that is the shortcut of an enabled button clicks it and returns true.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            if (msg.Msg != WM_KEYDOWN && msg.Msg != WM_SYSKEYDOWN)
                return false;
            Keys keys = (Keys)(int)msg.WParam | Control.ModifierKeys;
            foreach (CommandBar bar in commandBars)
            {
                if (!bar.Enabled)
                    continue;
                CommandBarButton button = bar.Items.FindShortcut(keys);
                if (button != null)
                {
                    button.PerformClick();
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// A context menu whose items are command bar items.
    /// </summary>
    public class CommandBarContextMenu : ContextMenu
    {
        private CommandBarItemCollection items;

        public CommandBarContextMenu()
        {
            items = new CommandBarItemCollection(this);
        }

        public CommandBarItemCollection Items
        {
            get { return items; }
        }
    }
}
