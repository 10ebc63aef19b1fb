/*
 * Starts the OFS configuration tool as a single-instance Windows Forms application. Main
 * classifies the OS by major version, checks for another running copy and verifies that required
 * libraries and resource files exist. It then calls Run1 to register and initialize the
 * configuration, resource and menu services through ServiceManager, shows a splash screen and runs
 * MainForm. Static fields carry state between these steps: IsVista selects which files are
 * required, while shouldExit and ExitApplication are flags consulted along the way. A second copy
 * only reports that another instance is running, and it does so only when IsVista is false.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.GUI.Dialogs;
using ZallanexStyleCET;
using System.Threading;
using Zallanex.OFS.OFSC.Win32.Structures;

namespace Zallanex.OFS.OFSC
{
    public class StartUp
    {
        #region Static members
        /// <summary>
        /// Indicates a failure in loading services
        /// </summary>
        private static bool shouldExit = false;
        #endregion

        // IMP --> To identify if the OS is Vista
        public static bool ExitApplication = false;
        public static bool IsVista = false;
        // END
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "MessageBox")]
        public static extern int MBox(int handle, string message, string caption, int type);
        [STAThread]
        private static void Main()
        {
            System.OperatingSystem osInfo = System.Environment.OSVersion;
            Version ver = osInfo.Version; //For getting the OS Version
            object test = ver.Major; //For Calculating the Major Version of OS
            OsVersionInfoEx oe = new OsVersionInfoEx();

            // The boxed Major value is parsed back to an int. Any major version above 5 sets
            // IsVista true, whatever product type oe holds. For example, a 6.1 system gives major
            // 6 and true, and a 5.1 system gives 5 and false.
            if (Int32.Parse(test.ToString()) > 5)
            {
                if (Int32.Parse(test.ToString()) == 6)
                {
                    if (oe.wPType == 1)
                    {
                        IsVista = true; // WorkStation
                    }
                    else if (oe.wPType == 3)
                    {
                        IsVista = true;
                    }
                    else
                    {
                        IsVista = true;
                    }
                }
                else
                {
                    IsVista = true;
                }
            }
            else
            {
                IsVista = false;
            }

            // Only the first instance subscribes OnExit, so only the process that acquired the
            // mutex releases it when the application exits.
            if (IsFirstInstance())
            {
                Application.ApplicationExit += new EventHandler(OnExit);
            }
            else
            {
                //Don't start a new instance of the app
                if (IsVista == false)
                {
                    // Before the message is shown, the second copy registers and initializes the
                    // same services as Run1, because the localized text comes from
                    // ResResourceService after LoadResourcesInitial.
                    ServiceManager.Services.AddService(new MultiConfigService());
                    ServiceManager.Services.AddService(new ResResourceService());
                    ServiceManager.Services.AddService(new MenuService());
                    IService service = ServiceManager.Services.GetService(typeof(IConfigService));
                    service.Initialize += new EventHandler(service_Initialize);
                    MultiConfigService.ServiceBreakAccured += new EventHandler(MultiConfigService_ServiceBreakAccured);
                    ServiceManager.Services.InitializeServices();
                    ResResourceService resService = (ResResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
                    resService.LoadResourcesInitial();
                    MessageBox.Show(resService.GetString("Message.OtherApplication"));
                }
                return;
            }

            ArrayList test1 = new ArrayList(10);
            test1.Add(new ErrorInfo("Test1", "Test Link", 1));
            test1.Add(new ErrorInfo("Test2", "Test Link", 0));


            SplashScreenZallanex.SetTitleForeColor(Color.White);
            SplashScreenZallanex.SetTextForeColor(Color.FromArgb(255, 209, 0));


            Utils.CleanUpTemp();
            // The libraries and resource files are looked up in the current folder, while
            // DeviceConfig.dll and Config.xml are looked up in the common application data path.
            bool flag_CommandBar = (File.Exists(Utils.GetCurrentFolder() + "CommandBar.dll"));
            bool flag_ReportPrinting = (File.Exists(Utils.GetCurrentFolder() + "ReportPrinting.dll"));
            bool flag_ZallanexWinForms = (File.Exists(Utils.GetCurrentFolder() + "Zallanex.Windows.Forms.dll"));
            bool flag_DeviceConfig = (File.Exists(Utils.GetCommonAppDataPath() + "DeviceConfig.dll"));
            bool flag_Config = (File.Exists(Utils.GetCommonAppDataPath() + "Config.xml"));


            bool flag_StartPage = true;

            string resourcesPath = @".\Resources";
            // The current folder string is concatenated directly with the relative ".\Resources"
            // part, with no separator added between them, so it is used exactly as
            // GetCurrentFolder returns it.
            string stringResPath = Utils.GetCurrentFolder() + resourcesPath + Path.DirectorySeparatorChar + "StringResources.resources";
            bool flag_StringRes = (File.Exists(stringResPath));

            string bitmapResPath = Utils.GetCurrentFolder() + resourcesPath + Path.DirectorySeparatorChar + "BitmapResources.resources";
            bool flag_BitmapRes = (File.Exists(bitmapResPath));

            // When IsVista is false, DeviceConfig.dll and Config.xml are not required. Otherwise
            // every flag must be true. Any missing file shows the corrupt-installation dialog and
            // ends Main before any service is started.
            if (IsVista == false)
            {
                if (!flag_CommandBar || !flag_ReportPrinting || !flag_ZallanexWinForms
                    || !flag_StartPage || !flag_StringRes || !flag_BitmapRes)
                {
                    MessageBoxEx.Display(" Corrupt Installation", "Required System files are missing from this setup, Please reinstall the application !!", MessageButtons2.Exit
                        , null, ImageType.Corrupt);
                    return;
                }
            }
            else
            {
                if (!flag_CommandBar || !flag_ReportPrinting || !flag_ZallanexWinForms || !flag_DeviceConfig || !flag_Config
                     || !flag_StartPage || !flag_StringRes || !flag_BitmapRes)
                {
                    MessageBoxEx.Display(" Corrupt Installation", "Required System files are missing from this setup, Please reinstall the application !!", MessageButtons2.Exit
                        , null, ImageType.Corrupt);
                    return;
                }
            }

            // The handler is attached before Run1, so unhandled exceptions on the UI thread from
            // service startup onward go to BugDialog.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            if (shouldExit)
                return;

            Run1();

            SplashScreenZallanex.Show(5000, "OFS Configuration Tool", null, "a SoCollaborative software",
                Properties.Resources.icon1, /*logo */null, Color.FromArgb(177, 0, 67), false);
            Thread.Sleep(500);
            // If ExitApplication is set by this point, Main returns without ever constructing
            // MainForm.
            if (ExitApplication)
                return;
            try
            {
                // Any exception from constructing MainForm or escaping Application.Run reaches the
                // catch below, which closes the splash and reports a corrupt installation.
                MainForm mform = new MainForm();
                SplashScreenZallanex.CloseForm();
                Application.Run(mform);
            }
            catch (System.Exception)
            {
                SplashScreenZallanex.CloseForm();
                MessageBoxEx.Display(" Corrupt Installation", "Required System files are missing , Please reinstall the application !!", MessageButtons2.Exit
                    , null, ImageType.Corrupt);

            }
        }
        private static void mform_Load(object sender, EventArgs e)
        {
            SplashScreenZallanex.CloseForm();
        }
        private static void Run1()
        {
            ServiceManager.Services.AddService(new MultiConfigService());
            ServiceManager.Services.AddService(new ResResourceService());
            ServiceManager.Services.AddService(new MenuService());
            // The config service's Initialize event is hooked before InitializeServices so that a
            // failed service sets shouldExit. Removing it afterwards works because two delegates
            // for the same static method compare equal.
            IService service = ServiceManager.Services.GetService(typeof(IConfigService));
            service.Initialize += new EventHandler(service_Initialize);
            MultiConfigService.ServiceBreakAccured += new EventHandler(MultiConfigService_ServiceBreakAccured);
            ServiceManager.Services.InitializeServices();
            // An early return here skips installing the message filter and resetting
            // ConfigChanged.
            if (ExitApplication)
                return;
            service.Initialize -= new EventHandler(service_Initialize);

            Application.AddMessageFilter(new filter());

            MultiConfigService configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
            // ConfigChanged is set false after all services have initialized, so MainForm starts
            // with the configuration marked unchanged.
            configService.ConfigChanged = false;
        }
        private static Mutex _Mutex;
        private static FileStream _LockFile;

        private static bool IsFirstInstance()
        {
            // WaitOne with a zero timeout never blocks. It returns true only if this process
            // acquires the named mutex immediately.
            _Mutex = new Mutex(false, "SingletonApp Mutext");
            bool isFirst = false;
            isFirst = _Mutex.WaitOne(TimeSpan.Zero, false);
            // Under Mono a named mutex is seen by its own process only, so the first copy also
            // locks a file that every process sees; the lock ends with the process.
            _LockFile = new FileStream(Path.Combine(Path.GetTempPath(), "SingletonApp Mutext"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                // Locking the first byte throws IOException when another process already holds
                // that range. In that case the result is false even if the mutex wait succeeded.
                _LockFile.Lock(0, 1);
            }
            catch (IOException)
            {
                isFirst = false;
            }
            return isFirst;
        }

        private static void OnExit(object sender, EventArgs args)
        {
            // OnExit runs only in the first instance, which is the one whose WaitOne returned
            // true.
            _Mutex.ReleaseMutex();
            _Mutex.Close();
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ResResourceService resService = (ResResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
            // The dialog shows the localized bug message, followed by the exception text and its
            // stack trace separated by a blank line.
            new BugDialog(resService.GetString("Message.BugFound"), e.Exception.ToString() + "\n\n" + e.Exception.StackTrace).ShowDialog();
        }

        /// <summary>
        /// Called when a services is initialized to check for errors.
        /// </summary>
        private static void service_Initialize(object sender, EventArgs e)
        {
            // This handler is the only place that sets shouldExit, and nothing in this class sets
            // it back to false.
            if (((ServiceEventArgs)e).ServiceFailed)
                shouldExit = true;
        }

        private static void MultiConfigService_ServiceBreakAccured(object sender, EventArgs e)
        {
            // The static event is subscribed in both startup paths, so any break reported by
            // MultiConfigService closes the splash screen.
            SplashScreenZallanex.CloseForm();
        }
    }


    public class filter : IMessageFilter
    {
        /// <summary>
        /// Returning false lets every message continue to normal dispatch, so installing this
        /// filter changes no message handling.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            int j = m.Msg;
            return false;
        }
    }
}
