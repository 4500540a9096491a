/*
 * Builds the lighting control window. The constructor first keeps only one instance running, then
 * reads the board product code and the graphics adapter LED capabilities. From these it fills the
 * option combo boxes and lays out the controls differently for each product code and each adapter
 * LED type. Per-zone mode, style and colour state lives in fifteen-slot arrays, and a seven-entry
 * palette whose values, not positions, go into iSelectedColor. When Support_MB is set and
 * Support_ASUS_MB is not, it probes attached peripherals and memory modules, sets detection flags
 * and writes what it finds to the shared ini file. ReInitSupportDevice and LoadData run last, so
 * they see the finished layout and every flag.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using System.Diagnostics;
using System.Runtime.InteropServices;
using MsiGskFX;
using Microsoft.Win32;

namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Handle-sized value that starts as IntPtr.Zero; this constructor never reads or assigns
        /// it.
        /// </summary>
        IntPtr retInt = IntPtr.Zero;
        /// <summary>
        /// Mode applied when the whole set of LEDs is driven together; it starts at ON.
        /// </summary>
        Class_Fun_VGA.LEDMode Window_Combo_AllLEDMode = Class_Fun_VGA.LEDMode.ON;
        /// <summary>
        /// Per-zone arrays sized 15 and indexed by zone slot. The constructor fills every slot with
        /// ON, NoAnimation and Yellow, then turns slot 6 off and makes it White.
        /// </summary>
        Class_Fun_VGA.LEDMode[] Window_Combo_LEDMode = new Class_Fun_VGA.LEDMode[15];
        /// <summary>
        /// Public, so other classes can read or set the per-zone style for each of the 15 slots.
        /// </summary>
        public Class_Fun_VGA.illuminationmode[] Window_Combo_illuminationmode = new Class_Fun_VGA.illuminationmode[15];
        Class_Fun_VGA.ColorMode[] Window_Combo_Color = new Class_Fun_VGA.ColorMode[15];
        /// <summary>
        /// Two separate colour-mode fields: one for the combo selection and one for the colour the
        /// window currently shows. The constructor sets both to Yellow together with the yellow
        /// Canvas_CurrentColor fill.
        /// </summary>
        Class_Fun_VGA.ColorMode Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
        Class_Fun_VGA.ColorMode Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Red;

        /// <summary>
        /// Per-zone channel values, 15 slots each, public so collaborators can read them. The
        /// constructor writes 32/1/1 into slot 1 for RGB adapters and into slots 7 to 14 for boards
        /// that pass the peripheral probe.
        /// </summary>
        public int[] LED_ColorR = new int[15];
        public int[] LED_ColorG = new int[15];
        public int[] LED_ColorB = new int[15];
        /// <summary>
        /// Default colour selections for the music effect; both start at 2.
        /// </summary>
        int Extend_Music_iSelectedColor = 2;
        int Music_iSelectedColor = 2;

        /// <summary>
        /// Start-up flags, all true at first. Before exiting, the duplicate-instance path sets
        /// First_Open to false, and the later First_Open checks decide whether initialisation and
        /// the first Apply_GTX1 run.
        /// </summary>
        bool Style = true;
        bool Extend_Style = true;
        bool First_Open = true;
        bool First_Load = true;
        /// <summary>
        /// Last on/off mode taken from CheckBox_OnOff; it starts at ON.
        /// </summary>
        Class_Fun_VGA.LEDMode CheckBox_OnOff_bool = Class_Fun_VGA.LEDMode.ON;
        /// <summary>
        /// Public extend-header mode, starting at ON, read together with combobox_Extend_LED.
        /// </summary>
        public Class_Fun_VGA.LEDMode Window_Combo_ExtendLEDMode = Class_Fun_VGA.LEDMode.ON;

        //Device
        public IntPtr deviceGSKB = IntPtr.Zero;
        /// <summary>
        /// Native handles from the keyboard and mouse Open calls. IntPtr.Zero means not opened, and
        /// the probe clears bGSKB/bGSMS when Open returns Zero.
        /// </summary>
        public IntPtr deviceGSMS = IntPtr.Zero;
        /// <summary>
        /// Created together with the window, so it is never null once construction has started.
        /// </summary>
        public GH70 gh70 = new GH70();
        /// <summary>
        /// Defaults for that device's logo and DPI switches and its colour. Channel 32 with 1/1
        /// follows the same pattern used for every other device colour here.
        /// </summary>
        int DS300_LOGO = 1, DS300_DPI = 1, DS300_ColorR = 32, DS300_ColorG = 1, DS300_ColorB = 1;
        /// <summary>
        /// Four-character product code cut from the board product string at construction. It stays
        /// empty when Support_MB is false, so every product-code comparison below fails.
        /// </summary>
        public string sMB_Product = "";
        /// <summary>
        /// SSID of the first WMI graphics entry. It is set only when Support_VGA is true and is
        /// otherwise empty.
        /// </summary>
        string sVGA_Product = "";

        /// <summary>
        /// Holds a value from m_colorList, not a list position. The default 3 is the yellow entry
        /// (position 1); the product branch that starts on the seventh button sets it to 7 (white).
        /// </summary>
        int iSelectedColor = 3;
        int iColorAll = 3;
        int iColorGTX1 = 3;
        int iColorGTX2 = 3;
        /// <summary>
        /// Starts at 240. It drops to 190 once a second supported adapter is found.
        /// </summary>
        int iSleepAll = 240;
        /// <summary>
        /// Resource keys indexed by on/off. Position 0 is Off and position 1 is On, which matches
        /// combobox_led item order and its default SelectedIndex of 1.
        /// </summary>
        string[] led = { "StringDataOff", "StringDataOn" };
        /// <summary>
        /// Eleven style resource keys. The constructor adds only the first five to combobox_style;
        /// Music and CPU temperature are added by key in specific product or adapter branches.
        /// </summary>
        string[] style = { "StringDataNoAnimation", "StringDataBreathing", "StringDataFlashing", "StringDataDoubleflashing", "StringDataRandom", "StringDataMusic", "StringDataMarquee", "StringDataMeteor", "StringDataStack", "StringDataRainbow", "StringDataLightning" };
        //Device
        //CoolMaster_KB
        Class_Fun_VGA.LEDMode CoolMaster_KB_LEDMode = Class_Fun_VGA.LEDMode.ON;
        /// <summary>
        /// Per-device mode and colour defaults for each peripheral family. The repeated 32/1/1
        /// triple is the same start colour used for every device.
        /// </summary>
        int CoolMaster_KB_ColorR = 32, CoolMaster_KB_ColorG = 1, CoolMaster_KB_ColorB = 1;

        //GSKILL_KB
        Class_Fun_VGA.LEDMode GSKILL_KB_LEDMode = Class_Fun_VGA.LEDMode.ON;
        int GSKILL_KB_ColorR = 32, GSKILL_KB_ColorG = 1, GSKILL_KB_ColorB = 1;

        //GSKILL_MS
        Class_Fun_VGA.LEDMode GSKILL_MS_LEDMode = Class_Fun_VGA.LEDMode.ON;
        int GSKILL_MS_ColorR = 32, GSKILL_MS_ColorG = 1, GSKILL_MS_ColorB = 1;

        //CORSAIR_KB
        Class_Fun_VGA.LEDMode CORSAIR_KB_LEDMode = Class_Fun_VGA.LEDMode.ON;
        /// <summary>
        /// Style for this device kept as an MSIStyleId rather than the Class_Fun_VGA enums, and
        /// starting at SolidColor.
        /// </summary>
        MSIStyleId CORSAIR_KB_illuminationmode = MSIStyleId.SolidColor;
        int CORSAIR_KB_ColorR = 32, CORSAIR_KB_ColorG = 1, CORSAIR_KB_ColorB = 1;

        //CORSAIR_MS
        Class_Fun_VGA.LEDMode CORSAIR_MS_LEDMode = Class_Fun_VGA.LEDMode.ON;
        MSIStyleId CORSAIR_MS_illuminationmode = MSIStyleId.SolidColor;
        int CORSAIR_MS_ColorR = 32, CORSAIR_MS_ColorG = 1, CORSAIR_MS_ColorB = 1;

        //CORSAIR_DRAM
        Class_Fun_VGA.LEDMode CORSAIR_DRAM_LEDMode = Class_Fun_VGA.LEDMode.ON;
        /// <summary>
        /// DRAM style enums start at NoAnimation. When a matching module is found, the enum name is
        /// written to the ini file, for example "NoAnimation".
        /// </summary>
        CORSAIR_DRAM_Style CORSAIR_DRAM_illuminationmode = CORSAIR_DRAM_Style.NoAnimation;
        /// <summary>
        /// Channel defaults are scaled by 255/32 with integer division before they reach the ini
        /// file: 32 becomes 255 and 1 becomes 7, because 255/32 truncates to 7.
        /// </summary>
        int CORSAIR_DRAM_ColorR = 32, CORSAIR_DRAM_ColorG = 1, CORSAIR_DRAM_ColorB = 1;
        
        //KingSton_DRAM
        Class_Fun_VGA.LEDMode KingSton_DRAM_LEDMode = Class_Fun_VGA.LEDMode.ON;
        KingSton_DRAM_Style KingSton_DRAM_illuminationmode = KingSton_DRAM_Style.NoAnimation;
        /// <summary>
        /// Same scaling as the other DRAM colour, giving 255, 7 and 7 in the ini for the defaults
        /// shown.
        /// </summary>
        int KingSton_DRAM_ColorR = 32, KingSton_DRAM_ColorG = 1, KingSton_DRAM_ColorB = 1;

        /// <summary>
        /// Takes the application object that owns the capability flags, the board and graphics
        /// helpers and the tray icon. Every branch below reads its Support_* flags.
        /// </summary>
        public Window_MysticLight(App App_Content)
        {
            // Stored before InitializeComponent so the field is set whenever anything below needs
            // it.
            this.App_Content = App_Content;
            // Must run before any named control is touched, because it creates every element that
            // the rest of the constructor reads or changes.
            InitializeComponent();

            // The returned list includes this process, so a length above 1 means another copy with
            // the same process name is already running.
            Process[] processList = Process.GetProcessesByName("Mystic Light");
            if (processList.Length > 1)
            {                
                // Broadcasts WM_SHOWAPP to all top-level windows without waiting for a reply. The
                // tray icon is then disposed so it doesn't stay in the notification area after
                // exit.
                PostMessage((IntPtr)Window_MysticLight.HWND_BROADCAST, Window_MysticLight.WM_SHOWAPP, IntPtr.Zero, IntPtr.Zero);
                App_Content.notifyIcon.Dispose();
                App_Content.App_Status = false; First_Open = false;
                // Ends the process immediately with code 0, so nothing below runs for a duplicate
                // launch.
                Environment.Exit(0);
            }

            // Board path. It runs Init_MB, then keeps the four characters that follow "MS-" in the
            // product string.
            if (App_Content.Support_MB)
            {
                if (First_Open)
                {
                    App_Content.Fun_MB.Init_MB();
                }
                // Example: a product string "XYZ (MS-7A38)" has "MS-" at index 5, so the substring
                // starts at 8 and gives "7A38". If "MS-" is absent, IndexOf returns -1 and the cut
                // starts at index 2. Substring throws if fewer than four characters remain.
                sMB_Product = App_Content.Fun_MB.MB_Info.Product.Substring(App_Content.Fun_MB.MB_Info.Product.IndexOf("MS-") + 3, 4);
            }
            else
            {
                // For a board flagged by Support_ASUS_MB, only Init_MB runs; sMB_Product stays
                // empty.
                if (App_Content.Support_ASUS_MB)
                {
                    if (First_Open)
                    {
                        App_Content.Fun_MB.Init_MB();
                    }
                }
            }
            if (App_Content.Support_VGA)
            {
                // Requires List_WMI_VGA to hold at least one entry whenever Support_VGA is set.
                sVGA_Product = App_Content.Fun_VGA.List_WMI_VGA[0].SSID;
            }

            // For this product code, the iAllLED, iExtendLED and iAudioLED fields are overridden
            // before any combo box, thread or apply call below uses them.
            if (sMB_Product.Equals("7A54"))
            {
                iAllLED80 = 255; iAllLED81 = 7;
                iExtendLED80 = 1; iExtendLED81 = 0;
                iAllLED70 = 3; iAllLED71 = 0;
                iAudioLED70 = 2; iAudioLED71 = 0;
            }
            // Restores the last chosen colour from storage as a "R|G|B" string, for example
            // "0|128|255" giving 0, 128 and 255. Any exception in reading, splitting or converting
            // falls back to pure red.
            try
            {
                String LED_Color = Class_StorageSpace.GetData("LEDColor", "SolidColorBrush_Current");
                String[] LED_Colors = LED_Color.Split('|');
                ColorControl = new UserControl_Color(App_Content, this, 152, Convert.ToDouble(LED_Colors[0]), Convert.ToDouble(LED_Colors[1]), Convert.ToDouble(LED_Colors[2]), 10);
            }
            catch
            {
                ColorControl = new UserControl_Color(App_Content, this, 152, 255, 0, 0, 10);
                // Only the fallback also calls SetCurrentColor. The stored-colour path relies on
                // the constructor arguments alone.
                ColorControl.SetCurrentColor(255, 0, 0);
            }
            // Set after either construction path, so both restored and default controls get the
            // same BrightIndex.
            ColorControl.BrightIndex = 12;

            
            Canvas_Main.Children.Add(ColorControl);


            // Places the colour picker at a fixed spot on the main canvas. Product branches below
            // may later hide or disable it.
            ColorControl.Margin = new Thickness(331, 177, 0, 0);
            // Enables the picker, since !false is true. The 7A54 and single-colour adapter layouts
            // below turn it off again with !true.
            ColorControl.EnableWindow(!false);
            // The handler runs once the window's native handle exists, which is after this
            // constructor returns.
            SourceInitialized += Window_SourceInitialized;

            // Adds Off and On items in the order of the led array, so SelectedIndex 0 means Off
            // and 1 means On.
            for (int i = 0; i < 2; i++)
            {

                combobox_led.Items.Add(CreateComboBox((String)Application.Current.FindResource(led[i])));
            }
            combobox_led.SelectedIndex = 1;
            // Every combo box subscribes to SelectionChanged only after its SelectedIndex is set.
            // The initial selection therefore doesn't fire combobox_SelectionChanged during
            // construction, and moving the subscription earlier would run it against a half-built
            // window.
            combobox_led.SelectionChanged += combobox_SelectionChanged;
            
            // Only style positions 0 to 4 are added here. Indices 5 and up depend on the product
            // code or adapter type, and the handler maps selections by item position.
            for (int i = 0; i < 5; i++)
            {
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource(style[i])));
            }
            // For 7A38, Music becomes item 5 and CPU temperature item 6.
            if (sMB_Product.Equals("7A38"))
            {
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataCPUTemperature")));
            }
            combobox_style.SelectedIndex = 0;
            combobox_style.SelectionChanged += combobox_SelectionChanged;
            // The extend header starts Off (index 0). Its style list is Off, Music and CPU
            // temperature in that order.
            combobox_Extend_LED.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataOff")));
            combobox_Extend_LED.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataOn")));            
            combobox_Extend_LED.SelectedIndex = 0;            
            combobox_Extend_LED.SelectionChanged += combobox_SelectionChanged;            
            combobox_Extend_Style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataOff")));                        
            combobox_Extend_Style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
            combobox_Extend_Style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataCPUTemperature")));
            combobox_Extend_Style.SelectedIndex = 0;

            combobox_Extend_Style.SelectionChanged += combobox_SelectionChanged;
            // The overall grey overlay starts hidden; product branches below show or hide the
            // other grey rectangles.
            Rect_All_Gray.Visibility = Visibility.Hidden;

            // No SelectedIndex is set for this box, so it starts with nothing selected (-1).
            combobox_controlbymsi.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataOff")));
            combobox_controlbymsi.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataOn")));
            combobox_controlbymsi.SelectionChanged += combobox_SelectionChanged;

            combobox_logo.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataOff")));
            combobox_logo.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataOn")));
            combobox_logo.SelectedIndex = 1;
            combobox_logo.SelectionChanged += combobox_SelectionChanged;

            combobox_dpi.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataOff")));
            combobox_dpi.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataOn")));
            combobox_dpi.SelectedIndex = 1;
            combobox_dpi.SelectionChanged += combobox_SelectionChanged;

            // Intensity and speed lists use literal English strings instead of resource keys. Both
            // start on their first item.
            combobox_intensity.Items.Add(CreateComboBox("High"));
            combobox_intensity.Items.Add(CreateComboBox("Middle"));
            combobox_intensity.Items.Add(CreateComboBox("Low"));
            combobox_intensity.SelectedIndex = 0;
            combobox_intensity.SelectionChanged += combobox_SelectionChanged;

            combobox_lightingeffects.Items.Add(CreateComboBox("Steady"));
            combobox_lightingeffects.Items.Add(CreateComboBox("Slow"));
            combobox_lightingeffects.Items.Add(CreateComboBox("Middle"));
            combobox_lightingeffects.Items.Add(CreateComboBox("Fast"));
            combobox_lightingeffects.SelectedIndex = 0;
            combobox_lightingeffects.SelectionChanged += combobox_SelectionChanged;

            // Fills all 15 zone slots with the same start state before slot 6 is changed on its
            // own.
            for (int i = 0; i < 15; i++)
            {
                Window_Combo_LEDMode[i] = Class_Fun_VGA.LEDMode.ON;
                Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                Window_Combo_Color[i] = Class_Fun_VGA.ColorMode.Yellow;
            }

            // Slot 6 starts off and white, unlike the rest.
            Window_Combo_LEDMode[6] = Class_Fun_VGA.LEDMode.OFF;
            Window_Combo_Color[6] = Class_Fun_VGA.ColorMode.White;
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
            // The preview fill (255, 240, 0) is palette position 1, which is why
            // RadioButton_Color2 is checked and both colour-mode fields are Yellow.
            Canvas_CurrentColor.Fill = new SolidColorBrush(Color.FromRgb(255, 240, 0));
            Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
            Canvas_SelectColor.Fill = Canvas_CurrentColor.Fill;
            RadioButton_Color2.IsChecked = true;

            //Load ColorImage
            autocolor = new BitmapImage(new Uri("pack://application:,,,/Images/autocolor.png"));

            //Init Radom
            crandom = new Random(Guid.NewGuid().GetHashCode());

            //Init Music Color Threads Thread Start 
            ThreadStart_TimerAll = new ThreadStart(IlluminationMonitorAll);
            // Each monitor thread object is created here, but only the music thread is started in
            // this constructor. A Thread can be started once, so other code must start each of the
            // others at most once.
            Thread_TimerAll = new Thread(ThreadStart_TimerAll);
            ThreadStart_TimerGTX1 = new ThreadStart(IlluminationMonitorGTX1);
            Thread_TimerGTX1 = new Thread(ThreadStart_TimerGTX1);
            ThreadStart_TimerGTX2 = new ThreadStart(IlluminationMonitorGTX2);
            Thread_TimerGTX2 = new Thread(ThreadStart_TimerGTX2);
            ThreadStart_TimerSLI = new ThreadStart(IlluminationMonitorSLI);
            Thread_TimerSLI = new Thread(ThreadStart_TimerSLI);
            ThreadStart_TimerMB = new ThreadStart(IlluminationMonitorMB);
            Thread_TimerMB = new Thread(ThreadStart_TimerMB);
            ThreadStart_TimerMBExtend = new ThreadStart(IlluminationMonitorMBExtend);
            Thread_TimerMBExtend = new Thread(ThreadStart_TimerMBExtend);
            ThreadStart_TimerAudio = new ThreadStart(IlluminationMonitorAudio);
            Thread_TimerAudio = new Thread(ThreadStart_TimerAudio);
            ThreadStart_TimerExtend = new ThreadStart(IlluminationMonitorExtend);
            Thread_TimerExtend = new Thread(ThreadStart_TimerExtend);

            //Init Music Color Threads Thread Start 
            ThreadStart_TimerMusic = new ThreadStart(IlluminationMonitorMusic);
            Thread_TimerMusic = new Thread(ThreadStart_TimerMusic);
            // Started before device detection and LoadData, so the music loop runs at the same
            // time as the rest of this constructor and may see fields still at their defaults.
            Thread_TimerMusic.Start();

            // The Apply label handles press, release and hover itself instead of being a Button.
            TextBlock_Apply.MouseLeftButtonDown += TextBlock_Apply_MouseLeftButtonDown;
            TextBlock_Apply.MouseLeftButtonUp += TextBlock_Apply_MouseLeftButtonUp;
            TextBlock_Apply.MouseEnter += TextBlock_Apply_MouseEnter;
            TextBlock_Apply.MouseLeave += TextBlock_Apply_MouseLeave;

            // Start state before the layout branches: All LED selected and every target checkbox
            // and the calibration button disabled. Both branches below re-enable them.
            RadioButton_AllLED.IsChecked = true;
            CheckBox_GTX1.IsEnabled = false;
            CheckBox_GTX2.IsEnabled = false;
            CheckBox_SLI.IsEnabled = false;
            CheckBox_MB.IsEnabled = false;
            CheckBox_Audio.IsEnabled = false;
            CheckBox_Extend.IsEnabled = false;
            Button_Calibration.IsEnabled = false;

            // Each LED mode is disabled for a board without graphics support (except 7A54), and
            // for a graphics-only system with at most one adapter and no SLI illumination.
            // Example: Support_MB true, Support_VGA false, product "7A38" gives true, so the radio
            // button is disabled.
            if ((App_Content.Support_MB &&
                 !App_Content.Support_VGA &&
                 !sMB_Product.Equals("7A54")) ||
                (!App_Content.Support_MB &&
                 (App_Content.Fun_VGA.List_VGA_AdapterSettings.Count <= 1) &&
                 !App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination))
            {
                RadioButton_EachLED.IsEnabled = false;
            }

            
            // Graphics-only layout. The board, audio and extend targets are collapsed, the mode
            // radio buttons are hidden, and the first adapter checkbox is selected.
            if (!App_Content.Support_MB)
            {
                CheckBox_GTX1.IsEnabled = true;
                CheckBox_GTX2.IsEnabled = true;
                CheckBox_SLI.IsEnabled = true;
                CheckBox_MB.IsEnabled = true;
                CheckBox_Audio.IsEnabled = true;
                CheckBox_Extend.IsEnabled = true;
                Button_Calibration.IsEnabled = true;
                CheckBox_OnOff.IsChecked = true;

                CheckBox_MB.Visibility = Visibility.Collapsed;
                CheckBox_Audio.Visibility = Visibility.Collapsed;
                CheckBox_Extend.Visibility = Visibility.Collapsed;
                Button_Calibration.Visibility = Visibility.Collapsed;
                RadioButton_AllLED.Visibility = Visibility.Hidden;
                RadioButton_EachLED.Visibility = Visibility.Hidden;
                // The negative top margin pulls the checkbox up 39 units into the row left by the
                // hidden radio buttons. The same offset is used for whichever checkbox is first in
                // the board branches.
                CheckBox_GTX1.Margin = new Thickness(77, -39, 0, 0);
                CheckBox_GTX1.IsChecked = true;
                CheckBox_OnOff.IsChecked = true;
                // Each LED is checked even though the radio button is hidden, so the rest of the
                // code takes the per-device path.
                RadioButton_EachLED.IsChecked = true;
            }
            else
            {
                CheckBox_GTX1.IsEnabled = true;
                CheckBox_GTX2.IsEnabled = true;
                CheckBox_SLI.IsEnabled = true;
                CheckBox_MB.IsEnabled = true;
                CheckBox_Audio.IsEnabled = true;
                CheckBox_Extend.IsEnabled = true;
                Button_Calibration.IsEnabled = true;
                CheckBox_OnOff.IsChecked = true;
                // From here the layout depends on the four-character product code. Any code not
                // listed falls to the final else.
                if (sMB_Product.Equals("7A54"))
                {
                    // For 7A54 the audio target is the only one checked and moves into the first
                    // row. The extend header controls and the board checkbox are hidden.
                    RadioButton_AllLED.Visibility = Visibility.Hidden;
                    RadioButton_EachLED.Visibility = Visibility.Hidden;
                    CheckBox_Audio.Margin = new Thickness(77, -39, 0, 0);                    
                    RadioButton_AllLED.IsChecked = false;
                    CheckBox_Audio.IsChecked = true;
                    TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                    combobox_Extend_LED.Visibility = Visibility.Hidden;
                    TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                    combobox_Extend_Style.Visibility = Visibility.Hidden;

                    Rect_Down_Gray.Visibility = Visibility.Hidden;

                    CheckBox_MB.Visibility = Visibility.Collapsed;
                }
                else if (sMB_Product.Equals("7A38"))
                {
                    RadioButton_AllLED.Visibility = Visibility.Hidden;
                    RadioButton_EachLED.Visibility = Visibility.Hidden;
                    CheckBox_MB.IsEnabled = true;
                    CheckBox_MB.IsChecked = true;
                    CheckBox_OnOff.IsChecked = true;
                    TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                    combobox_Extend_LED.Visibility = Visibility.Hidden;
                    TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                    combobox_Extend_Style.Visibility = Visibility.Hidden;

                    CheckBox_Audio.Visibility = Visibility.Collapsed;
                    CheckBox_Extend.Visibility = Visibility.Collapsed;
                    Button_Calibration.Visibility = Visibility.Collapsed;

                    RadioButton_EachLED.IsChecked = true;
                    if (App_Content.Support_VGA)
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));
                        RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                        // In these layouts the eighth colour button is placed but cannot be
                        // chosen, leaving seven palette entries.
                        RadioButton_Color8.IsEnabled = false;

                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                        Rect_Down_Gray.Visibility = Visibility.Hidden;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Without graphics support the "color" caption is hidden and the colour
                        // canvas moves to the top (59, 16).
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                        TextBlock_color.Visibility = Visibility.Hidden;
                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                        Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                        RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                        RadioButton_Color8.IsEnabled = false;

                        // The -28 left margin shifts the new and current swatches and their
                        // captions left to fit the narrower layout.
                        Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                        Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);
                        Rect_Down_Gray.Visibility = Visibility.Hidden;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
                }
                else if (sMB_Product.Equals("7B84"))
                {
                    RadioButton_AllLED.Visibility = Visibility.Hidden;
                    RadioButton_EachLED.Visibility = Visibility.Hidden;
                    CheckBox_MB.IsEnabled = true;
                    CheckBox_MB.IsChecked = true;
                    CheckBox_OnOff.IsChecked = true;
                    TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                    combobox_Extend_LED.Visibility = Visibility.Hidden;
                    TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                    combobox_Extend_Style.Visibility = Visibility.Hidden;

                    CheckBox_Audio.Visibility = Visibility.Collapsed;
                    CheckBox_Extend.Visibility = Visibility.Collapsed;
                    Button_Calibration.Visibility = Visibility.Collapsed;

                    RadioButton_EachLED.IsChecked = true;
                    if (App_Content.Support_VGA)
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));
                        RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                        RadioButton_Color8.IsEnabled = false;

                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                        Rect_Down_Gray.Visibility = Visibility.Hidden;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));
                        RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 52, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 74, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 96, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 118, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 140, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 162, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 184, 0, 0);
                        RadioButton_Color8.IsEnabled = false;

                        // This 7B84 variant starts on the seventh button with a white preview
                        // instead of the yellow default.
                        RadioButton_Color7.IsChecked = true;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                        Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;



                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                        Rect_Down_Gray.Visibility = Visibility.Hidden;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
                }
                else if (sMB_Product.Equals("7A40"))
                {
                    RadioButton_AllLED.Visibility = Visibility.Hidden;
                    RadioButton_EachLED.Visibility = Visibility.Hidden;
                    CheckBox_MB.IsEnabled = true;
                    CheckBox_OnOff.IsChecked = true;
                    TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                    combobox_Extend_LED.Visibility = Visibility.Hidden;
                    TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                    combobox_Extend_Style.Visibility = Visibility.Hidden;

                    CheckBox_Audio.Visibility = Visibility.Collapsed;
                    CheckBox_Extend.Visibility = Visibility.Collapsed;
                    Button_Calibration.Visibility = Visibility.Collapsed;

                    RadioButton_EachLED.IsChecked = true;
                    if (App_Content.Support_VGA)
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));
                        RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                        RadioButton_Color8.IsEnabled = false;

                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                        Rect_Down_Gray.Visibility = Visibility.Hidden;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                        RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                        RadioButton_Color8.IsEnabled = false;

                        Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                        Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);

                        Rect_Down_Gray.Visibility = Visibility.Hidden;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;                        

                        // Without graphics support this variant starts on the first colour button.
                        RadioButton_Color1.IsChecked = true;


                    }
                }
                else if (sMB_Product.Equals("7A74") ||
                    sMB_Product.Equals("7A72") ||
                    sMB_Product.Equals("B153") ||
                    sMB_Product.Equals("7A36") ||
                    sMB_Product.Equals("7A71") ||
                    sMB_Product.Equals("7A67") ||
                    sMB_Product.Equals("7B07") ||
                    sMB_Product.Equals("7B38"))
                {
                    RadioButton_AllLED.Visibility = Visibility.Hidden;
                    RadioButton_EachLED.Visibility = Visibility.Hidden;
                    CheckBox_MB.IsEnabled = true;
                    CheckBox_MB.IsChecked = true;
                    CheckBox_OnOff.IsChecked = true;
                    TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                    combobox_Extend_LED.Visibility = Visibility.Hidden;
                    TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                    combobox_Extend_Style.Visibility = Visibility.Hidden;

                    CheckBox_Audio.Visibility = Visibility.Collapsed;
                    CheckBox_Extend.Visibility = Visibility.Collapsed;
                    Button_Calibration.Visibility = Visibility.Collapsed;

                    RadioButton_EachLED.IsChecked = true;
                    if (App_Content.Support_VGA)
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));
                        RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                        RadioButton_Color8.IsEnabled = false;

                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                        Rect_Down_Gray.Visibility = Visibility.Hidden;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                        TextBlock_color.Visibility = Visibility.Hidden;
                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                        Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                        RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                        RadioButton_Color8.IsEnabled = false;

                        Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                        Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);

                        Rect_Center_Gray.Visibility = Visibility.Visible;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
                }
                else if (sMB_Product.Equals("7A59") ||
                    sMB_Product.Equals("7A70") ||
                    sMB_Product.Equals("7A33") ||
                    sMB_Product.Equals("7A76") ||
                    sMB_Product.Equals("7A34"))
                {
                    CheckBox_MB.IsEnabled = true;
                    CheckBox_MB.IsChecked = true;
                    CheckBox_OnOff.IsChecked = true;
                    RadioButton_EachLED.IsChecked = true;

                    if ((App_Content.Fun_VGA.List_Support_Index.Count == 1) ||
                    (App_Content.Fun_VGA.List_Support_Index.Count == 2))
                    {
                        CheckBox_GTX1.IsEnabled = true;
                    }
                    if (App_Content.Fun_VGA.List_Support_Index.Count == 2)
                    {
                        CheckBox_GTX2.IsEnabled = true;
                    }

                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                    TextBlock_Extend_LED.Visibility = Visibility.Visible;
                    combobox_Extend_LED.Visibility = Visibility.Visible;
                    TextBlock_Extend_Effects.Visibility = Visibility.Visible;
                    combobox_Extend_Style.Visibility = Visibility.Visible;
                    TextBlock_color.Visibility = Visibility.Hidden;
                    RadioButton_AllLED.Visibility = Visibility.Hidden;
                    RadioButton_EachLED.Visibility = Visibility.Hidden;
                    CheckBox_Audio.Visibility = Visibility.Collapsed;
                    CheckBox_Extend.Visibility = Visibility.Collapsed;
                    Button_Calibration.Visibility = Visibility.Collapsed;
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                    RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                    RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                    RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                    RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                    RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                    RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                    RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                    RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                    RadioButton_Color8.IsEnabled = false;

                    Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                    Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);

                    // These boards start on the seventh colour button. That matches
                    // iSelectedColor 7 and white in zone 6.
                    RadioButton_Color7.IsChecked = true;
                    Canvas_SelectColor.Fill = Brushes.White;
                    Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;
                    iSelectedColor = 7;
                    Window_Combo_Color[6] = Class_Fun_VGA.ColorMode.White;

                    
                    Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                }
                else
                {
                    RadioButton_AllLED.Visibility = Visibility.Hidden;
                    RadioButton_EachLED.Visibility = Visibility.Hidden;
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    CheckBox_MB.IsEnabled = true;
                    CheckBox_MB.IsChecked = true;
                    CheckBox_OnOff.IsChecked = true;
                    RadioButton_EachLED.IsChecked = true;
                    TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                    combobox_Extend_LED.Visibility = Visibility.Hidden;
                    TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                    combobox_Extend_Style.Visibility = Visibility.Hidden;

                    Rect_Down_Gray.Visibility = Visibility.Hidden;
                    CheckBox_Audio.Visibility = Visibility.Collapsed;
                    CheckBox_Extend.Visibility = Visibility.Collapsed;
                    Button_Calibration.Visibility = Visibility.Collapsed;
                }

            }

            // Adapter handling applies only when NVIDIA or AMD illumination has initialised. SLI
            // is hidden for AMD or when SLI illumination isn't available, and GTX2 is hidden with
            // fewer than two supported adapters.
            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination || App_Content.Fun_VGA.Init_AMD_Illumination)
            {
                if (App_Content.Fun_VGA.Init_AMD_Illumination || !App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                {
                    CheckBox_SLI.Visibility = Visibility.Collapsed;
                }

                if (App_Content.Fun_VGA.List_Support_Index.Count < 2)
                {
                    CheckBox_GTX2.Visibility = Visibility.Collapsed;
                }

                if (App_Content.Fun_VGA.List_Support_Index.Count > 0)
                {
                    // Indexes List_VGA_AdapterSettings by position, so that list needs at least as
                    // many entries as List_Support_Index.
                    CheckBox_GTX1.Content = App_Content.Fun_VGA.List_VGA_AdapterSettings[0].AdapterName;
                    // The LED control level picks exactly one type per adapter: below 1 is single
                    // colour, above 1 is RGB, and exactly 1 is the seven-colour palette. Example:
                    // iControlLED 2 sets bVGAColorRGB_1.
                    if (App_Content.Fun_VGA.List_VGA_AdapterSettings[0].iControlLED < 1)
                    {
                        bVGAColorSingle_1 = !false;

                    }
                    else if (App_Content.Fun_VGA.List_VGA_AdapterSettings[0].iControlLED > 1)
                    {
                        bVGAColorRGB_1 = !false;

                    }
                    else
                    {
                        bVGAColorSeven_1 = !false;
                    }

                    if (App_Content.Fun_VGA.List_Support_Index.Count > 1)
                    {
                        CheckBox_GTX2.Content = App_Content.Fun_VGA.List_VGA_AdapterSettings[1].AdapterName;
                        // A second adapter lowers iSleepAll from 240 to 190.
                        iSleepAll = 190;
                        if (App_Content.Fun_VGA.List_VGA_AdapterSettings[1].iControlLED < 1)
                        {
                            bVGAColorSingle_2 = !false;
                        }
                        else if (App_Content.Fun_VGA.List_VGA_AdapterSettings[1].iControlLED > 1)
                        {
                            bVGAColorRGB_2 = !false;
                        }
                        else
                        {
                            bVGAColorSeven_2 = !false;
                        }
                    }
                }
            }
            else
            {
                // Without adapter illumination all three adapter checkboxes are collapsed. This
                // runs after the product branches, so its Rect_Center_Gray setting replaces
                // theirs: collapsed for 7A38 and visible for every other code.
                CheckBox_GTX1.Visibility = Visibility.Collapsed;
                CheckBox_GTX2.Visibility = Visibility.Collapsed;
                CheckBox_SLI.Visibility = Visibility.Collapsed;
                if (sMB_Product.Equals("7A38"))
                {
                    Rect_Center_Gray.Visibility = Visibility.Collapsed;
                }
                else
                {
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                }


            }
            // The seven entries here line up by position with colorListR/G/B below.
            // iSelectedColor holds the value from this list, not the position. RadioButton_Color2
            // is position 1, value 3, colour (0xFF,0xF0,0x00). That is why 3 goes with the yellow
            // default and 7 with white (position 6).
            m_colorList = new List<Int32>();
            //Init Color List
            m_colorList.Add(1);
            m_colorList.Add(3);
            m_colorList.Add(2);
            m_colorList.Add(6);
            m_colorList.Add(4);
            m_colorList.Add(5);
            m_colorList.Add(7);
            //init 7  color list

            colorListR = new List<Int32>();
            colorListG = new List<Int32>();
            colorListB = new List<Int32>();
            colorListR.Add(0xFF);
            colorListR.Add(0xFF);
            colorListR.Add(0x00);
            colorListR.Add(0x00);
            colorListR.Add(0x00);
            colorListR.Add(0x84);
            colorListR.Add(0xFF);

            colorListG.Add(0x00);
            colorListG.Add(0xF0);
            colorListG.Add(0xFF);
            colorListG.Add(0x8a);
            colorListG.Add(0x00);
            colorListG.Add(0x00);
            colorListG.Add(0xFF);

            colorListB.Add(0x00);
            colorListB.Add(0x00);
            colorListB.Add(0x00);
            colorListB.Add(0xFF);
            colorListB.Add(0xFF);
            colorListB.Add(0xFF);
            colorListB.Add(0xFF);

            // Board path for colour UI. It runs after the palette lists exist, so SetUIColorMode
            // and the apply calls below can use them.
            if (App_Content.Support_MB)
            {
                Canvas_CurrentColor.Fill = new SolidColorBrush(Colors.White);
                SetUIColorMode();
                // 7A54 disables the picker and hides the preset palette. Music is added when there
                // is no graphics support or at least one adapter is RGB.
                if (sMB_Product.Equals("7A54"))
                {
                    ColorControl.EnableWindow(!true);
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));
                    Canvas_Color.Visibility = Visibility.Hidden;
                    if (!App_Content.Support_VGA)
                    {
                        combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
                    }
                    else if (bVGAColorRGB_1 || bVGAColorRGB_2)
                    {
                        combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
                    }
                }
                else
                {
                    // Other board products keep the preset palette and hide the free colour
                    // picker.
                    ColorControl.Visibility = Visibility.Hidden;
                }
                // RGB adapters get slot 1 set to 32/1/1, the same default triple used for the
                // device colours.
                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                {
                    LED_ColorR[1] = 32;
                    LED_ColorG[1] = 1;
                    LED_ColorB[1] = 1;
                }
                if (bVGAColorSeven_1 || bVGAColorSeven_2)
                {
                    iSelectedColor = 3;
                }
                // First apply targets the first adapter. MB_Click follows for every board product
                // except 7A54.
                if (First_Open)
                {
                    Apply_GTX1();
                }

                if (!sMB_Product.Equals("7A54"))
                {
                    MB_Click();
                }
            }
            else
            {
                // Graphics-only path: all extend header controls, the on/off checkbox and the
                // lower grey overlay are hidden. The branches below then pick the UI by adapter
                // LED type.
                TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                combobox_Extend_LED.Visibility = Visibility.Hidden;
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                combobox_Extend_Style.Visibility = Visibility.Hidden;
                CheckBox_OnOff.Visibility = Visibility.Hidden;
                Rect_Down_Gray.Visibility = Visibility.Hidden;
                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                {
                    Canvas_CurrentColor.Fill = new SolidColorBrush(Colors.White);
                    SetUIColorMode();
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/Carbon/bg.png")));
                    Canvas_Color.Visibility = Visibility.Hidden;                    
                    combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
                    LED_ColorR[1] = 32;
                    LED_ColorG[1] = 1;
                    LED_ColorB[1] = 1;
                }
                // Single-colour adapters get the carbon background, with the palette hidden and
                // the picker disabled.
                if (bVGAColorSingle_1 || bVGAColorSingle_2)
                {
                    Canvas_CurrentColor.Fill = new SolidColorBrush(Colors.White);
                    SetUIColorMode();
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/Carbon/bg.png")));
                    Canvas_Color.Visibility = Visibility.Hidden;
                    ColorControl.EnableWindow(!true);
                    combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
                }
                // Seven-colour adapters keep the palette with the yellow preview and hide the free
                // picker.
                if (bVGAColorSeven_1 || bVGAColorSeven_2)
                {
                    Canvas_CurrentColor.Fill = new SolidColorBrush(Color.FromRgb(255, 240, 0));
                    ColorControl.Visibility = Visibility.Hidden;
                    SetUIColorMode();
                }

                // True when the two adapters have different LED types. For example, RGB on the
                // first and seven-colour on the second falls back to the LED background with the
                // palette hidden and the picker disabled, overriding the per-type setup above.
                if (((bVGAColorRGB_1 == !false) && (bVGAColorSeven_2 == !false)) ||
                    ((bVGAColorRGB_1 == !false) && (bVGAColorSingle_2 == !false)) ||
                    ((bVGAColorSeven_1 == !false) && (bVGAColorRGB_2 == !false)) ||
                    ((bVGAColorSeven_1 == !false) && (bVGAColorSingle_2 == !false)) ||
                    ((bVGAColorSingle_1 == !false) && (bVGAColorRGB_2 == !false)) ||
                    ((bVGAColorSingle_1 == !false) && (bVGAColorSeven_2 == !false)))
                {
                    Canvas_CurrentColor.Fill = new SolidColorBrush(Colors.White);
                    SetUIColorMode();
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));
                    Canvas_Color.Visibility = Visibility.Hidden;
                    ColorControl.EnableWindow(!true);
                }
                // The first apply always targets adapter one, even when two adapters are present.
                if (First_Open)
                {
                    Apply_GTX1();
                }
            }

            if (App_Content.Support_MB && App_Content.Support_MB && !App_Content.Support_ASUS_MB)
            {

                // Board slots 7 to 14 (eight entries) start at the 32/1/1 triple.
                for (int i = 7; i <= 14; i++)
                {
                    LED_ColorR[i] = 32;
                    LED_ColorG[i] = 1;
                    LED_ColorB[i] = 1;
                }
                // The link call's return value of 0 is taken as a linked device.
                bDS300 = (DS300.LinkDS300() == 0);
                // Tries device indices 0 to 3 and stops at the first one reported plugged, leaving
                // that index as the control target. If none is found, the target stays at index 3
                // and bCMKB is false.
                for (int i = 0; i < 4; i++)
                {
                    CoolMaster.SetControlDevice((DEVICE_INDEX)i);
                    bCMKB = CoolMaster.IsDevicePlug();
                    if (bCMKB)
                    {
                        break;
                    }
                }

                // Opened only after the contact check. A Zero handle clears the flag so later code
                // never uses a failed handle.
                bGSKB = MsiGskFX.GSKILL.KM780_Keyboard.IsKM780Contact();
                if (bGSKB)
                {
                    deviceGSKB = MsiGskFX.GSKILL.KM780_Keyboard.Keyboard_Open();
                    if (deviceGSKB == IntPtr.Zero)
                    {
                        bGSKB = false;
                    }
                }
                // Same probe-then-open pattern for the mouse. deviceGSMS stays Zero when the mouse
                // isn't found or can't be opened.
                bGSMS = MsiGskFX.GSKILL.MX780_Mouse.IsMX780Connect();
                if (bGSMS)
                {
                    deviceGSMS = MsiGskFX.GSKILL.MX780_Mouse.Mouse_Open();
                    if (deviceGSMS == IntPtr.Zero)
                    {
                        bGSMS = false;
                    }
                }
                bool bSyncState = false;
                bool bCUEDevice = false;
                bool bDeviceConnect = false;
                // Keyboard and mouse flags are set only when a process named "cue" is running and
                // the matching HID device reports 1. Either condition alone leaves the flag false.
                Process[] cueProcessList = Process.GetProcessesByName("cue");
                bSyncState = (cueProcessList.Length > 0) ? true : false;
                // Both HID checks share the first argument and differ only in the second; a result
                // of 1 means connected.
                bCUEDevice = (HID_Basic.IsDeviceConnect(6940, 0x1b20, 0, 0) == 1) ? true : false;
                bDeviceConnect = (HID_Basic.IsDeviceConnect(6940, 0x1b1e, 0, 0) == 1) ? true : false;
                bCSKB = (bSyncState == false) ? false : bCUEDevice;
                bCSMS = (bSyncState == false) ? false : bDeviceConnect;
                // Handshake and LED position lookup run once, and only when at least one of those
                // devices qualified.
                if (bCSKB || bCSMS)
                {
                    CORSAIR.MSIPerformProtocolHandshake();
                    CORSAIR.MSIGetLedPositions();
                }
                // Memory detection goes through the service client and the ini file. Each request
                // writes its argument to the "int" key, runs the command, and then reads the
                // answer from the same section.
                App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_INITIAL_DDRTIMING);
                string sDramMan = "";
                string sDramPN = "";
                // Runs four times, with i = 160, 162, 164 and 166.
                for (int i = 160; i <= 166; i = i + 2)
                {
                    App_Content.class_ini.IniWriteValue("Value", "int", Convert.ToString(i));
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_GET_DRAM_INFO);
                    // Both reads default to "0" when the key is missing, which matches neither
                    // manufacturer string.
                    sDramMan = App_Content.class_ini.IniReadValue("Value", "manufac", "0");
                    sDramPN = App_Content.class_ini.IniReadValue("Value", "partnum", "0");
                    // The && order means Substring runs only on a non-empty part number. A module
                    // matches when the manufacturer uppercases to "KINGSTON" and the last
                    // character of the part number is "L" after uppercasing. The flag guard writes
                    // the ini values only for the first match.
                    if (!bKingStonDRAM &&
                        !string.IsNullOrEmpty(sDramMan) &&
                        !string.IsNullOrEmpty(sDramPN) &&
                        sDramMan.ToUpper().Equals("KINGSTON") &&
                        sDramPN.ToUpper().Substring((sDramPN.Length - 1), 1).Equals("L"))
                    {
                        bKingStonDRAM = true;
                        // Writes the enum name and the scaled channels; for the defaults that is
                        // "NoAnimation", 255, 7 and 7.
                        App_Content.class_ini.IniWriteValue("Value", "KingSton_DRAM_Style", KingSton_DRAM_illuminationmode + "");
                        App_Content.class_ini.IniWriteValue("Value", "KingSton_DRAM_ColorR", (KingSton_DRAM_ColorR * 255 / 32) + "");
                        App_Content.class_ini.IniWriteValue("Value", "KingSton_DRAM_ColorG", (KingSton_DRAM_ColorG * 255 / 32) + "");
                        App_Content.class_ini.IniWriteValue("Value", "KingSton_DRAM_ColorB", (KingSton_DRAM_ColorB * 255 / 32) + "");
                    }
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_GET_DRAM_INFO);


                    // Second check on the same module data: the manufacturer must uppercase to
                    // "CORSAIR" and the third character of the part number must be "R". For
                    // example, "XYR123" matches, and Substring(2, 1) needs at least three
                    // characters.
                    if (!bCorsairDRAM &&
                        !string.IsNullOrEmpty(sDramMan) &&
                        !string.IsNullOrEmpty(sDramPN) &&
                        sDramMan.ToUpper().Equals("CORSAIR") &&
                        sDramPN.ToUpper().Substring(2, 1).Equals("R"))
                    {
                        bCorsairDRAM = true;
                        App_Content.class_ini.IniWriteValue("Value", "CORSAIR_DRAM_Style", CORSAIR_DRAM_illuminationmode + "");
                        App_Content.class_ini.IniWriteValue("Value", "CORSAIR_DRAM_ColorR", (CORSAIR_DRAM_ColorR * 255 / 32) + "");
                        App_Content.class_ini.IniWriteValue("Value", "CORSAIR_DRAM_ColorG", (CORSAIR_DRAM_ColorG * 255 / 32) + "");
                        App_Content.class_ini.IniWriteValue("Value", "CORSAIR_DRAM_ColorB", (CORSAIR_DRAM_ColorB * 255 / 32) + "");
                    }
                }
            }
            // Runs after every detection flag above is set, and before LoadData fills in stored
            // settings.
            ReInitSupportDevice();
            // Last step of construction, so stored settings load onto a fully built layout.
            LoadData();
        }
    }
}
