/*
 * Shows a Win32 balloon tooltip over a Windows Forms control and takes it down again. Show stores
 * the texts and optionally disables the parent's top-level window. It then hooks that form's
 * Activated, Deactivate and Move events, destroys any earlier tooltip window, rebuilds it in
 * CreateTool and turns tracking on through Display. CreateTool registers one tracking tool in the
 * nested MessageTool window, sets its width, title and icon, and places the stem with
 * SetBalloonPosition. Hide undoes Show, and runs on a click in the balloon or on any of the hooked
 * form events. Under Mono, a Show that would disable the parent uses a plain Windows Forms tooltip
 * instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Win32;
using Zallanex.OFS.OFSC.Win32.Structures;
using Zallanex.OFS.OFSC.Win32.Enums;
using Zallanex.OFS.OFSC;


namespace Zallanex.OFS.OFSC.Components
{
    public class BaloonMessageToolTip:IDisposable 
    {

        private const int SWP_NOOWNERZORDER = 0x200;
        public const int SWP_NOZORDER = 4;
        /// <summary>
        /// Holds the ANSI or the wide form of the add-tool message, chosen once in the constructor
        /// to match the runtime's default character size.
        /// </summary>
        private readonly int TTM_ADDTOOL;
        private readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        private readonly IntPtr HWND_TOP = new IntPtr(0);
        // Dö le nouveau Toolitip de win32
        private TOOLINFO ti = new TOOLINFO(0);

        /// <summary>
        /// Largest width in pixels sent with TTM_SETMAXTIPWIDTH, so longer text wraps onto more
        /// lines instead of widening the balloon.
        /// </summary>
        private int m_maxWidth = 250;
        // Texte par défaut
        private string m_text = "OFS Config";
        // Titre par défaut
        private string m_title = "Press F1 for Help";

        // Le parent
        private Control m_parent;
        // L'icone situé en haut à gauche
        private TooltipIcon m_titleIcon;

        // le positionnement dans la fenêtre
        private BalloonAlignment m_align;

        /// <summary>
        /// Both flags are read only in CreateTool, where they add TTF_ABSOLUTE and TTF_CENTERTIP,
        /// so a change takes effect at the next Show.
        /// </summary>
        private bool m_absPosn;
        private bool m_centerStem;

        /// <summary>
        /// Wires a click in the balloon window to Hide; the native window itself is made later, by
        /// CreateTool.
        /// </summary>
        public BaloonMessageToolTip()
        {
            m_tool = new MessageTool();
            m_tool.DeActivate += new DeActivateEventHandler(this.Hide);

            // A default character size of 1 means ANSI marshalling, so the ANSI add-tool message
            // matches how the TOOLINFO text is laid out; otherwise the wide message is used.
            if (Marshal.SystemDefaultCharSize == 1)
                TTM_ADDTOOL = NativeMethods.TTM_ADDTOOLA;
            else
                TTM_ADDTOOL = NativeMethods.TTM_ADDTOOLW;
        }

        public BaloonMessageToolTip(Control parent)
            : this()
        {
            m_parent = parent;
        }


        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~BaloonMessageToolTip()
        {
            Dispose(false);

        }

        #region IDisposable Members

        public void Dispose()
        {
            /*
           * Call the virtual Dispose method. 
           * Pass true to signify that this is a user
           * invoked call to Dispose. 
           */
            Dispose(true);
            // Prevent the object from being placed onto the
            // finalizer queue since we don't need to call
            // the destructor
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;

        /// <summary>
        /// Hides only while the tooltip window still has a handle; disposed is set either way, so a
        /// second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (m_tool.Handle.ToInt32() != 0)
                    Hide();
            }
            disposed = true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Title, TitleIcon, Text, Align and the positioning flags reach the native tooltip only
        /// when CreateTool runs, so changing them while a balloon is shown has no effect until the
        /// next Show.
        /// </summary>
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public TooltipIcon TitleIcon
        {
            get { return m_titleIcon; }
            set { m_titleIcon = value; }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public Control Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        public BalloonAlignment Align
        {
            get { return m_align; }
            set { m_align = value; }
        }

        public bool UseAbsolutePositioning
        {
            get { return m_absPosn; }
            set { m_absPosn = value; }
        }

        public bool CenterStem
        {
            get { return m_centerStem; }
            set { m_centerStem = value; }
        }
        #endregion

        #region Methods


        // Création du Tooltip Win32
        private void CreateTool()
        {

            // Describes the window MessageTool.CreateHandle makes: a popup of the common tooltip
            // class in balloon style with a close button, shown even when its owner is inactive,
            // and with ampersands kept as typed.
            CreateParams parms = new CreateParams();
            // Nom de la classe Win32
            parms.ClassName = NativeMethods.TOOLTIPS_CLASS;
            parms.Caption = string.Empty;

            // styles 
            parms.Style = NativeMethods.WS_POPUP | NativeMethods.TTS_ALWAYSTIP | NativeMethods.TTS_NOPREFIX | NativeMethods.TTS_BALLOON | NativeMethods.TTS_CLOSE;
            // Création du tooltip
            m_tool.CreateHandle(parms);

            // Construction des paramètres win32 du tooltip
            ti = new TOOLINFO(0);
            // cbSize must hold the marshalled size of the structure, which the control uses to
            // tell TOOLINFO layouts apart.
            ti.cbSize = Marshal.SizeOf(ti);

            // TTF_TRACK makes the balloon appear only through TTM_TRACKACTIVATE, at the point
            // given by TTM_TRACKPOSITION, rather than on mouse hover; TTF_IDISHWND marks uId as a
            // window handle.
            ti.flags = NativeMethods.TTF_IDISHWND | NativeMethods.TTF_SUBCLASS | NativeMethods.TTF_TRACK | NativeMethods.TTF_PARSELINKS;

            if (m_absPosn) ti.flags |= NativeMethods.TTF_ABSOLUTE;
            if (m_centerStem) ti.flags |= NativeMethods.TTF_CENTERTIP;


            ti.uId = m_tool.Handle;

            ti.text = m_text;      // texte

            // Precondition: Parent must be set before Show, since its handle and its top-level
            // control are used from here on.
            ti.hwnd = m_parent.Handle;  // Handle du controle hôte
            // Coordonnées du toolip. 
            NativeMethods.GetClientRect(m_parent.Handle, ref ti.rect);
            NativeMethods.ClientToScreen(m_parent.Handle, ref ti.rect);

            IntPtr hWnd = m_parent.TopLevelControl.Handle;


            // Puts the tooltip in the topmost z-order without moving, sizing or activating it, so
            // focus stays in the form.
            NativeMethods.SetWindowPos(m_tool.Handle, HWND_TOPMOST, 0,
               0, 0, 0, NativeMethods.SWP_NOACTIVATE | NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOMOVE);
            // Allocation mémoire pour Win32 et envoi de notre Message pour la création du tooltip
            IntPtr ptrTI = Marshal.AllocHGlobal(Marshal.SizeOf(ti));
            // The unmanaged copy is what the control reads; fDeleteOld is false because the block
            // was just allocated.
            Marshal.StructureToPtr(ti, ptrTI, false);
            NativeMethods.SendMessage(m_tool.Handle, TTM_ADDTOOL, 0, ptrTI);

            // Reads the structure back after TTM_ADDTOOL, so ti, which Display copies later,
            // matches what was registered; its rect is then used to place the balloon.
            ti = (TOOLINFO)Marshal.PtrToStructure(ptrTI, typeof(TOOLINFO));


            NativeMethods.SendMessage(m_tool.Handle, NativeMethods.TTM_SETMAXTIPWIDTH, 0, new IntPtr(m_maxWidth));



            // The title lives in unmanaged memory only for this message and is freed at the end of
            // the method; the icon enum's values 0 to 3 go out as the wParam icon number.
            IntPtr ptrTitle = Marshal.StringToHGlobalAuto(m_title);
            NativeMethods.SendMessage(m_tool.Handle, NativeMethods.TTM_SETTITLEW, (int)m_titleIcon, ptrTitle);

            // Positioning comes after the tool is added, since TTM_TRACKPOSITION applies to the
            // registered tracking tool.
            SetBalloonPosition(ti.rect);

            Marshal.FreeHGlobal(ptrTI);
            Marshal.FreeHGlobal(ptrTitle);
        }

        /// <summary>
        /// Picks a point from the rectangle according to Align and packs it into one int for
        /// TTM_TRACKPOSITION. For TopMiddle with left 100, top 40 and right 200, x = 100 + 200 / 2
        /// = 200 and y = 40. An Align value outside the eight cases leaves the point at 0, 0.
        /// </summary>
        public void SetBalloonPosition(RECT rect)
        {
            int loWord = 0;
            int hiWord = 0;
            switch (m_align)
            {
                case BalloonAlignment.TopLeft:
                    loWord = rect.left;
                    hiWord = rect.top;
                    break;
                case BalloonAlignment.TopMiddle:
                    loWord = rect.left + (rect.right / 2);
                    hiWord = rect.top;
                    break;
                case BalloonAlignment.TopRight:
                    loWord = rect.left + rect.right;
                    hiWord = rect.top;
                    break;
                case BalloonAlignment.LeftMiddle:
                    loWord = rect.left;
                    hiWord = rect.top + (rect.bottom / 2);
                    break;
                case BalloonAlignment.RightMiddle:
                    loWord = rect.left + rect.right;
                    hiWord = rect.top + (rect.bottom / 2);
                    break;
                case BalloonAlignment.BottomLeft:
                    loWord = rect.left;
                    hiWord = rect.top + rect.bottom;
                    break;
                case BalloonAlignment.BottomMiddle:
                    loWord = rect.left + (rect.right / 2);
                    hiWord = rect.top + rect.bottom;
                    break;
                case BalloonAlignment.BottomRight:
                    loWord = rect.left + rect.right;
                    hiWord = rect.top + rect.bottom;
                    break;
            }

            int i = MAKELONG(loWord, hiWord);
            IntPtr ptr = new IntPtr(i);
            NativeMethods.SendMessage(m_tool.Handle, NativeMethods.TTM_TRACKPOSITION, 0, ptr);
        }

        // Affiche ou cache de Tooltip
        void Display(int show)
        {
            // Sends TTM_TRACKACTIVATE with show as wParam: 0 turns tracking off, and Show passes
            // -1 to turn it on. The TOOLINFO copy identifies the tool, and any exception ends the
            // call without being reported.
            try
            {
                IntPtr ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(ti));
                Marshal.StructureToPtr(ti, ptr, false);
                // With no window yet nothing is sent, so a Display before the first CreateTool
                // only allocates and frees the copy.
                if (m_tool.Handle != IntPtr.Zero)
                {

                    NativeMethods.SendMessage(m_tool.Handle, NativeMethods.TTM_TRACKACTIVATE, show, ptr);
                }
                Marshal.FreeCoTaskMem(ptr);


            }
            catch (Exception)
            {
            }
        }

        
        public void Hide()
        {
            if (m_parent!=null)
            {
                // A null TopLevelControl throws here; the exception is caught so the rest of the
                // teardown still runs.
                try
                {
                    // activation du parent
                    m_parent.TopLevelControl.Enabled = true;
                }
                catch (Exception)
                {
                }
                // Desactive les evènements du parents
                RemoveParentEvents();
                
            }
            // Tracking is turned off before DestroyHandle, while the handle is still valid.
            Display(0);
            if (m_tool!=null)
            m_tool.DestroyHandle();
        }


        /// <summary>
        /// Packs two values: loWord 200 and hiWord 50 give (50 &lt;&lt; 16) | 200 = 3277000. Only
        /// loWord is masked to 16 bits, so a negative hiWord fills the upper bits with its sign.
        /// </summary>
        private int MAKELONG(int loWord, int hiWord)
        {
            int result;
            result = (hiWord << 16) | (loWord & 0xffff);
            return result;
        }
        #endregion
        // Gère la désactivation et l'activation des contrôles liés au controles hôte
        public void BindParentEvents()
        {
            
            // Only a Form top level gets these handlers; with any other top level the balloon
            // closes only through a click in it, Hide or Dispose.
            if (m_parent!=null)
            if (m_parent.TopLevelControl is Form)
            {
                Form form = m_parent.TopLevelControl as Form;
                // Activating, deactivating or moving the form all call Hide, because a tracking
                // balloon stays at the screen point it was given.
                form.Activated += new EventHandler(Control_Activated);

                form.Deactivate += new EventHandler(Control_Deactivate);
                form.Move += new EventHandler(ParentFormMove);
            }

        }

        public void RemoveParentEvents()
        {
            if (m_parent !=null)
            if (m_parent.TopLevelControl is Form)
            {
                Form form = m_parent.TopLevelControl as Form;
                // Removing with new delegates works because delegates compare equal when their
                // target and method match; each call removes one subscription.
                form.Activated -= new EventHandler(Control_Activated);

                form.Deactivate -= new EventHandler(Control_Deactivate);
                form.Move -= new EventHandler(ParentFormMove);
            }

        }

        /// <summary>
        /// Shows without disabling the parent window.
        /// </summary>
        public void Show()
        {
            Show(false);
        }

        private ToolTip monoTip = new ToolTip();

        public void Show(bool disableParent)
        {
            // Mono has no Win32 tooltip control to show the balloon, and a window disabled behind
            // a balloon nobody sees stays disabled, so there such a balloon is a Windows Forms
            // tooltip under the control, which leaves the window as it is and goes by itself.
            if (disableParent && Type.GetType("Mono.Runtime") != null)
            {
                // Text and title come from the same fields the Win32 balloon uses, so every Show
                // overload behaves the same way here.
                monoTip.ToolTipTitle = m_title;
                monoTip.Show(m_text, m_parent, 0, m_parent.Height, 5000);
                return;
            }
            // A disabled top-level window takes no input until Hide enables it again.
            if (m_parent!=null)
            {
                if (disableParent)
                {
                    m_parent.TopLevelControl.Enabled = false;
                }
            }
            // Handlers are added on every Show and removed only in Hide, through
            // RemoveParentEvents.
            BindParentEvents();
            // The earlier balloon is turned off and its window destroyed before a new one is
            // built, so each Show registers one tool with the current settings.
            Display(0);
            m_tool.DestroyHandle();
            CreateTool();
            Display(-1);
        }

        /// <summary>
        /// Keeps the current Align and sets only the texts and icon before showing.
        /// </summary>
        public void Show(string text, string title, TooltipIcon icon, bool disableParent)
        {
            m_text = text;
            m_title = title;
            this.TitleIcon = icon;
            Show(disableParent);
        }

        public void Show(string text, string title, TooltipIcon icon,BalloonAlignment bAlign, bool disableParent)
        {
            m_align = bAlign;
            m_text = text;
            m_title = title;
            this.TitleIcon = icon;
            Show(disableParent);
        }
        /// <summary>
        /// Like the overload above, but never disables the parent.
        /// </summary>
        public void Show(string text, string title,TooltipIcon icon)
        {
            m_text = text;
            m_title = title;
            this.TitleIcon = icon;
            Show(false);
        }
        #region handler evenements 



        void Control_Deactivate(object sender, EventArgs e)
        {
          
            Hide();

        }
        void ParentFormMove(object sender, EventArgs e)
        {
            Hide();
        }
        void Control_Activated(object sender, EventArgs e)
        {

            Hide();
        }
        #endregion

        /// <summary>
        /// Parameterless, so the instance method Hide can be attached directly to
        /// MessageTool.DeActivate.
        /// </summary>
        public delegate void DeActivateEventHandler();

        #region Nested type: Classe pour récupérer les messages win32
        // Sert à gérer le fait que l'on puisse cliquer sur le tolltip.
        internal class MessageTool : NativeWindow
        {
            /// <summary>
            /// Raised on a left button press inside the tooltip window; the owner attaches Hide to
            /// it.
            /// </summary>
            public event DeActivateEventHandler DeActivate;
            private const int WM_LBUTTONDOWN = 0x201;

            /// <summary>
            /// Mono's NativeWindow.DestroyHandle takes every window for a control's and throws on
            /// this one; the window is then let go instead, so Show and Hide can run again.
            /// </summary>
            public override void DestroyHandle()
            {
                try
                {
                    base.DestroyHandle();
                }
                catch (InvalidCastException)
                {
                    ReleaseHandle();
                }
            }


            /// <summary>
            /// DeActivate runs before base processing; exceptions from either are caught and
            /// dropped, so none escapes the window procedure.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                try
                {
                    // clic sur le tooltip.
                    if (m.Msg == WM_LBUTTONDOWN)
                        if (DeActivate != null)
                            DeActivate();

                    base.WndProc(ref m);
                }
                catch (Exception)
                {
                }

            }




        }
        #endregion


        /// <summary>
        /// Wraps the native tooltip window; it is created once in the constructor, and each Show
        /// destroys and recreates its handle.
        /// </summary>
        private MessageTool m_tool;
        
    }
}
