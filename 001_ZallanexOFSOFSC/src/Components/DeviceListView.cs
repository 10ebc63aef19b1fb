/*
 * Shows the configured devices as list items and lets the user add, copy, paste, rename and delete
 * device aliases through the menu service's items and in-place label edits. LoadDevices fills the
 * list from the configuration service's device list, linking each DeviceInfo and its item both
 * ways, and later changes go to that same deviceList. It must run before the click and mouse
 * handlers, because it is what sets configService, which they read. The deviceMode field ties an
 * edit together: the handler that starts a label edit sets it to New or Edit, BeforeLabelEdit caps
 * the edit box, and AfterLabelEdit checks the name, commits it or gives it up, then resets the
 * mode to None and raises DeviceStatusChanged. Most actions do nothing while the configuration is
 * locked or its signature has changed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Win32;
using Zallanex.OFS.OFSC.Services.Resource;
using System.Globalization;
using Zallanex.OFS.OFSC.Services.Configuration;


namespace Zallanex.OFS.OFSC.Components
{
    /// <summary>
    /// Encapsulates all the properties of <see cref="ListView">ListView</see> and provides support for device selection.
    /// </summary>
    public class DeviceListView : ListView, IStatusUpdate
    {
        #region Constants
        /// <summary>
        /// Win32 message codes: EM_LIMITTEXT sets an edit box's maximum text length, WM_CHAR
        /// carries a typed character, and LVM_GETEDITCONTROL (0x1000 + 24 = 0x1018) returns the
        /// handle of the list view's label edit box.
        /// </summary>
        private const int EM_LIMITTEXT = 0x00C5;
        private const int WM_CHAR = 0x0102;
        private const int LVM_FIRST = 0x1000;
        private const int LVM_GETEDITCONTROL = (LVM_FIRST + 24);
        #endregion

        #region Private 'members'
        /// <summary>
        /// Clone taken by Copy. Paste clones it again, so one copy can be pasted many times; while
        /// it is null, Paste stays disabled.
        /// </summary>
        private DeviceListItem copiedItem;
        private MenuService mService;
        private BaloonMessageToolTip bTip;
        private IResourceService resService;
        /// <summary>
        /// The configuration service's own device list, so adding and removing here changes the
        /// configuration's devices.
        /// </summary>
        private DeviceList deviceList;
        /// <summary>
        /// Backing delegates for the two events; this class invokes them directly.
        /// </summary>
        private EventHandler deviceStatusChangedHandler;
        private EventHandler deviceLoadFailedHandler;
        private bool loading;
        private MultiConfigService configService;

        #endregion

        #region Public events
        /// <summary>
        /// Raised when the status of any device changes.
        /// </summary>
        public event EventHandler DeviceStatusChanged
        {
            add
            {
                deviceStatusChangedHandler += value;
            }
            remove
            {
                deviceStatusChangedHandler -= value;
            }
        }

        /// <summary>
        /// Raised when an operation on devices fails.
        /// </summary>
        public event EventHandler DeviceLoadFailed
        {
            add
            {
                deviceLoadFailedHandler += value;
            }
            remove
            {
                deviceLoadFailedHandler -= value;
            }
        } 
        #endregion

        #region Private variables
        /// <summary>
        /// Static, so it is shared by every instance: only the first InvokeSelectedIndexChanged
        /// call with an item, across all lists, selects that item, and later calls only raise the
        /// event.
        /// </summary>
        static bool check=true;
        /// <summary>
        /// Static counter for pasted names: Paste_Click raises it through MaxNumberOfCopiedAlias to
        /// one past the largest numeric suffix found, then sets it back to 1 after naming.
        /// </summary>
        static int finalNum = 1;
        /// <summary>
        /// Mode of operation for listview.
        /// </summary>
        private DeviceMode deviceMode = DeviceMode.None;
        #endregion
        /// <summary>
        /// Intializes a new instance of <see cref="DeviceListView">DeviceListView</see> class.
        /// </summary>
        public DeviceListView()
        {
            // IResourceService must be registered before construction, since its CultureChanged is
            // hooked without a check, while the menu wiring below is skipped when no MenuService
            // is found.
            mService = (MenuService)ServiceManager.Services.GetService(typeof(MenuService));
            resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
            resService.CultureChanged += new EventHandler(resService_CultureChanged);
            bTip = new BaloonMessageToolTip(this);
            bTip.UseAbsolutePositioning = true;
            if (mService != null)
            {
                ContextMenu = mService.DeviceContextMenu;
                mService["Copy"].Click += new EventHandler(Copy_Click);
                mService["Paste"].Click += new EventHandler(Paste_Click);
                // Paste starts disabled and is enabled only by a successful Copy.
                mService["Paste"].IsEnabled = false;
                mService["Delete"].Click += new EventHandler(Delete_Click);
                mService["NewDeviceAlias"].Click += new EventHandler(NewDeviceAlias_Click);
                mService["Rename"].Click += new EventHandler(Rename_Click);
            }
            CausesValidation = true;
            this.AfterLabelEdit += new LabelEditEventHandler(DeviceListView_AfterLabelEdit);
            this.BeforeLabelEdit += new LabelEditEventHandler(DeviceListView_BeforeLabelEdit);
            this.MouseUp += new MouseEventHandler(DeviceListView_MouseUp);
            this.Click += new EventHandler(DeviceListView_Click);
            this.DoubleClick += new EventHandler(DeviceListView_DoubleClick);
            SelectedIndexChanged+=new EventHandler(DeviceListView_SelectedIndexChanged);
            // Icons are placed by explicit ArrangeIcons calls after loading, adding and removing;
            // DeleteSelectedDevice turns AutoArrange on after a delete.
            this.AutoArrange = false;
        }

        /// <summary>
        /// invokeselectedindexchanged is to check if the copy device which have no routing will not be shown highlighted in the devicelist..
        /// we us this function to do this.
        /// </summary>
        /// <param name="item"></param>
        public void InvokeSelectedIndexChanged(DeviceListItem item)
        {
            // A null item does nothing; otherwise raising the event runs
            // DeviceListView_SelectedIndexChanged, which enables the menus.
            if (item != null )
            {
                if (check)
                {
                    item.Selected = true;
                    check = false;
                }
                OnSelectedIndexChanged(new EventArgs());
            }
        }
        /// <summary>
        /// Get or set loading
        /// </summary>
        public bool Loading
        {
            get
            {
                return loading;
            }
            set
            {
                loading = value;
            }
        }

        /// <summary>
        /// Loads all the devices from the applications current configuration.
        /// </summary>
        public void LoadDevices()
        {
            // If ServiceManager.Services is null, the configService from an earlier load is kept
            // and used.
            if (ServiceManager.Services != null)
            {
                configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
            }
            // The items are cleared even when no configuration service is found, which leaves the
            // list empty and leads to the failure branch below.
            Items.Clear();
            if (configService != null)
            {
                deviceList = configService.Devices;
                // Layout is suspended while the items are added and resumed once after the loop.
                this.SuspendLayout();
                DeviceListItem deviceView;
                foreach (DeviceInfo info in deviceList)
                {
                    deviceView = new DeviceListItem();
                    Items.Add(deviceView);
                    deviceView.Text = info.DeviceName;
                    deviceView.SubItems.Add(info.DeviceAddress);
                    deviceView.SubItems.Add(info.GenericDeviceInfo.SymbolTablePath);
                    // Links both ways, so the DeviceInfo can reach its item and the item can reach
                    // its DeviceInfo.
                    info.parent = deviceView;
                    deviceView.DeviceInfo = info;
                }
                this.ResumeLayout();
            }
            ArrangeIcons();
            // Selecting the first item raises SelectedIndexChanged, which enables the menus; an
            // empty list disables them and raises DeviceLoadFailed instead.
            if (Items.Count != 0)
            {
                Items[0].Selected = true;
            }
            else
            {
                ShowMenus(false);
                if (deviceLoadFailedHandler != null)
                {
                    deviceLoadFailedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Show or hide the menus
        /// </summary>
        /// <param name="state"></param>
        public void ShowMenus(bool state)
        {
            // Does nothing while the app is locked. Requires mService.
            if (configService == null || !configService.IsAppLocked)
            {
                // With state true, Paste is enabled here too; SelectedIndexChanged turns it back
                // off when nothing has been copied.
                mService["Copy"].IsEnabled = state;
                mService["Paste"].IsEnabled = state;
                mService["Delete"].IsEnabled = state;
                mService["LargeIcons"].IsEnabled = state;
                mService["SmallIcons"].IsEnabled = state;
                mService["List"].IsEnabled = state;
                mService["Details"].IsEnabled = state;
                mService.GetMenu("View").IsEnabled = state;
                mService.GetMenu("Edit").IsEnabled = state;
            }
        }


        /// <summary>
        /// Creates a new device alias.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewDeviceAlias_Click(object sender, EventArgs e)
        {
            if (configService.IsLocked() || configService.IsSignatureChanged() )
            {
                return;
            }
            // Name and ID come from AliasMaxID + 1: with AliasMaxID 4 the alias is Dev_Alias_5
            // with ID 5, and AliasMaxID becomes 5. GiveUpEdit does not lower the counter, so after
            // a given-up alias the next one is Dev_Alias_6.
            DeviceListItem newItem = new DeviceListItem(configService.DeviceTemplate.GetNewDevice());
            newItem.DeviceInfo.DeviceName = "Dev_Alias_" + (configService.AliasMaxID + 1);
            newItem.DeviceInfo.DeviceID = configService.AliasMaxID + 1;
            newItem.Text = "Dev_Alias_" + (configService.AliasMaxID + 1);
            configService.AliasMaxID++;
            newItem.ImageIndex = 5;
            Items.Add(newItem);
            ArrangeIcons();
            // Selected alone, as the Windows label edit does by itself and Mono's does not, so
            // the grid and AfterLabelEdit's Yes branch work on the new item.
            SelectedItems.Clear();
            newItem.Selected = true;
            // Mode New makes AfterLabelEdit add the device to deviceList only once its name is
            // accepted, and remove the item if the user gives up. It is set once both BeginEdit
            // calls have ended the edits before them (a rename still under way, then the first
            // edit of this item), so none of those is taken for the new device.
            newItem.BeginEdit();
            ToolTipInfo ti = resService.GetToolTipInfo("Info.NewDeviceAlias");
            newItem.BeginEdit(); 
            deviceMode = DeviceMode.New;
            // Shows the new-alias balloon tip just below the item being named.
            ShowMessage(newItem, ti);
        }

        public Zallanex.OFS.OFSC.Core.Enums.DeviceMode DeviceMode
        {
            get 
            { 
                return deviceMode;
            }
        }

        private void DeviceListView_MouseUp(object sender, MouseEventArgs args)
        {
            // While locked, with a changed signature or an invalid grid, the context menu is
            // removed; a later right-click in a valid state or a culture change sets it again.
            if (configService.IsLocked() || configService.IsSignatureChanged() || DeviceInfoGridValidator.ValidState == false )
            {
                ContextMenu = null;
                return;
            }
            // During a label edit the menu is left as it is.
            if (deviceMode != DeviceMode.None)
            {
                return ;
            }
            if (args.Button != MouseButtons.Right)
            {
                return ;
            }
            // A right-click with a selection gives the device menu with Copy and Delete enabled;
            // on empty space it gives the view menu, and Paste is kept off until something has
            // been copied.
            if (((DeviceListView)sender).SelectedItems.Count != 0)
            {
                ContextMenu = mService.DeviceContextMenu;
                mService["Copy"].IsEnabled = true ;
                mService["Delete"].IsEnabled = true ;
            }
            else
            {
                ContextMenu = mService.DeviceViewContextMenu;
                if (copiedItem == null)
                {
                    mService["Paste"].IsEnabled = false;
                }
            }
        }
        private void DeviceListView_BeforeLabelEdit(object sender, LabelEditEventArgs args)
        {
            // A mode already set is kept; otherwise the edit is taken as a rename.
            if (deviceMode == DeviceMode.None)
            {
                deviceMode = DeviceMode.Edit;
            }
            IntPtr hwndEdit = IntPtr.Zero;


            // The handle is zero when no edit box exists; when one does, its text is capped at 100
            // characters.
            hwndEdit = NativeMethods.SendMessage(Handle, LVM_GETEDITCONTROL, 0, 0);
            if (hwndEdit != IntPtr.Zero)
            {
                NativeMethods.SendMessage(hwndEdit, EM_LIMITTEXT, 100, IntPtr.Zero);
            }
        }
        private void DeviceListView_AfterLabelEdit(object sender, LabelEditEventArgs args)
        {
            bool error = false;
            string newText = string.Empty;
            string message = string.Empty;
            CheckUnicodeChar CUC = new CheckUnicodeChar();

            // Nothing is checked or changed unless an edit mode is set.
            if (deviceMode == DeviceMode.None)
            {
                return;
            }
            // A null label, as when the edit is cancelled, is checked as the item's current text,
            // so an unchanged new alias is still validated and committed.
            if (args.Label == null)
            {
                //if the label is null then read the previous label
                newText = Items[args.Item].Text;
                newText = newText.Trim();
            }
            else
            {
                newText = args.Label.Trim();
            }

            if (newText == string.Empty)
            {
                message = resService.GetString("Message.EmptyAlias");
                error = true;
            }
            else
            {
                // A failed Unicode check sets error but the checks go on; a duplicate found later
                // replaces its message, so only the duplicate message is shown.
                if (!(CUC.checkUnicodeCharacter(newText)))
                {
                    message = resService.GetString("Message.Unicode1");
                    error = true;
                }
                bool duplicateFound = false;
                // Names are compared without case under the invariant culture, so "dev1" matches
                // "DEV1"; the edited item itself is skipped by reference.
                foreach (DeviceListItem devItem in Items)
                {
                    if (String.Compare(newText, devItem.Text, true, CultureInfo.InvariantCulture) == 0)
                    {
                        duplicateFound = true;
                    }
                    else
                    {
                        duplicateFound = false;
                    }
                    if (duplicateFound && devItem != ((DeviceListView)sender).Items[args.Item])
                    {
                        message = resService.GetString("Message.DuplicateAlias");
                        error = true;
						break;
                    }
                }

                // Invalid characters end the edit at once with an information box. This skips the
                // Yes/No prompt. A New item is given up as Yes gives it up below; otherwise
                // deviceMode is left as it is.
                if (!(DeviceInfo.IsValidName(newText)))
                {
                    message = resService.GetString("Message.InvalidCharacters");
                    MessageBox.Show(message, resService.GetString("Message.AliasError.Caption"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    args.CancelEdit = true;
                    if (deviceMode == DeviceMode.New)
                    {
                        GiveUpEdit(args);
                    }
                    return;
                }
            }
            // Failures of bTip.Hide are ignored. Yes gives up the edit; No cancels this label and
            // starts a new edit on the same item with the mode kept.
            if (error)
            {
                try
                {
                    bTip.Hide();
                }
                catch { }
				DialogResult dr = MessageBox.Show(message + resService.GetString("Message.CancelOperation"), resService.GetString("Message.AliasError.Caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Stop);

				if (dr == DialogResult.Yes)
				{
					GiveUpEdit(args);
				}
				else
				{
					args.CancelEdit = true;
					Items[args.Item].BeginEdit();
				}
			}
			else
			{

				// A new device joins deviceList only here, once its name has been accepted.
				if (deviceMode == DeviceMode.New)
				{
					DeviceInfo device = ((DeviceListItem)Items[args.Item]).DeviceInfo;
					device.DeviceName = newText;
					deviceList.Add(device);
				}
				else
				{
					((DeviceListItem)Items[args.Item]).DeviceInfo.DeviceName = newText;
				}
				// The item keeps the name as accepted, which DeviceInfo has already given it, not
				// the label as typed with the spaces around it, which the duplicate check above
				// would then miss.
				args.CancelEdit = true;
				try
				{
					bTip.Hide();
				}
				catch (Exception)
				{
				}
				// The mode is reset before the event is raised.
				deviceMode = DeviceMode.None;
				deviceStatusChangedHandler(this, new EventArgs());
			}
		}
		/// <summary>
		/// Ends a label edit the user gives up: a New item is removed and the first alias is
		/// selected; the name shown stays as it was.
		/// </summary>
		private void GiveUpEdit(LabelEditEventArgs args)
		{
			// In Edit mode only the mode and the event change, and the cancelled label keeps the
			// old name.
			if (deviceMode == DeviceMode.New)
			{
				// The item being created is the one being edited.
				deviceList.Remove(((DeviceListItem)Items[args.Item]).DeviceInfo);
				// With the new item removed, the first remaining item, if there is one, is
				// selected.
				Items.RemoveAt(args.Item);
				if (Items.Count > 0)
				{
					Items[0].Selected = true;
				}
			}
			deviceStatusChangedHandler(this, new EventArgs());
			args.CancelEdit = true;
			deviceMode = DeviceMode.None;
			ArrangeIcons();
		}
		/// <summary>
		/// Copies the current device to clipboard.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Copy_Click(object sender, EventArgs e)
		{
			// Only the first selected item is copied.
			if (SelectedItems.Count == 0 || configService.IsLocked() || configService.IsSignatureChanged())			
				return;
			copiedItem = (DeviceListItem)(SelectedItems[0]).Clone();
			if (copiedItem != null)
			{
				mService["Paste"].IsEnabled = true;
			}
			else
			{
				mService["Paste"].IsEnabled = false;
			}

		}

		private void MaxNumberOfCopiedAlias(int num)
		{
			// Keeps the largest value passed so far in the static finalNum.
			if(finalNum < num)
				finalNum=num;
		}
		/// <summary>
		/// Pastes the current device to list view.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Paste_Click(object sender, EventArgs e)
		{
			// Names the paste "Copy of " plus the copied name when no item has that text yet.
			// Otherwise it looks at every item starting with that text and takes the part after
			// its last underscore; each numeric suffix n raises finalNum to at least n + 1. With
			// "Copy of Dev" and "Copy of Dev_1" already listed, the paste becomes "Copy of Dev_2";
			// with only "Copy of Dev" it becomes "Copy of Dev_1".
			if (copiedItem == null || configService.IsLocked() || configService.IsSignatureChanged())
				return;
			DeviceListItem newItem = (DeviceListItem)copiedItem.Clone();
			// The item is listed at once, but it joins deviceList only when AfterLabelEdit accepts
			// its name in New mode.
			Items.Add(newItem);
			
			string tmp = "Copy of " + newItem.DeviceInfo.DeviceName.ToString();
			bool flag=false;
			bool notFlag = false;
			foreach(DeviceListItem temp in Items)
			{
				if(temp.Text == tmp)
					notFlag = true;
			}
			if(!notFlag)
			{
				newItem.Text = "Copy of " + newItem.DeviceInfo.DeviceName.ToString();
				newItem.DeviceInfo.DeviceName = "Copy of " + newItem.DeviceInfo.DeviceName.ToString();
			}
			else
			{
				int finalnum=1;
				foreach(DeviceListItem nes in Items)
				{
					if(nes.Text.Contains(tmp))
					{
						int count=Items.Count;
						foreach(DeviceListItem dddd in Items)
						{
							if(dddd.Text.StartsWith(tmp))
							{
								
								if(dddd.Text == tmp)
								{
									flag = true;
								}
								else
								{
									string str1 = "_";
									char[] split1 = str1.ToCharArray();
									String[] Dname = dddd.Text.Split(split1);

									int LengthD = Dname.GetUpperBound(0);

									int originalnum;
									if (Int32.TryParse(Dname[LengthD], out originalnum))
									{
										flag=false;
										MaxNumberOfCopiedAlias(originalnum + 1);
									}
		
								}
								
							}

						}
					}
				}
				if(flag)
				{
					newItem.Text = "Copy of " + newItem.DeviceInfo.DeviceName.ToString() + "_" + finalNum;
					newItem.DeviceInfo.DeviceName = "Copy of " + newItem.DeviceInfo.DeviceName.ToString() + "_" + finalNum;
					finalNum = 1;
				}
				else
				{
					newItem.Text = "Copy of " + newItem.DeviceInfo.DeviceName.ToString() + "_" + finalNum;
					newItem.DeviceInfo.DeviceName = "Copy of " + newItem.DeviceInfo.DeviceName.ToString() + "_" + finalNum;
					finalNum=1;
				}
			}
           
	        // Takes a new ID from AliasMaxID as NewDeviceAlias_Click does.
	        newItem.DeviceInfo.DeviceID = configService.AliasMaxID + 1;
            configService.AliasMaxID++;
            // Selected alone before its label edit, as in NewDeviceAlias_Click.
            SelectedItems.Clear();
            newItem.Selected = true;
            newItem.BeginEdit();
            // Set after BeginEdit, so BeforeLabelEdit first records Edit and this then replaces it
            // with New.
            deviceMode = DeviceMode.New;
            ToolTipInfo ti = resService.GetToolTipInfo("Info.NewDeviceAlias");
            ShowMessage(newItem, ti);
		}

		/// <summary>
		/// Deletes the device from the list view.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Delete_Click(object sender, EventArgs e)
		{
			// Deletes only while the list has focus and no rename is under way; an emptied list
			// disables the menus.
			if (Focused && !(configService.IsLocked()) && !(configService.IsSignatureChanged()) && DeviceMode != DeviceMode.Edit)
			{
				DeleteSelectedDevice();
				if(Items.Count == 0)
					ShowMenus(false);
			}
		}

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
			// While another control has focus, shortcut keys are not passed to the base class,
			// which would otherwise process this control's context menu shortcuts.
			if (!Focused)
				return false ;
			return base.ProcessCmdKey (ref msg, keyData) ;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Mono's label box, a child of this list, takes the Enter that ends the edit in as a
            // line break, in place of the selected name. The Windows box is no child control.
            if (m.Msg == WM_CHAR && (int)m.WParam == (int)Keys.Return)
                return true;
            return base.ProcessKeyPreview(ref m);
        }

		private void Rename_Click(object sender, EventArgs e)
		{
			// Renames only the first selected item.
			if (SelectedItems.Count != 0 && !(configService.IsLocked()) && !(configService.IsSignatureChanged()))
			{
				deviceMode = DeviceMode.Edit;
				SelectedItems[0].BeginEdit();
			}
		}


        private void ShowMessage(DeviceListItem device, ToolTipInfo tInfo)
        {
            // Builds the balloon rectangle in screen coordinates, 70 pixels right of the item's
            // left and one item height below its top. An item at screen (100, 200) sized 60 by 40
            // gives a rectangle at (170, 240), 60 by 40.
            Rectangle r = device.Bounds;
            Point FirstLocation = this.PointToScreen(new Point(r.Left, r.Top));
            Point SecondLocation = this.PointToScreen(new Point(r.Right, r.Bottom));
            r.Width = SecondLocation.X - FirstLocation.X;
            r.Height = SecondLocation.Y - FirstLocation.Y;
            r.X = FirstLocation.X + 70;
            r.Y = FirstLocation.Y + r.Height;
            bTip.TitleIcon = tInfo.ToolTipIcon;
            bTip.Title = tInfo.Title;
            bTip.Text = tInfo.Text;
            bTip.Show();
            bTip.SetBalloonPosition(Utils.MRecttoUREct(r));
        }

		public bool DeleteSelectedDevice()
		{
			// At least one device must remain, so deleting a selection as large as deviceList, or
			// one larger, is refused with a message.
			if (SelectedItems.Count == 0)
				return false;
			if (SelectedItems.Count == deviceList.Count)
			{
				MessageBox.Show (resService.GetString("Message.DeleteLastDevice"));
				return false;
			}
			if ((SelectedItems.Count - 1) == deviceList.Count)
			{
				MessageBox.Show (resService.GetString("Message.DeleteLastDevice"));
				return false;
			}
			DialogResult dr = MessageBox.Show (resService.GetString("Message.RemoveDevice"),
				resService.GetString("Message.RemoveDevice.Caption"), MessageBoxButtons.YesNo);

			if (dr == DialogResult.No)
				return false;
			// The selection is copied to an array first, because removing items changes
			// SelectedItems while the loop runs.
			int numOfItems = SelectedItems.Count;
			ListViewItem[] itemsToBeRemoved = new ListViewItem[numOfItems];
			for (int i = 0; i < numOfItems; i++)
			{
				itemsToBeRemoved[i] = SelectedItems[i];
			}
			for (int i = 0; i < numOfItems; i++)
			{
				deviceList.Remove(((DeviceListItem)itemsToBeRemoved[i]).DeviceInfo);
				Items.Remove(itemsToBeRemoved[i]);
				// DeviceStatusChanged is raised once for each removed device.
				deviceStatusChangedHandler(this, new EventArgs());
			}
			if (Items.Count > 0)
			{
				
				if (Items.Count > 0)
				{
					Items[0].Selected = true;
					Items[0].EnsureVisible();
				}
				this.ArrangeIcons();
				this.AutoArrange = true;
			}
			return true ;
		}

        private void DeviceListView_DoubleClick(object sender, EventArgs e)
        {
            // SetReadOnlyMode turns LabelEdit off, which stops a double-click from renaming.
            if (!LabelEdit)
            {
                return ;
            }
            if (SelectedItems.Count != 0)
            {
                deviceMode = DeviceMode.Edit;
                SelectedItems[0].BeginEdit();
            }
        }

        public void SetReadOnlyMode()
        {
            // A read-only list has no context menu and no label editing.
            ContextMenu = null;
            LabelEdit = false;
        }

        private void DeviceListView_Click(object sender, EventArgs e)
        {
			if(DeviceInfoGridValidator.ValidState == false )
			{
				return;
			}
		}


        #region IStatusUpdate Members

        public void Update()
        {
        }

        #endregion

        private void resService_CultureChanged(object sender, System.EventArgs e)
        {
            // A culture change puts the device context menu back on the list.
            this.ContextMenu = mService.DeviceContextMenu;
        }

        private void DeviceListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection change enables the menus, then Paste is turned off again if nothing
            // has been copied.
            ShowMenus(true);
            if (copiedItem == null)
            {
                mService["Paste"].IsEnabled = false;
            }
        }

	}
}
