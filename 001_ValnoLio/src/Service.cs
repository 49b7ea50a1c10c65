/*
 * Runs the agent either as a Windows service or, when started interactively or on Linux, as a
 * console process that calls OnStart, waits for a line on standard input and then calls OnStop.
 * OnStart reads settings through IniHandler into the static Setting class and points Logger at a
 * log directory. It then starts a BaxiAgentWorker and, only when DelegateCommunication is 1, a
 * RenneVoWorker whose terminal callbacks are forwarded to the first worker's Core. In interactive
 * mode a tray icon offers hiding and showing the console window by reparenting it, opening a
 * multiterminal configuration window on its own STA thread, and exiting. The static window handles
 * and menu items are set in OnStart and used afterwards by the static click handlers.
 */
using System;
using System.ComponentModel;
using MultiterminalConfiguration;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using ValnoLio.HandleBaxiMessages;
using ValnoLio.HandleConnectionRequest;
using ValnoLio.Log;
using ValnoLio.Properties;
using Timer = System.Threading.Timer;
using ValnoLio.PropertyHandlers;
using ValnoLio.Miscellaneous;

namespace ValnoLio{
    public class ValnoLio : ServiceBase{
        
        /// <summary>
        /// Created only in interactive mode; CleanExit hides it before ending the process.
        /// </summary>
        private static NotifyIcon notifyIcon;
        /// <summary>
        /// Main window handle of this process, captured once in OnStart and reparented by every
        /// ResizeWindow call.
        /// </summary>
        private static IntPtr processHandle;
        /// <summary>
        /// The two parents used by ResizeWindow: the shell window when hiding and the desktop
        /// window when showing.
        /// </summary>
        private static IntPtr WinShell;
        private static IntPtr WinDesktop;
        private static MenuItem HideMenu, RestoreMenu, MultiTerminalConfig;
        /// <summary>
        /// Volatile because it is assigned on the background STA thread started by
        /// Open_Multiterminal_Config rather than on the thread that created the tray menu.
        /// </summary>
        private static volatile Multiterminal _multiterminal;
        private BaxiAgentWorker agentWorker;
        private RenneVoWorker renneVoWorker;
        private IniHandler inihandler;
        private System.ComponentModel.IContainer components;
        private EventLog eventLog1;
        /// <summary>
        /// Becomes true only on Windows, and falls back to false if the event source cannot be
        /// checked or created; every eventLog1 write checks it first.
        /// </summary>
        private bool WindowsEventLoggingEnabled=false;
        public ValnoLio(string[] args){
            // InitializeComponent already creates eventLog1; the Windows branch below replaces it
            // with a new instance.
            InitializeComponent();

            if (this.inihandler == null){
                inihandler = new IniHandler();
            }

            if (Environment.UserInteractive){
                Console.Title = Application.ProductName;
            }

            if (!Misc.IsRunningLinux()){
                WindowsEventLoggingEnabled = true;
                eventLog1 = new EventLog();
                try{
                    // SourceExists and CreateEventSource can throw without administrative rights;
                    // any such exception goes to the catch below and disables event logging for
                    // this run.
                    if (!EventLog.SourceExists("BaxiAgent")){
                        Log.Logger.Msg("Try to create Log source BaxiAgent");
                        EventLog.CreateEventSource("BaxiAgent","ValnoLioLog");
                        Log.Logger.Msg("Creating log source BaxiAgent OK");
                    }
                }
                catch{
                    Log.Logger.Msg("Error creating Windows Event log. Start at least once as Local Administrator to create log source. Disabling event logging for this session");
                    
                    if (Environment.UserInteractive){
                        MessageBox.Show("Error creating Windows Event log." + Environment.NewLine + 
                        "Start at least once as Local Administrator to create log source. " + Environment.NewLine + 
                        "Disabling event logging for this session", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    WindowsEventLoggingEnabled = false;
                }
                // Source and Log are set even when logging was disabled, so the object is
                // configured but never written to.
                eventLog1.Source = "BaxiAgent";
                eventLog1.Log = "ValnoLioLog";
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll", SetLastError = false)]
        private static extern IntPtr GetShellWindow();
        [DllImport("user32.dll", SetLastError = false)]
        private static extern IntPtr GetDesktopWindow();

        protected override void OnStart(string[] args){
            if (Environment.UserInteractive){
                notifyIcon = new NotifyIcon();
                notifyIcon.Icon = Resources.IconBaxiAgent;
                notifyIcon.Text = "BaxiAgent";
                notifyIcon.Visible = true;
                ContextMenu menu = new ContextMenu();
                HideMenu = new MenuItem("Hide", Minimize_Click );
                RestoreMenu = new MenuItem("Show", Maximize_Click );
                MultiTerminalConfig = new MenuItem("Multiterminal Config", Open_Multiterminal_Config);
                menu.MenuItems.Add(RestoreMenu);
                menu.MenuItems.Add(HideMenu);
                menu.MenuItems.Add(MultiTerminalConfig);
                menu.MenuItems.Add(new MenuItem("Exit", CleanExit));
                notifyIcon.ContextMenu = menu;
                // When started from a console this is the console window; the value read here is
                // reused by every later ResizeWindow call.
                processHandle = Process.GetCurrentProcess().MainWindowHandle;
                WinShell = GetShellWindow();
                WinDesktop = GetDesktopWindow();
                // The window starts hidden: Restore false parents it to the shell window and
                // enables only the Show item.
                ResizeWindow(false);
            }

            if (Misc.IsRunningLinux()){
                Logger.DirectoryDelimiter = "/";
            }
            else {
                Logger.DirectoryDelimiter = "\\";
            }

            // An empty LogPath entry falls back to a logfiles folder next to the executable on
            // Linux or a fixed folder on drive C under Windows.
            Setting.BaxiAgentLogPath = inihandler.GetIniFileEntryValueStr("LogPath");
            if (Setting.BaxiAgentLogPath == string.Empty){
                //Default if nothing is configured
                if (Misc.IsRunningLinux()){
                    Setting.BaxiAgentLogPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/logfiles";
                }
                else{
                    Setting.BaxiAgentLogPath = "C:\\baxi\\logfiles";
                }
            }
            Logger.LogDir = Setting.BaxiAgentLogPath;

            if (!Misc.IsRunningLinux()){
                // Reports START_PENDING with a 100000 ms wait hint to the service control manager
                // before the workers are started.
                ServiceStatus serviceStatus = new ServiceStatus();
                serviceStatus.dwCurrentState = ServiceState.SERVICE_START_PENDING;
                serviceStatus.dwWaitHint = 100000;
                SetServiceStatus(this.ServiceHandle, ref serviceStatus);

                if (WindowsEventLoggingEnabled){
                    eventLog1.WriteEntry("BaxiAgent Started");
                }

                Logger.Msg(string.Format("BAXI.Agent - Version {0} <C> Examplesoft",System.Reflection.Assembly.GetExecutingAssembly().GetName().Version));
                Logger.CynoliaAgentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
       
            // The main worker is created and run before DelegateCommunication, RenneVoPort and
            // EnableTls are read and defaulted below.
            agentWorker = new BaxiAgentWorker();
            agentWorker.Run();

            if (this.inihandler == null){
                inihandler = new IniHandler();
            }
            Setting.DelegateCommunication = inihandler.GetIniFileEntryValueInt("DelegateCommunication");
            // A value of -1 is treated as unset and replaced by the default. The same applies to
            // RenneVoPort (6004) and EnableTls (0).
            if (Setting.DelegateCommunication == -1){
                Setting.DelegateCommunication = 0;
            }

            Setting.RenneVoPort = inihandler.GetIniFileEntryValueInt("RenneVoPort");
            if (Setting.RenneVoPort == -1){
                Setting.RenneVoPort = 6004; // Use the proper default port value
            }
            Setting.EnableTls = inihandler.GetIniFileEntryValueInt("EnableTls");
            if (Setting.EnableTls == -1){
                Setting.EnableTls = 0;
            }

            
            // The second worker starts only when DelegateCommunication is exactly 1. Its callbacks
            // forward to agentWorker.Core, so agentWorker must already exist.
            if (Setting.DelegateCommunication == 1){
                renneVoWorker = new RenneVoWorker();
                // The two delegates route auto-connected terminals and received terminal ids from
                // this worker into agentWorker.Core.
                renneVoWorker.Run(new TerminalHandlingEvent(HandleAutoConnectedTerminal), new TerminalIdReceivedEventHandler(HandleTerminalIdReceived));
            }

            if (System.Environment.UserInteractive){
                // Application.Run without a form runs a message loop on this thread so the tray
                // icon and its menu respond; it returns only after Application.Exit.
                System.Windows.Forms.Application.Run();
            }

            if (!Misc.IsRunningLinux()){
                // Reports SERVICE_RUNNING once the startup steps above have returned.
                ServiceStatus serviceStatus = new ServiceStatus();
                serviceStatus.dwCurrentState = ServiceState.SERVICE_RUNNING;
                SetServiceStatus(this.ServiceHandle, ref serviceStatus);
            }
        }



        /// <summary>
        /// Called from the core worker. Relies on agentWorker having been created earlier in OnStart.
        /// </summary>
        private void HandleAutoConnectedTerminal(object term, bool toAdd){
            agentWorker.Core.HandleAutoConnectedTerminal(term, toAdd);
        }

        /// <summary>
        /// Forwards a terminal id from the second worker to the core; like the method above it
        /// needs agentWorker to exist.
        /// </summary>
        private void HandleTerminalIdReceived(object term){
            agentWorker.Core.SetTerminalId(term);
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool SetServiceStatus(IntPtr handle, ref ServiceStatus serviceStatus);

   
        /// <summary>
        /// Creates C:\baxi\BaxiIniFiles if needed and copies every *.ini file from a BaxiIniFiles
        /// folder beside the executable into it, overwriting files of the same name.
        /// </summary>
        private void CreateBaxiIniFilesFolder(){
            String NewBaxiIniDir = @"C:\baxi\BaxiIniFiles";
            DirectoryInfo di = new DirectoryInfo(NewBaxiIniDir);
            try {
                if (!di.Exists) {
                    di.Create();
                }
                
                // Removing \bin\Debug makes a debug build read the project folder instead of the
                // build output, e.g. ...\Project\bin\Debug becomes ...\Project\BaxiIniFiles.
                String BaseBaxiIniDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Replace(@"\bin\Debug", "") + @"\BaxiIniFiles";
                DirectoryInfo diSource = new DirectoryInfo(BaseBaxiIniDir);

               foreach (FileInfo srcFile in diSource.GetFiles("*.ini")) {
                    File.Copy(srcFile.FullName, (NewBaxiIniDir + "\\" + srcFile.Name), true);
                }

            }catch (Exception dirException){
                // Failures in creating the folder or copying are written to the console and not
                // rethrown, so once one copy fails the remaining files are skipped.
                Console.Write("CreateLogDir failed:" + dirException.ToString());
            }
        }
        
        /// <summary>
        /// Writes the stopping and stopped event-log entries around StopListening, each only when
        /// event logging stayed enabled.
        /// </summary>
        protected override void OnStop(){
            if (WindowsEventLoggingEnabled){
                eventLog1.WriteEntry("BaxiAgent Stopping", EventLogEntryType.Information);
            }
            Log.Logger.Msg("OnStop");
                // Requires OnStart to have created agentWorker.
                agentWorker.StopListening();
                if (WindowsEventLoggingEnabled){
                    eventLog1.WriteEntry("BaxiAgent Stopped", EventLogEntryType.Information);
                }
                Log.Logger.Msg("BaxiAgent Stopped");
        }

        /// <summary>
        /// Startup and Stop without service
        /// </summary>
        /// <param name="args"></param>
        internal void TestStartupAndStop(string[] args){
            // OnStart runs on this thread; in interactive mode it blocks in the message loop, so
            // ReadLine and OnStop are reached only after that loop ends.
            OnStart(args);
            Console.ReadLine();
            OnStop();
        }

        /// <summary>
        /// Hides the icon first so it does not stay in the tray, then ends the process with exit
        /// code 1 without passing through OnStop.
        /// </summary>
        private static void CleanExit(object sender, EventArgs e){
            notifyIcon.Visible = false;
            Logger.Msg("BaxiAgent CleanExit");
            Application.Exit();
            Environment.Exit(1);
        }
        //only re-hides the window - removes from taskbar
        private static void Minimize_Click(object sender, EventArgs e){  ResizeWindow(false); }
        //only unhides the window - doesn't show in the taskbar
        private static void Maximize_Click(object sender, EventArgs e){  ResizeWindow(true); }

        /// <summary>
        /// Each click starts a new background thread, so several configuration windows can be open
        /// at once and none of them keeps the process alive.
        /// </summary>
        private void Open_Multiterminal_Config(object sender, EventArgs e){
            Thread bThread;
            bThread = new Thread(new ThreadStart(() =>{
                StartMultiterminalConfigWindow();
            }));

            bThread.IsBackground = true;
            // Windows Forms windows need a single-threaded apartment, and the apartment state must
            // be set before Start.
            bThread.SetApartmentState(ApartmentState.STA);
            bThread.Start();
        }
        
        [STAThread]
        private static void StartMultiterminalConfigWindow(){
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            _multiterminal = new Multiterminal();
            // A window whose connect retry was declined has closed itself already, as Program
            // finds too.
            if (!_multiterminal.IsConnected)
                return;
            _multiterminal.BringToFront();
            // Gives this thread its own message loop for the window; it returns when the window
            // closes and the thread then ends.
            Application.Run(_multiterminal);
        }

        /// <summary>
        /// Restore true parents the window to the desktop window, false to the shell window, and
        /// flips which of Show and Hide is enabled so only the opposite action is offered.
        /// </summary>
        private static void ResizeWindow(bool Restore = true){
            if (Restore){
                RestoreMenu.Enabled = false;
                HideMenu.Enabled = true;
                SetParent(processHandle, WinDesktop); 
            }
            else{
                RestoreMenu.Enabled = true;
                HideMenu.Enabled = false;
                SetParent(processHandle, WinShell); }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing){
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent(){
            this.eventLog1 = new System.Diagnostics.EventLog();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
            // 
            // ValnoLio
            // 
            this.ServiceName = "ValnoLio";
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();

        }

    }
    
    static class Program{
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args){
            // Interactive sessions and Linux both take the console path, since ServiceBase.Run
            // needs the Windows service control manager.
            if (Environment.UserInteractive || Misc.IsRunningLinux()){
                ValnoLio service = new ValnoLio(args);
                service.TestStartupAndStop(args);
            }else{
                ServiceBase[] ServicesToRun;
                // The service control manager later calls OnStart and OnStop on this single
                // instance.
                ServicesToRun = new ServiceBase[] { new ValnoLio(args) };
                ServiceBase.Run(ServicesToRun);
            }
        }
    }
}
