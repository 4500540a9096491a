/*
 * Sets up a tray-resident WPF lighting-control application. On startup it loads a language
 * dictionary chosen by the system default language ID, kills a running LED_Keeper process, builds
 * the tray icon and its Exit menu, and parses a config file to decide motherboard and
 * graphics-card support. It then opens the main window. The public fields are shared state that
 * the other classes reach through the App reference passed to their constructors. CloseAPP is the
 * one teardown path: it resets graphics lighting, may restart an ASUS service, and ends the
 * process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Runtime.InteropServices;

namespace MysticLight
{
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Returns the system default LANGID, which SetLanguageDictionary turns into a dictionary
        /// file name.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = false)]
        static extern ushort GetSystemDefaultLangID();

        /// <summary>
        /// Index 0 is SM_CXSCREEN, the primary screen width in physical pixels.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        static extern int GetSystemMetrics(int nIndex);

        public Window_MysticLight window_MysticLight;
        public Window_Information window_Information;
        public window_LED_JLED window_LED_JLED;
        public Class_INI class_ini;
        public Class_Fun_VGA Fun_VGA;
        public Class_Fun_MB Fun_MB;
        Class_ParseCfg ParseCfg;

        public string CurrentWorkPath = "";
        public bool Support_MB = false;
        public bool Support_ASUS_MB = false;
        public bool Support_VGA = false;
        /// <summary>
        /// Written only inside CloseAPP, from the installed-services scan.
        /// </summary>
        public bool ASUS_Service_Active = false;

        public System.Windows.Forms.NotifyIcon notifyIcon;
        System.Windows.Forms.ContextMenuStrip contextMenuStrip;

        /// <summary>
        /// When false, double-clicking the tray icon restores only the main window.
        /// </summary>
        public bool bInformationOpen = false;
        /// <summary>
        /// Ratio of physical pixels to WPF device-independent units, for example 2560 / 1706.67 =
        /// 1.5 at 150% scaling, and 1 before startup computes it.
        /// </summary>
        public double Screen_DPI = 1;
        public string Current_LCID = "";
        /// <summary>
        /// Cleared by both exit paths so other code can tell the app is shutting down.
        /// </summary>
        public bool App_Status = true;
        public Class_INI iniFile = new Class_INI(@"C:\MSI\MSIMysticLight\IsoSetting.cfg");
        

        private void notifyIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (window_MysticLight != null)
                    window_MysticLight.Visibility = Visibility.Visible;
                if ((window_Information != null) && (bInformationOpen))
                    window_Information.Visibility = Visibility.Visible;
            }
                
        }

        private void notifyIcon_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Sets the icon visible again on each hover over it.
            notifyIcon.Visible = true;
        }

        public void CloseAPP(object sender, EventArgs e)
        {
            // Fun_VGA is only touched when Support_VGA is true, which needs startup to have
            // created it.
            if (Support_VGA == true)
            {
                Fun_VGA.Init_Control_Illumination_All = false;
                Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.NoAnimation;
                Fun_VGA.Destroy();
            }

            if (window_MysticLight != null)
            {
                window_MysticLight.Visibility = Visibility.Collapsed;
                window_Information.Visibility = Visibility.Collapsed;
            }
            notifyIcon.Dispose();
            App_Status = false;
            // Constructing the controller does not need the service to exist. Its Status is read
            // only after the scan below finds the service installed.
            ServiceController ASUS_Service = new ServiceController("AsRogAuraService");
            ServiceController[] Status_ServiceName = System.ServiceProcess.ServiceController.GetServices();
            // A match sets the flag and stops the loop, and each non-matching entry resets it to
            // false. An empty service list leaves the earlier value.
            foreach (ServiceController Status in Status_ServiceName)
            {
                if(Status.ServiceName== "AsRogAuraService")
                {
                    ASUS_Service_Active = true;
                    break;
                }
                else
                {
                    ASUS_Service_Active = false;
                }
            }
            // The service is started only if it is installed, currently stopped and an ASUS board
            // is supported.
            if (Support_ASUS_MB == true && ASUS_Service_Active == true)
            {
                if (ASUS_Service.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    ASUS_Service.Start();
                }
            }
            
            // Does not return, so no caller's code after CloseAPP runs.
            Environment.Exit(0);
        }

        public void IconExitAPP(object sender, EventArgs e)
        {
            notifyIcon.Visible = false;
            App_Status = false;
            // Exit is routed through the main window's close handler with null sender and args, so
            // that handler must accept nulls.
            window_MysticLight.Button_Close_Click(null, null);
        }

        public void ShowMessageBox(string Content)
        {
            System.Windows.MessageBox.Show(Content, "Contoso Mystic Light");
        }

        void Application_Startup(object sender, StartupEventArgs e)
        {
            SetLanguageDictionary();
            // Reads the "Info"/"Path" value, which defaults to an empty string when absent.
            Class_StorageSpace.IsoPath = iniFile.IniReadValue("Info", "Path", "");

            // Only the first matching process is killed. If none is running, nothing happens.
            Process[] processesByName = Process.GetProcessesByName("LED_Keeper");
            if (processesByName.Length > 0)
            {
                processesByName[0].Kill();
            }

            //Current work Path
            CurrentWorkPath = AppDomain.CurrentDomain.BaseDirectory;

            int DPIWidth = GetSystemMetrics(0);
            Screen_DPI = DPIWidth / SystemParameters.PrimaryScreenWidth;

            //Window_Information
            window_Information = new Window_Information(this);

            System.Windows.Forms.ToolStripMenuItem Exit_Menu = 
            new System.Windows.Forms.ToolStripMenuItem("Exit", null, new System.EventHandler(IconExitAPP));

            contextMenuStrip = new ContextMenuStrip();
            contextMenuStrip.Items.Add(Exit_Menu);

            notifyIcon = new System.Windows.Forms.NotifyIcon();
            notifyIcon.Text = "Contoso Mystic Light";
            Stream iconStream = System.Windows.Application.GetResourceStream(new Uri(@"pack://application:,,,/Images/MysticLight.ico")).Stream;
            notifyIcon.Icon = new System.Drawing.Icon(iconStream);
            notifyIcon.Visible = true;
            notifyIcon.ContextMenuStrip = contextMenuStrip;
            notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(notifyIcon_MouseDoubleClick);
            notifyIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(notifyIcon_MouseMove);

            //Read Graphics Cfg File
            class_ini = new Class_INI(@"C:\MSI\MSIMysticLight\MSIMysticLight.cfg");
            // ParseCfgFile fills the motherboard and graphics lists that the support checks below
            // read, so it must run before them.
            ParseCfg = new Class_ParseCfg(this);
            ParseCfg.ParseCfgFile();

            //Init Motherboard
            Fun_MB = new Class_Fun_MB(this);
            Support_MB = Fun_MB.Compare_Support_MB(ParseCfg.List_Motherboard);
            Fun_MB.cli = new ServiceClient("MSI_MYSTICLIGHTSERVICE");

            //Init VGA
            Fun_VGA = new Class_Fun_VGA(this);
            Support_VGA = Fun_VGA.Compare_Support_VGA(ParseCfg.List_Graphics, ParseCfg.List_GraphicsNumber);
            if (Support_VGA == true)
            {
                // A supported card can still be dropped here when initialization fails.
                Support_VGA = Fun_VGA.Init_VGA();
            }

            if ((Support_MB == false) && (Support_VGA == false))
            {
                System.Windows.MessageBox.Show("The platform does not support this application.", "Contoso Mystic Light");
                // CloseAPP exits the process, so the window creation below never runs when neither
                // device is supported.
                CloseAPP(null,null);
            }

            window_LED_JLED = new window_LED_JLED(this);

            window_MysticLight = new Window_MysticLight(this);
            window_MysticLight.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // Only exactly one argument equal to "--min" sets IsMin. Any other argument list still
            // shows the window.
            if (e.Args != null && e.Args.Length == 1)
            {
                if (e.Args[0].Equals("--min"))
                {
                    window_MysticLight.IsMin = true;
                    window_MysticLight.Show();
                    notifyIcon.Visible = true;
                }
                else
                {
                    window_MysticLight.Show();
                }
            }
            else
            {
                window_MysticLight.Show();
            }
        }

        void SetLanguageDictionary()
        {
            ushort Key = GetSystemDefaultLangID();
            Current_LCID = Key.ToString();
            // Translation of dictionary
            ResourceDictionary dict = new ResourceDictionary();

            try
            {
                // For LANGID 1031 this builds "Langs\1031.xaml". If loading fails, the catch falls
                // back to the 1033 file.
                dict.Source = new Uri("Langs\\" + Current_LCID + ".xaml", UriKind.Relative);
            }
            catch
            {
                dict.Source = new Uri("Langs\\1033.xaml", UriKind.Relative);
            }

            // Adding the dictionary to the application resources makes its strings available to
            // every window.
            if (dict.Source != null)
            {
               Resources.MergedDictionaries.Add(dict);
            }
        }
    }
}
