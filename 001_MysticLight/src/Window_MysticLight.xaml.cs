/*
 * Sets up the main lighting window entirely in its constructor, using hardware facts from the App
 * object passed in. It first settles process conflicts. It then cuts a four-character board code
 * out of the motherboard product string and reads the subsystem ID of the first graphics card. The
 * board code chooses LED register values, extra style entries and one of several control layouts.
 * A stored colour seeds the colour picker, seven per-slot mode, style and colour arrays get
 * defaults, and nine worker threads are built, of which only the music one starts here; card check
 * boxes, three parallel colour lists and LoadData follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.Threading;
using System.Management;
using System.Resources;
using System.Diagnostics.Eventing.Reader;
using System.ServiceProcess;

namespace MysticLight
{
    /// <summary>
    /// Interaction logic for Window_MysticLight.xaml
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Starts as IntPtr.Zero, and nothing in the constructor changes it.
        /// </summary>
        private System.IntPtr retInt = System.IntPtr.Zero;

        private Class_Fun_VGA.LEDMode Window_Combo_AllLEDMode = Class_Fun_VGA.LEDMode.ON;
        /// <summary>
        /// Per-slot arrays of seven entries, indices 0 to 6, kept together with the two below; the
        /// constructor fills every slot with ON, NoAnimation and Yellow, then turns slot 6 OFF and
        /// White.
        /// </summary>
        private Class_Fun_VGA.LEDMode[] Window_Combo_LEDMode = new Class_Fun_VGA.LEDMode[7];
        public Class_Fun_VGA.illuminationmode[] Window_Combo_illuminationmode = new Class_Fun_VGA.illuminationmode[7];
  
        private Class_Fun_VGA.ColorMode[] Window_Combo_Color = new Class_Fun_VGA.ColorMode[7];

        /// <summary>
        /// Both the selected and the applied colour mode start Red, but the constructor moves both
        /// to Yellow so they agree with the yellow it paints on the two colour swatches.
        /// </summary>
        private Class_Fun_VGA.ColorMode Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
        private Class_Fun_VGA.ColorMode Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Red;
        
        /// <summary>
        /// Seven red, green and blue values, one per LED slot; the constructor leaves them all at
        /// zero.
        /// </summary>
        public int[] LED_ColorR = new int[7];
        public int[] LED_ColorG = new int[7];
        public int[] LED_ColorB = new int[7];
        
        private int Extend_Music_iSelectedColor = 2;
        private int Music_iSelectedColor = 2;
        private bool Style = true;
        private bool Extend_Style = true;
        /// <summary>
        /// First_Open is still true when the constructor reads it, so the board code is taken
        /// whenever motherboard support is reported.
        /// </summary>
        private bool First_Open = true;
        private bool First_Load = true;

        private Class_Fun_VGA.LEDMode CheckBox_OnOff_bool = Class_Fun_VGA.LEDMode.ON;
        public Class_Fun_VGA.LEDMode Window_Combo_ExtendLEDMode = Class_Fun_VGA.LEDMode.ON;
        /// <summary>
        /// Four-character board code cut out of the motherboard product string. It stays empty
        /// without motherboard support, so none of the board-specific comparisons below match in
        /// that case.
        /// </summary>
        public string sMB_Product = "";
        /// <summary>
        /// Subsystem ID of the first entry in the WMI graphics list; it stays empty without
        /// graphics support.
        /// </summary>
        private string sVGA_Product = "";

        /// <summary>
        /// Starts at 3, the code that m_colorList holds at index 1, while the constructor
        /// preselects the second colour button.
        /// </summary>
        public int iSelectedColor = 3;
        private int iColorAll = 3;
        private int iColorGTX1 = 3;
        private int iColorGTX2 = 3;
        
        /// <summary>
        /// Set to 190 in place of 240 only when a second supported graphics card is found.
        /// </summary>
        private int iSleepAll = 240;

        /// <summary>
        /// Resource keys indexed by state: 0 is off and 1 is on, so SelectedIndex 1 on the LED
        /// combo shows On.
        /// </summary>
        string[] led = new string[] { "StringDataOff", "StringDataOn" };
        /// <summary>
        /// Eleven style resource keys. The constructor adds only the first five, indices 0 to 4,
        /// and board 7A38 appends Music plus a CPU temperature entry whose key is not in this
        /// array.
        /// </summary>
        string[] style = new string[] { "StringDataNoAnimation", "StringDataBreathing", "StringDataFlashing", "StringDataDoubleflashing", "StringDataRandom", 
                                        "StringDataMusic", "StringDataMarquee", "StringDataMeteor", "StringDataStack", "StringDataRainbow", "StringDataLightning" };

        /// <summary>
        /// App_Content supplies the support flags and hardware helper objects that every later step
        /// reads, so it is stored before anything else runs.
        /// </summary>
        public Window_MysticLight(App App_Content)
        {
            this.App_Content = App_Content;
            InitializeComponent();

            KeyDown += new KeyEventHandler(Window_KeyDown);

            // Only a single exact match is killed; with none, or with two or more processes of
            // that name, nothing is stopped.
            Process[] myprocs = Process.GetProcessesByName("Mystic Light");
            if (myprocs.Length == 1)
            {
                myprocs[0].Kill();
            }
            // With more than one LED_Keeper process, this process exits at once with code 0,
            // before any control or thread is built. A single match does not stop it.
            Process[] procs = Process.GetProcessesByName("LED_Keeper");

            if (procs.Length > 1)
            {
                System.Environment.Exit(0);
            }           
           

            if (App_Content.Support_MB && First_Open) 
            {
                // Takes the four characters after "MS-". For a product string "X MS-7A38 Y",
                // IndexOf gives 2, the start becomes 5 and the result is "7A38". If "MS-" is
                // absent, IndexOf gives -1 and the cut starts at index 2. A string too short for
                // four characters at that start throws ArgumentOutOfRangeException.
                sMB_Product = App_Content.Fun_MB.MB_Info.Product.Substring(App_Content.Fun_MB.MB_Info.Product.IndexOf("MS-") + 3,4);
            }
            if (App_Content.Support_VGA) 
            {
                // Needs at least one entry in List_WMI_VGA whenever graphics support is reported.
                sVGA_Product = App_Content.Fun_VGA.List_WMI_VGA[0].SSID;
            }

            // Board 7A54 gets its own values for these eight LED register fields; every other
            // board keeps their declared values.
            if (sMB_Product == "7A54")
            {
                iAllLED80 = 0xFF;
                iAllLED81 = 0x7;
                iExtendLED80 = 0x1;
                iExtendLED81 = 0x0;
                iAllLED70 = 0x3;
                iAllLED71 = 0x0;
                iAudioLED70 = 0x2;
                iAudioLED71 = 0x0;
            }

            string sColor;
            string[] sSplit;
            try
            {
                // The stored colour is read as three numbers joined by '|', in red, green, blue
                // order; for example "255|240|0" gives 255, 240 and 0.
                sColor = MysticLight.Class_StorageSpace.GetData("LEDColor", "SolidColorBrush_Current");
                sSplit = sColor.Split(new Char[] { '|' });

                ColorControl = new UserControl_Color(App_Content, this, 152, Convert.ToDouble(sSplit[0]), Convert.ToDouble(sSplit[1]), Convert.ToDouble(sSplit[2]), 10);
               
            }
            catch
            {
                // Any failure in reading, splitting or converting, including fewer than three
                // parts, falls back to pure red. This path also sets red as the current colour,
                // which the normal path does not do.
                ColorControl = new UserControl_Color(App_Content, this, 152, 255, 0, 0, 10);
                ColorControl.SetCurrentColor(255, 0, 0);
            }
            
            ColorControl.BrightIndex = 12;
            // The colour control is added to Canvas_Main first, then positioned by margin and
            // enabled.
            Canvas_Main.Children.Add(ColorControl);
            ColorControl.Margin = new Thickness(19 + 312, 153 + 24, 0, 0);
            ColorControl.EnableWindow(true);

            // The handler is only attached here. It runs once the window's native handle exists,
            // which does not happen inside this constructor.
            SourceInitialized += new EventHandler(Window_SourceInitialized);

            for (int i = 0; i < 2; i++)
            {
                // Items are added and SelectedIndex is set before the handler is attached, so
                // these starting selections do not reach combobox_SelectionChanged. All four combo
                // boxes keep this order.
                combobox_led.Items.Add(CreateComboBox((string)(Application.Current.FindResource(led[i]))));
            }
            combobox_led.SelectedIndex = 1;
            combobox_led.SelectionChanged += new SelectionChangedEventHandler(combobox_SelectionChanged);

            for (int i = 0; i < 5; i++)
            {
                combobox_style.Items.Add(CreateComboBox((string)(Application.Current.FindResource(style[i]))));
            }

            // Only board 7A38 gets the two extra style entries, at indices 5 and 6. Index 5 is
            // Music, like style[5], but index 6 is CPU temperature rather than style[6].
            if (sMB_Product == "7A38")
            {
                combobox_style.Items.Add(CreateComboBox((string)(Application.Current.FindResource("StringDataMusic"))));
                combobox_style.Items.Add(CreateComboBox((string)(Application.Current.FindResource("StringDataCPUTemperature"))));
            }

            combobox_style.SelectedIndex = 0;
            combobox_style.SelectionChanged += new SelectionChangedEventHandler(combobox_SelectionChanged);

            // The extended LED combo starts Off. Its effect combo below offers Off, Music and CPU
            // temperature at indices 0, 1 and 2, and also starts on Off.
            combobox_Extend_LED.Items.Add(CreateComboBox((string)(Application.Current.FindResource("StringDataOff"))));
            combobox_Extend_LED.Items.Add(CreateComboBox((string)(Application.Current.FindResource("StringDataOn"))));
            combobox_Extend_LED.SelectedIndex = 0;
            combobox_Extend_LED.SelectionChanged += new SelectionChangedEventHandler(combobox_SelectionChanged);

            combobox_Extend_Style.Items.Add(CreateComboBox((string)(Application.Current.FindResource("StringDataOff"))));
            combobox_Extend_Style.Items.Add(CreateComboBox((string)(Application.Current.FindResource("StringDataMusic"))));
            combobox_Extend_Style.Items.Add(CreateComboBox((string)(Application.Current.FindResource("StringDataCPUTemperature"))));
            combobox_Extend_Style.SelectedIndex = 0;
            combobox_Extend_Style.SelectionChanged += new SelectionChangedEventHandler(combobox_SelectionChanged);

            // Rect_All_Gray is hidden for every board; the other gray covers are set per board
            // below.
            Rect_All_Gray.Visibility = Visibility.Hidden;

            //* add default values
            for (int i = 0; i < 7; i++)
            {
                // Every slot starts switched on, without animation and yellow.
                Window_Combo_LEDMode[i] = Class_Fun_VGA.LEDMode.ON;
                Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                Window_Combo_Color[i] = Class_Fun_VGA.ColorMode.Yellow;

            }
            // Slot 6 differs from the other six: it is off and white.
            Window_Combo_LEDMode[6] = Class_Fun_VGA.LEDMode.OFF;
            Window_Combo_Color[6] = Class_Fun_VGA.ColorMode.White;

            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Yellow;

            //* current color

            Canvas_CurrentColor.Fill = new SolidColorBrush(Color.FromRgb(255, 240, 0));
            // The yellow painted just above, (255, 240, 0), is the same triple as entry 1 of
            // colorListR, colorListG and colorListB, which are built at the end.
            Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Yellow;

            // The new and current swatches share one brush instance until one of them is given
            // another.
            Canvas_SelectColor.Fill = Canvas_CurrentColor.Fill;

            // The second colour button is preselected to agree with the yellow defaults.
            RadioButton_Color2.IsChecked = true;

            autocolor = new BitmapImage(new Uri("pack://application:,,,/Images/autocolor.png", UriKind.Absolute));

            // Seeded from a new GUID's hash, so two instances created within the same clock tick
            // still get different sequences, which a time-based default seed would not ensure.
            crandom = new Random(Guid.NewGuid().GetHashCode());

            // Nine worker threads are created, each bound to one IlluminationMonitor method. Only
            // the music thread is started in this constructor; the other eight are only created
            // here.
            ThreadStart_TimerAll = new ThreadStart(IlluminationMonitorAll);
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

            ThreadStart_TimerMusic = new ThreadStart(IlluminationMonitorMusic);
            Thread_TimerMusic = new Thread(ThreadStart_TimerMusic);
            Thread_TimerMusic.Start();

            // The Apply text block behaves as a button through its mouse down, up, enter and leave
            // handlers.
            TextBlock_Apply.MouseLeftButtonDown += new MouseButtonEventHandler(TextBlock_Apply_MouseLeftButtonDown);
            TextBlock_Apply.MouseLeftButtonUp += new MouseButtonEventHandler(TextBlock_Apply_MouseLeftButtonUp);
            
            TextBlock_Apply.MouseEnter += new MouseEventHandler(TextBlock_Apply_MouseEnter);
            TextBlock_Apply.MouseLeave += new MouseEventHandler(TextBlock_Apply_MouseLeave);

            RadioButton_AllLED.IsChecked = true;
            
          
            // All optional check boxes and the calibration button start disabled. Both branches of
            // the motherboard test below enable every one of them again before they set
            // visibility.
            CheckBox_GTX1.IsEnabled = false;
            CheckBox_GTX2.IsEnabled = false;
            CheckBox_SLI.IsEnabled = false;
            CheckBox_MB.IsEnabled = false;
            CheckBox_Audio.IsEnabled = false;
            CheckBox_Extend.IsEnabled = false;
            Button_Calibration.IsEnabled = false;

            // Each-LED mode is disabled in two cases: motherboard only, no graphics and not board
            // 7A54; or no motherboard, at most one adapter setting and no SLI illumination. Being
            // disabled does not stop later branches from checking it in code.
            if ((App_Content.Support_MB && !App_Content.Support_VGA && sMB_Product != "7A54") || (!App_Content.Support_MB && App_Content.Fun_VGA.List_VGA_AdapterSettings.Count <= 1 
                && !App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination))
            {
                RadioButton_EachLED.IsEnabled = false;
            }

           
            // Graphics-only layout. Motherboard, audio, extend and calibration controls are
            // collapsed, and the mode radio buttons are hidden. GTX1 moves into the (77, -39)
            // position that the board layouts below give to the motherboard or audio check box.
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

                CheckBox_GTX1.Margin = new Thickness(77,-39,0,0);
                CheckBox_GTX1.IsChecked = true;
                CheckBox_OnOff.IsChecked = true;
                // Each-LED mode is checked even though its radio button is hidden.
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

                // Board 7A54 shows the audio check box in the shared position and collapses the
                // motherboard one. It also hides the extended LED controls and the lower gray
                // cover.
                if (sMB_Product == "7A54")
                {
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
                else if (sMB_Product == "7A38")
                {
                    // Board 7A38 ticks the motherboard check box. Its layout depends on graphics
                    // support: with it, the forvga background is used and the colour buttons move
                    // down 30 units; without it, the colour caption is hidden and the swatches and
                    // labels shift 28 units left.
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

                    if(App_Content.Support_VGA == true)
                    {
                        // Both variants hide the lower gray cover and the rainbow cover, and both
                        // disable the eighth colour button.
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png", UriKind.Absolute)));

                        RadioButton_Color1.Margin = new Thickness(59, 0 + 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 25 + 30, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 51 + 30, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 76 + 30, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 102 + 30, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 128 + 30, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 154 + 30, 0, 0);             
                        RadioButton_Color8.Margin = new Thickness(59, 180 + 30, 0, 0);
                        RadioButton_Color8.IsEnabled = false;
                        
                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);

                        Rect_Down_Gray.Visibility = Visibility.Hidden;

                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png", UriKind.Absolute)));

                        TextBlock_color.Visibility = Visibility.Hidden;
                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                        Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                        RadioButton_Color1.Margin = new Thickness(59, 0 + 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 25 + 30, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 51 + 30, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 76 + 30, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 102 + 30, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 128 + 30, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 154 + 30, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 180 + 30, 0, 0);
                        RadioButton_Color8.IsEnabled = false;
                 
                        Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                        Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);
                        
                        Rect_Down_Gray.Visibility = Visibility.Hidden;

                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
               
                }
                else if (sMB_Product == "7A40")
                {
                    // Board 7A40 repeats the 7A38 layout with these differences. The motherboard
                    // check box is enabled but not ticked. The non-graphics variant keeps
                    // TextBlock_color visible and leaves Canvas_Color and CheckBox_MB at their
                    // XAML positions.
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

                    if (App_Content.Support_VGA == true)
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png", UriKind.Absolute)));

                        RadioButton_Color1.Margin = new Thickness(59, 0 + 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 25 + 30, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 51 + 30, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 76 + 30, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 102 + 30, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 128 + 30, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 154 + 30, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 180 + 30, 0, 0);
                        RadioButton_Color8.IsEnabled = false;

                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);

                        Rect_Down_Gray.Visibility = Visibility.Hidden;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png", UriKind.Absolute)));

                        RadioButton_Color1.Margin = new Thickness(59, 0 + 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 25 + 30, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 51 + 30, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 76 + 30, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 102 + 30, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 128 + 30, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 154 + 30, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 180 + 30, 0, 0);
                        RadioButton_Color8.IsEnabled = false;
                        Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                        Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);

                        Rect_Down_Gray.Visibility = Visibility.Hidden;

                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;

                        // Only this variant moves the preselection from the second colour button
                        // to the first.
                        RadioButton_Color1.IsChecked = true;
                    }
                    
                    
                }
                else if (sMB_Product == "7A74" || sMB_Product == "7A72" || sMB_Product == "B153" || sMB_Product == "7A36" || sMB_Product == "7A71" || sMB_Product == "7A67" 
                    || sMB_Product == "7B07" || sMB_Product == "7B38" || sMB_Product == "7B84")
                {
                    // These nine board codes share the 7A38 layout, except in the non-graphics
                    // variant, which shows the centre gray cover and leaves the lower one as it
                    // is.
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

                    if (App_Content.Support_VGA == true)
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png", UriKind.Absolute)));

                        RadioButton_Color1.Margin = new Thickness(59, 0 + 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 25 + 30, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 51 + 30, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 76 + 30, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 102 + 30, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 128 + 30, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 154 + 30, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 180 + 30, 0, 0);
                        RadioButton_Color8.IsEnabled = false;

                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);

                        Rect_Down_Gray.Visibility = Visibility.Hidden;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png", UriKind.Absolute)));

                        TextBlock_color.Visibility = Visibility.Hidden;
                        CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                        Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                        RadioButton_Color1.Margin = new Thickness(59, 0 + 30, 0, 0);
                        RadioButton_Color2.Margin = new Thickness(59, 25 + 30, 0, 0);
                        RadioButton_Color3.Margin = new Thickness(59, 51 + 30, 0, 0);
                        RadioButton_Color4.Margin = new Thickness(59, 76 + 30, 0, 0);
                        RadioButton_Color5.Margin = new Thickness(59, 102 + 30, 0, 0);
                        RadioButton_Color6.Margin = new Thickness(59, 128 + 30, 0, 0);
                        RadioButton_Color7.Margin = new Thickness(59, 154 + 30, 0, 0);
                        RadioButton_Color8.Margin = new Thickness(59, 180 + 30, 0, 0);
                        RadioButton_Color8.IsEnabled = false;

                        Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                        Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                        TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);

                        Rect_Center_Gray.Visibility = Visibility.Visible;
                        Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    } 
                }
                else if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A33" || sMB_Product == "7A76" || sMB_Product == "7A34")
                {                  
                    // These five boards keep the extended LED and effect combos visible and use
                    // the non-carbon background whatever the graphics support. They enable the
                    // card check boxes by supported card count: 1 enables GTX1, 2 enables both,
                    // and 0 or any larger count changes nothing.
                    CheckBox_MB.IsEnabled = true;
                    CheckBox_MB.IsChecked = true;
                    CheckBox_OnOff.IsChecked = true;
                    RadioButton_EachLED.IsChecked = true;

                    switch (App_Content.Fun_VGA.List_Support_Index.Count)
                    {
                        case 0:
                            break;
                        case 1:
                            CheckBox_GTX1.IsEnabled = true;
                            break;
                        case 2:
                            CheckBox_GTX1.IsEnabled = true;
                            CheckBox_GTX2.IsEnabled = true;
                            break;
                    }

                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png", UriKind.Absolute)));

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
                    RadioButton_Color1.Margin = new Thickness(59, 0 + 30, 0, 0);
                    RadioButton_Color2.Margin = new Thickness(59, 25 + 30, 0, 0);
                    RadioButton_Color3.Margin = new Thickness(59, 51 + 30, 0, 0);
                    RadioButton_Color4.Margin = new Thickness(59, 76 + 30, 0, 0);
                    RadioButton_Color5.Margin = new Thickness(59, 102 + 30, 0, 0);
                    RadioButton_Color6.Margin = new Thickness(59, 128 + 30, 0, 0);
                    RadioButton_Color7.Margin = new Thickness(59, 154 + 30, 0, 0);
                    RadioButton_Color8.Margin = new Thickness(59, 180 + 30, 0, 0);
                    RadioButton_Color8.IsEnabled = false;

                    Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                    Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);

                    // These boards start on white, colour 7. Selecting all seven LEDs
                    // (iSelectedColor = 7) and setting slot 6 to white must match that choice.
                    RadioButton_Color7.IsChecked = true;
                    Canvas_SelectColor.Fill = Brushes.White;
                    Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;

                    iSelectedColor = 7;
                    Window_Combo_Color[6] = Class_Fun_VGA.ColorMode.White;

                    // Unlike most other boards, this branch shows the centre gray cover.
                    Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                    Rect_Center_Gray.Visibility =Visibility.Visible;
                }
                else
                {
                    // Any other board code gets a plain motherboard layout: no background change,
                    // the extended controls hidden and only the lower gray cover hidden.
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

          
                     
            // This section runs for every board when either illumination init flag is set.
            if ((App_Content.Fun_VGA.Init_NVIDIA_Illumination || App_Content.Fun_VGA.Init_AMD_Illumination))
            {
                // The SLI check box stays only when SLI illumination is initialised and the second
                // flag tested above is clear.
                if ((App_Content.Fun_VGA.Init_AMD_Illumination || App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination == false))
                {
                    CheckBox_SLI.Visibility = Visibility.Collapsed;
                }

                // The second card check box stays only with two or more supported cards.
                if (App_Content.Fun_VGA.List_Support_Index.Count < 2)
                {
                    CheckBox_GTX2.Visibility = Visibility.Collapsed;
                }

                // List_VGA_AdapterSettings must hold at least as many entries as
                // List_Support_Index, because entries 0 and 1 are read from it according to that
                // count.
                if (App_Content.Fun_VGA.List_Support_Index.Count > 0)
                {
                    CheckBox_GTX1.Content = App_Content.Fun_VGA.List_VGA_AdapterSettings[0].AdapterName;
                    // iControlLED sets one flag per card. Below 1 sets bVGAColorSingle_1, above 1
                    // sets bVGAColorRGB_1, and exactly 1 sets bVGAColorSeven_1; for example, 0
                    // gives Single and 2 gives RGB.
                    if (App_Content.Fun_VGA.List_VGA_AdapterSettings[0].iControlLED < 1)
                    {
                        bVGAColorSingle_1 = true;
                    }
                    else
                    {
                        if (App_Content.Fun_VGA.List_VGA_AdapterSettings[0].iControlLED > 1)
                        {
                            bVGAColorRGB_1 = true;
                        }
                        else
                        {
                            bVGAColorSeven_1 = true;
                        }
                    }
                    if (App_Content.Fun_VGA.List_Support_Index.Count > 1)
                    {
                        CheckBox_GTX2.Content = App_Content.Fun_VGA.List_VGA_AdapterSettings[1].AdapterName;
                        iSleepAll = 190;
                        // The same three-way split applies to the second card and sets the _2
                        // flags.
                        if (App_Content.Fun_VGA.List_VGA_AdapterSettings[1].iControlLED < 1)
                        {
                            bVGAColorSingle_2 = true;
                        }
                        else
                        {
                            if (App_Content.Fun_VGA.List_VGA_AdapterSettings[1].iControlLED > 1)
                            {
                                bVGAColorRGB_2 = true;
                            }
                            else
                            {
                                bVGAColorSeven_2 = true;
                            }

                        }
                    }
                }
                
            }
            else
            {
                // Without graphics illumination, all three card check boxes are collapsed. The
                // centre gray cover is shown, except on board 7A38, where it is collapsed.
                CheckBox_GTX1.Visibility = Visibility.Collapsed;
                CheckBox_GTX2.Visibility = Visibility.Collapsed;
                CheckBox_SLI.Visibility = Visibility.Collapsed;
                if (sMB_Product == "7A38")
                {
                    Rect_Center_Gray.Visibility = Visibility.Collapsed;
                }
                else
                {
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                }
            }

            // Seven colour codes, in list order 1, 3, 2, 6, 4, 5, 7. Entry 6 is 7, agreeing with
            // the white preset that sets iSelectedColor to 7. Entry 1 is 3, agreeing with
            // iSelectedColor's starting value while the second button is preselected.
            m_colorList = new List<int>();

            m_colorList.Add(1);
            m_colorList.Add(3);
            m_colorList.Add(2);
            m_colorList.Add(6);
            m_colorList.Add(4);
            m_colorList.Add(5);
            m_colorList.Add(7);

            // These three lists are parallel to m_colorList and give each entry's red, green and
            // blue: (255,0,0), (255,240,0), (0,255,0), (0,138,255), (0,0,255), (132,0,255),
            // (255,255,255). Adding or reordering an entry means changing all four lists together.
            colorListR = new List<int>();
            colorListG = new List<int>();
            colorListB = new List<int>();
            colorListR.Add(0xFF);
            colorListR.Add(0xFF);
            colorListR.Add(0);
            colorListR.Add(0);
            colorListR.Add(0);
            colorListR.Add(132);
            colorListR.Add(0xFF);

            colorListG.Add(0);
            colorListG.Add(240);
            colorListG.Add(0xFF);
            colorListG.Add(138);
            colorListG.Add(0);
            colorListG.Add(0);
            colorListG.Add(0xFF);


            colorListB.Add(0);
            colorListB.Add(0);
            colorListB.Add(0);
            colorListB.Add(0xFF);
            colorListB.Add(0xFF);
            colorListB.Add(0xFF);
            colorListB.Add(0xFF);

            // Called last, after every default, layout choice and colour list above is in place.
            LoadData();
        }
    }
}
