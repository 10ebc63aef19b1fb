/*
 * Adds a ToolTip property to every Control and shows each control's ToolTipInfo through one shared
 * native tooltip window, driven by SendMessage. SetToolTip keeps the info per control in a table
 * and hooks the control's handle events. Once a control has a handle, CreateToolTip creates the
 * shared window on first use and adds a tool identified by that control's handle. Clearing the
 * text, or the handle going away for good, unhooks the control and deletes its tool. When a handle
 * is only being recreated, the tool is deleted and HandleCreated adds it back. Show, Hide and
 * ShowAlways switch tracking of tools already added.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;
using Zallanex.OFS.OFSC.Win32;
using Zallanex.OFS.OFSC.Win32.Enums;
using Zallanex.OFS.OFSC.Win32.Structures;

namespace Zallanex.OFS.OFSC.Components
{
    [ProvideProperty("ToolTip", typeof(Control))]
    public class BalloonHoverToolTip : Component, IExtenderProvider
    {
        /// <summary>
        /// These message numbers are assigned once, in the constructor, because the single-byte and
        /// wide-character forms of these messages use different values.
        /// </summary>
        private readonly int TTM_ADDTOOL;
        private readonly int TTM_UPDATETIPTEXT;
        private readonly int TTM_DELTOOL;
                
        private NativeTooltipWindow m_window;
        /// <summary>
        /// Maps each registered Control to its ToolTipInfo. Only controls given non-empty text get
        /// in, and SetTrackActive walks these keys.
        /// </summary>
        private Hashtable m_controls;
        private bool m_active;
        private bool m_showAlways;
 
        private Container components = null;
        private int toolTipLength = 300;

        public BalloonHoverToolTip()
        {
            m_controls = new Hashtable();
            m_active = true;
            m_showAlways = false;
            m_window = new NativeTooltipWindow();
            // A default character size of 1 selects the single-byte message numbers; any other
            // size selects the wide ones.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                TTM_ADDTOOL = 1028;
                TTM_UPDATETIPTEXT = 1036;
                TTM_DELTOOL = 1029;
            }
            else
            {
                TTM_ADDTOOL = 1074;
                TTM_UPDATETIPTEXT = 1081;
                TTM_DELTOOL = 1075;
            }
            InitializeComponent();
        }

     
		public BalloonHoverToolTip(IContainer container) : this() 
        {
            container.Add(this);
            
        }

        protected override void Dispose( bool disposing )
        {

            // The native tooltip window is destroyed on the window's thread only; the finalizer
            // thread must not touch it.
            if (disposing && m_window.Handle !=  IntPtr.Zero)
            {
                m_window.DestroyHandle();
            }
            
            base.Dispose( disposing );

        }

	    private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
		}

        [Category("Misc")]
        [DefaultValue(true)]
        [Description("Determines if the tooltip is active.  Tips will not appear if the ToolTip is not active.")]
        public bool Active
        {
            get 
            {
                return m_active;
            }
            set 
            {
                // A message is sent only on a real change. If the native window does not exist
                // yet, CreateWindowHandle sends the stored value when it creates the window.
                if (m_active != value)
                {
                    m_active = value;
                    if (m_window.IsHandleCreated)
						NativeMethods.SendMessage(m_window.Handle, NativeMethods.TTM_ACTIVATE, value ? 1 : 0, 0);


                }
            }
        }
        //Set the tool tip  length
        public int ToolTipLength
        {
            get
            {
                return toolTipLength;
            }
            set
            {
                // This value is read only in CreateToolTip, where it is sent as the window's
                // maximum tip width, so a new value takes effect when the next tool is added.
                toolTipLength = value;
            }
        }

 
        [Category("Misc")]
        [DefaultValue(false)]
        [Description("If true, tips are always displayed, even if the mouse is not over the control")]
        public bool ShowAlways
        {
            get
            {
                return m_showAlways;
            }
            set
            {
                if (value != m_showAlways)
                {
                    m_showAlways = value;
                    if (m_window.IsHandleCreated)
                    {
                        SetTrackActive();
                    }
                }
            }
        }

               
        [DefaultValue("")]
        public ToolTipInfo GetToolTip(Control control)
        {
            // The Hashtable indexer yields null for a control that was never registered or has
            // been removed, so callers get null rather than an exception.
            ToolTipInfo tooltipInfo = (ToolTipInfo)m_controls[control];
			return tooltipInfo;
		}

        public void SetToolTip(Control control, string text)
        {
            SetToolTip(control,new ToolTipInfo("OFS Config", text, TooltipIcon.Info));
        }

		public void SetToolTip(Control control, ToolTipInfo tooltipInfo)
		{
			if (control == null)
            {
				throw new ArgumentNullException("control");
			}
			// There are four cases. A new control with text is registered; a new control with
			// empty text is ignored; a known control with empty text is removed; a known control
			// with text has its text updated.
			bool isNewControl = !m_controls.ContainsKey(control);
			bool textIsEmpty = (tooltipInfo.Text == null) || (tooltipInfo.Text.Length == 0);
			if (isNewControl)
			{
				if (!textIsEmpty)
				{
					m_controls[control] = tooltipInfo;
					// In design mode the info is stored, but no handle events are hooked and no
					// native tool is made.
					if (DesignMode)
                    {	
						return;
					}
					control.HandleCreated += new EventHandler(HandleCreated);
					control.HandleDestroyed += new EventHandler(HandleDestroyed);
					// A control that already has a handle will not raise HandleCreated for it, so
					// the handler is called directly to add the tool now.
					if (control.IsHandleCreated)
                    {
						this.HandleCreated(control, EventArgs.Empty);
					}
				}
			}
			else if (textIsEmpty)
            {
                RemoveControl(control);
			}
			else
            {
                UpdateControlText(control, tooltipInfo);
			}
		}

        public void Hide(Control ctrl)
        {
			TOOLINFO tOOLINFO = GetToolInfo(ctrl, "OFS");
			NativeMethods.SendMessage(m_window.Handle, NativeMethods.TTM_TRACKACTIVATE, 0, ref tOOLINFO);

        }
       
        public void Show(Control ctrl)
        {
			TOOLINFO tOOLINFO = GetToolInfo(ctrl, "OFS");
			// Any non-zero wParam turns tracking on and 0 (as in Hide) turns it off; -1 is used
			// here.
			NativeMethods.SendMessage(m_window.Handle, NativeMethods.TTM_TRACKACTIVATE, -1, ref tOOLINFO);
        }
        private TOOLINFO GetToolInfo(Control control, string text)
        {
			return GetToolInfo(control, text, 0);
        }

        /// <summary>
        /// TTF_IDISHWND marks uId as a window handle, so every tool is keyed by its control's
        /// handle. Add, update, delete and track messages find the same tool only while that handle
        /// is unchanged.
        /// </summary>
        private TOOLINFO GetToolInfo(Control control, string text, int flags)
        {
			TOOLINFO result = new TOOLINFO(flags);
			result.flags |= NativeMethods.TTF_IDISHWND;
			result.uId = control.Handle;
			result.text = text;
			return result;
        }
		
		bool IExtenderProvider.CanExtend(object extendee)
		{
			return extendee is Control;
		}
        private void HandleCreated(object sender, EventArgs e)
        {
			CreateToolTip((Control) sender);
        }
		
		private void HandleDestroyed(object sender, EventArgs e)
        {
			Control control = (Control) sender;
			if (control.RecreatingHandle)
			{
				// The handle comes back, so only the native tool goes; HandleCreated re-adds it.
				if (m_window.IsHandleCreated)
				{
					TOOLINFO tOOLINFO = GetToolInfo(control, null);
					NativeMethods.SendMessage(m_window.Handle, TTM_DELTOOL, 0, ref tOOLINFO);
				}
				return;
			}
			// A handle destroyed for good ends the registration: the events are unhooked, the
			// table entry goes and the native tool is deleted.
			RemoveControl(control);
        }

        private void SetTrackActive()
        {
			foreach (Control ctrl in m_controls.Keys)
			{
				TOOLINFO tOOLINFO = GetToolInfo(ctrl,null);
				NativeMethods.SendMessage(m_window.Handle, NativeMethods.TTM_TRACKACTIVATE, m_showAlways ? 1 : 0, ref tOOLINFO);
			}
			
		}

        private void CreateToolTip(Control control)
        {
			CreateWindowHandle(control);
			ToolTipInfo toolTipInfo = GetToolTip(control);
			TOOLINFO tOOLINFO = GetToolInfo(control, toolTipInfo.Text, 16);



			// The title is copied to unmanaged memory because the message after TTM_ADDTOOL passes
			// it as a pointer. SendMessage returns only after the window has handled the message,
			// so the memory can be freed at the end.
			IntPtr mem = Marshal.StringToHGlobalAuto(toolTipInfo.Title);

			NativeMethods.SendMessage(m_window.Handle, NativeMethods.TTM_SETMAXTIPWIDTH, 0, new IntPtr(toolTipLength));

			NativeMethods.SendMessage(m_window.Handle, TTM_ADDTOOL, 2, ref tOOLINFO);

			NativeMethods.SendMessage(m_window.Handle, 1057, 2, mem);

			NativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(m_window, m_window.Handle), NativeMethods.TTM_SETDELAYTIME, 3, 750);
			NativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(m_window, m_window.Handle), NativeMethods.TTM_SETDELAYTIME, 1, 750);

			Marshal.FreeHGlobal(mem);
        }

        private void UpdateControlText(Control control, ToolTipInfo tInfo)
        {
			// The info is stored even when the control has no handle, so CreateToolTip reads the
			// new text later. Only the text is pushed to an existing tool; the title and icon are
			// read only in CreateToolTip.
			m_controls[control] = tInfo;
			if (control.IsHandleCreated) {
				TOOLINFO tOOLINFO = GetToolInfo(control, tInfo.Text);
				NativeMethods.SendMessage(m_window.Handle, TTM_UPDATETIPTEXT, 2, ref tOOLINFO);
			}

        }

        private void RemoveControl(Control control)
        {
			// Removing a newly built delegate works because delegates with the same target and
			// method compare equal.
			control.HandleCreated -= new EventHandler(HandleCreated);
			control.HandleDestroyed -= new EventHandler(HandleDestroyed);
			m_controls.Remove(control);
			if (m_window.IsHandleCreated) 
            {
				TOOLINFO tOOLINFO = GetToolInfo(control,null);
				NativeMethods.SendMessage(m_window.Handle, TTM_DELTOOL, 0,ref tOOLINFO);
			}
        }

		private void CreateWindowHandle(Control control)
		{
			// The window is parented to the parent of the first control whose tool is created. The
			// stored active and ShowAlways settings are sent here because the setters skipped
			// sending while no window existed.
			if (!m_window.IsHandleCreated) {
				m_window.CreateHandle(control.Parent);
				NativeMethods.SendMessage(m_window.Handle, NativeMethods.TTM_ACTIVATE, m_active ? 1 : 0, 0);
				if (m_showAlways) {
					SetTrackActive();
				}
			}
		}

    }

}
