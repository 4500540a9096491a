using System;
using System.Windows;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.IO;
using System.ServiceProcess;

namespace MysticLight
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public class App : Application
    {
        public Window_MysticLight window_MysticLight;
        public Window_Information window_Information;
        public bool Support_MB = false;
        public bool Support_ASUS_MB = false;
        public bool Support_VGA = false;
        public System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;

        public Class_Fun_VGA Fun_VGA;
        public Class_Fun_MB Fun_MB;
        public Class_INI class_ini;
        private Class_ParseCfg ParseCfg;
        public bool bInformationOpen = false;
        public window_LED_JLED window_LED_JLED;
        public double Screen_DPI = 1;

        [DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultLangID")]
        private static extern UInt16 GetSystemDefaultLangID();
        public string CurrentWorkPath = "";

        public string Current_LCID = "";
        [DllImport("User32.dll")]
        private static extern int GetSystemMetrics(int nIndex);

        private void notifyIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.window_MysticLight != null)
                {
                    window_MysticLight.Visibility = Visibility.Visible;
                }
                if (this.window_Information != null && bInformationOpen == true)
                {
                    window_Information.Visibility = Visibility.Visible;
                }
                

            }
        }

        private void notifyIcon_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            notifyIcon.Visible = true;
        }

        public bool App_Status = true;
        public Class_INI iniFile = new Class_INI(@"C:\MSI\MSIMysticLight\IsoSetting.cfg");

        public void CloseAPP(object sender, EventArgs e)
        {
            
            
            if (this.Support_VGA == true) 
            {
                this.Fun_VGA.Init_Control_Illumination_All = false;
                this.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.NoAnimation;
                this.Fun_VGA.Destroy();
            }
            this.App_Status = false;

            if(this.Support_MB == true)
            {
                
                this.window_MysticLight.LoadData();
                int iPELRAVELMsgB = 0;
                int iPELRAVELMsgG = 0;
                int iPELRAVELMsgL = 0;
                if (window_MysticLight.iSelectedColor == 1) iPELRAVELMsgB = 15;
                if (window_MysticLight.iSelectedColor == 3) { iPELRAVELMsgB = 15; iPELRAVELMsgG = 15; }
                if (window_MysticLight.iSelectedColor == 2) iPELRAVELMsgG = 15;
                if (window_MysticLight.iSelectedColor == 6) { iPELRAVELMsgG = 15;iPELRAVELMsgL = 15; }
                if (window_MysticLight.iSelectedColor == 4) iPELRAVELMsgL = 15;
                if (window_MysticLight.iSelectedColor == 5) { iPELRAVELMsgB = 15; iPELRAVELMsgL = 15; }
                if (window_MysticLight.iSelectedColor == 7) { iPELRAVELMsgB = 15; iPELRAVELMsgG = 15; iPELRAVELMsgL = 15; }
                Fun_MB.LEDControl(0x15);
                Fun_MB.SetColorMode(iPELRAVELMsgB, iPELRAVELMsgG, iPELRAVELMsgL);
            }
            System.Environment.Exit(0);
        }

        public void IconExitAPP(object sender, EventArgs e)
        {
            notifyIcon.Visible = false;
            App_Status = false;
            window_MysticLight.Button_Close_Click(null, null);
        }

        public void ShowMessageBox(string Content)
        {
            MessageBox.Show(Content, "PELRAVEL Mystic Light");
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            SetLanguageDictionary();
            Class_StorageSpace.IsoPath = iniFile.IniReadValue("Info", "Path", "");
            CurrentWorkPath = System.AppDomain.CurrentDomain.BaseDirectory;

            int dpi = GetSystemMetrics(0);/*透過Windows API的方式 取得目前的真實DPI解析度 */
            int width = (int)SystemParameters.MaximizedPrimaryScreenWidth;
            Screen_DPI = dpi / SystemParameters.PrimaryScreenWidth;


            this.window_Information = new Window_Information(this);

            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.contextMenuStrip.Items.Add(new System.Windows.Forms.ToolStripMenuItem("Exit", null, new EventHandler(IconExitAPP)));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon();
            this.notifyIcon.Text = "PELRAVEL Mystic Light";
            this.notifyIcon.Icon = new System.Drawing.Icon(GetResourceStream(new Uri(@"pack://application:,,,/Images/MysticLight.ico")).Stream);
            this.notifyIcon.Visible = true;
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(notifyIcon_MouseDoubleClick);
            this.notifyIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(notifyIcon_MouseMove);
            this.class_ini = new Class_INI("C:\\MSI\\MSIMysticLight\\MSIMysticLight.cfg");
            this.ParseCfg = new Class_ParseCfg(this);
            this.ParseCfg.ParseCfgFile();
            this.Fun_MB = new Class_Fun_MB(this);
            this.Support_MB = Fun_MB.Compare_Support_MB(ParseCfg.List_Motherboard);
            
            this.Fun_MB.cli = new ServiceClient("MSI_MYSTICLIGHTSERVICE");
            
            this.Fun_VGA = new Class_Fun_VGA(this);
            Support_VGA = Fun_VGA.Compare_Support_VGA(ParseCfg.List_Graphics, ParseCfg.List_GraphicsNumber);
            if (Support_VGA == true)
            {
                if (Fun_VGA.Init_VGA() == false)
                {
                    Support_VGA = false;
                }
            }
            if (Support_MB == false && Support_VGA == false)
            {
                CloseAPP(null, null);
            }

            this.window_LED_JLED = new window_LED_JLED(this);

            this.window_MysticLight = new Window_MysticLight(this);
            this.window_MysticLight.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // The window stays hidden until the tray icon shows it; its handle is made now so
            // that the message hook registered on SourceInitialized runs.
            new System.Windows.Interop.WindowInteropHelper(this.window_MysticLight).EnsureHandle();

            string CommandStr = string.Empty;
            for (int i = 0; i < e.Args.Length; i++)
            {
                CommandStr = CommandStr + e.Args[i];
            }
            if (CommandStr == "/PELRAVEL_Kill")
            {
                Fun_MB.Init_MB();
                Fun_VGA.Init_VGA();
                CloseAPP(null, null);
            }
        }
        private void SetLanguageDictionary()
        {
            UInt16 lcid = GetSystemDefaultLangID();
            Current_LCID = lcid.ToString();
            ResourceDictionary dict = new ResourceDictionary();
            try
            {
                dict.Source = new Uri(@"Langs\" + Current_LCID + @".xaml",
                    UriKind.Relative);
            }
            catch (Exception)
            {
                dict.Source = new Uri(@"Langs\1033" + @".xaml",
                    UriKind.Relative);
            }

            if (dict.Source != null)
            {
                Resources.MergedDictionaries.Add(dict);
            }
        }


        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            this.Startup += new System.Windows.StartupEventHandler(Application_Startup);
        }

        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.STAThreadAttribute()]
        public static void Main()
        {
            MysticLight.App app = new MysticLight.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
