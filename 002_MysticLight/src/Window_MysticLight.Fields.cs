/*
 * Declares the window's shared state and holds no logic of its own. It covers Win32 message and
 * power-event constants, two user32 imports for registered and posted messages, and one
 * ThreadStart and Thread pair per lighting target. It also holds flags and counters for random,
 * colour and music effects, public LED value fields, per-device enable and control flags, and
 * references to named UI controls. Each field starts at its initializer or its type default, so
 * the UI references, threads and the colour list stay null until other parts of the partial class
 * assign them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using CoreAudioApi;
namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// These are the standard Windows message IDs, so they can be compared directly against the
        /// msg argument a window hook receives.
        /// </summary>
        const int WM_SYSCOMMAND = 0x0112;
        const int WM_CLOSE = 0x0010;
        const int WM_POWERBROADCAST = 0x0218;
        const int WM_ENDSESSION = 0x0016;
        const int WM_QUERYENDSESSION = 0x0011;
        /// <summary>
        /// Power broadcast event codes arrive in wParam of WM_POWERBROADCAST rather than as
        /// messages of their own, so they are typed uint to compare against that argument.
        /// </summary>
        const uint PBT_APMQUERYSUSPEND = 0x0000;
        const uint PBT_APMQUERYSTANDBY = 0x0001;
        const uint PBT_APMQUERYSUSPENDFAILED = 0x0002;
        const uint PBT_APMQUERYSTANDBYFAILED = 0x0003;
        const uint PBT_APMSUSPEND = 0x0004;
        const uint PBT_APMSTANDBY = 0x0005;
        const uint PBT_APMRESUMECRITICAL = 0x0006;
        const uint PBT_APMRESUMESUSPEND = 0x0007;
        const uint PBT_APMRESUMESTANDBY = 0x0008;
        /// <summary>
        /// The constant shares its name with the enum type, so the initializer qualifies the type
        /// with the namespace; an unqualified CaptureMode here would refer to this constant itself.
        /// </summary>
        private const CaptureMode CaptureMode = MysticLight.CaptureMode.LoopbackCapture;

        /// <summary>
        /// RegisterWindowMessage returns the same message ID for the same string in every process,
        /// which lets separate processes agree on a custom message without hard-coding its number.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "RegisterWindowMessage")]
        internal static extern int RegisterWindowMessage(string message);
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "PostMessage")]
        internal static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        /// <summary>
        /// Passing this handle to PostMessage posts the message to all top-level windows instead of
        /// one window.
        /// </summary>
        internal const int HWND_BROADCAST = 0xffff;
        private System.Windows.Interop.HwndSource hwndSource;
        private App App_Content;
        private MMDevice _selectedDevice;
        /// <summary>
        /// A plain pass-through property that does no validation, so it can be set to null.
        /// </summary>
        public MMDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set { _selectedDevice = value; }
        }


        public bool IsMin = false;
        UserControl_Color ColorControl = null;
        Class_Fun_VGA.illuminationmode Window_Combo_Allilluminationmode = Class_Fun_VGA.illuminationmode.GTX600_Linkage;
        /// <summary>
        /// Assigning the literal 0 is legal for any enum in C#; the field holds whichever
        /// illuminationmode value has underlying value 0, or an unnamed value if none does.
        /// </summary>
        public Class_Fun_VGA.illuminationmode Window_Combo_Extendilluminationmode = 0;
              
        /// <summary>
        /// Per-device presence flags, all false until set elsewhere in the class.
        /// </summary>
        public bool bDS300 = false;
        public bool bCMKB = false;
        public bool bGSKB = false;
        public bool bGSMS = false;
        public bool bCSKB = false;
        public bool bCSMS = false;
     
        /// <summary>
        /// Starting values for the DS300 settings: intensity 7, while the lighting effect and
        /// current colour index both start at 1.
        /// </summary>
        int DS300_Intensity = 7;
        int DS300_Lightingeffects = 0x01;
        int DS300_ColorPalette_CurrentR = 0x01;
        /// <summary>
        /// Each lighting target has a ThreadStart delegate kept next to the Thread built from it,
        /// so a thread can be recreated or inspected through its own pair without disturbing the
        /// others.
        /// </summary>
        private ThreadStart ThreadStart_TimerAll;
        private Thread Thread_TimerAll;
        private ThreadStart ThreadStart_TimerGTX1;
        private Thread Thread_TimerGTX1;
        private ThreadStart ThreadStart_TimerGTX2;
        private Thread Thread_TimerGTX2;
        private ThreadStart ThreadStart_TimerSLI;
        private Thread Thread_TimerSLI;
        private ThreadStart ThreadStart_TimerMB;
        private Thread Thread_TimerMB;
        private ThreadStart ThreadStart_TimerMBExtend;
        private Thread Thread_TimerMBExtend;
        private ThreadStart ThreadStart_TimerAudio;
        private Thread Thread_TimerAudio;
        private ThreadStart ThreadStart_TimerExtend;
        private Thread Thread_TimerExtend;
        private ThreadStart ThreadStart_TimerMusic;
        private Thread Thread_TimerMusic;
        /// <summary>
        /// A single Random kept as a field, so successive draws continue one sequence instead of
        /// reseeding on every call.
        /// </summary>
        Random crandom = new Random();
        bool bRandomAll = false;
        bool bRandomGTX1 = false;
        bool bRandomGTX2 = false;
        bool bRandomSLI = false;
        bool bRandomMB = false;
        bool bRandomAudio = false;
        bool bRandomExtend = false;
        bool bRandomColorAll = false;
        bool bRandomColorGTX1 = false;
        bool bRandomColorGTX2 = false;
        bool bRGBRandomColorGTX1 = false;
        bool bRGBRandomColorGTX2 = false;
        /// <summary>
        /// A plain bool used as a flag, not a Mutex or lock object; whatever exclusion it provides
        /// depends entirely on how the class checks and sets it.
        /// </summary>
        bool vgaMutex = false;
        bool bVGAColorRGB_1 = false;
        bool bVGAColorRGB_2 = false;
        bool bVGAColorSeven_1 = false;
        bool bVGAColorSeven_2 = false;
        bool bVGAColorSingle_1 = false;
        bool bVGAColorSingle_2 = false;
        int iMusicGTX1_Count = 0;
        int iMusicGTX2_Count = 0;
        int iMusicAll_Count = 0;
        int iRGBColorGTX1Count = 0;
        int iRGBColorGTX2Count = 0;

        /// <summary>
        /// Starts at 0xF, which is 15.
        /// </summary>
        int iMusicVolume = 0xF;
        int iMusicVolumeCount = 0;

        //用来存储颜色的列表  
        List<int> colorListR = new List<int>();
        /// <summary>
        /// The colours are stored as three separate channel lists; if one index is read across
        /// them, they must stay the same length and grow together.
        /// </summary>
        List<int> colorListG = new List<int>();
        List<int> colorListB = new List<int>();
        bool bNoSingleType = false;

        /// <summary>
        /// Public integer pairs grouped by LED area and by the 80/81 and 70/71 suffixes, all
        /// starting at zero until assigned elsewhere.
        /// </summary>
        public int iAllLED80 = 0x00;
        public int iAllLED81 = 0x00;
        public int iLOGOLED80 = 0x00;
        public int iLOGOLED81 = 0x00;
        public int iMOSLED80 = 0x00;
        public int iMOSLED81 = 0x00;
        public int iAudioLED80 = 0x00;
        public int iAudioLED81 = 0x00;
        public int iPCIELED80 = 0x00;
        public int iPCIELED81 = 0x00;
        public int iExtendLED80 = 0x00;
        public int iExtendLED81 = 0x00;
        public int iAllLED70 = 0x00;
        public int iAllLED71 = 0x00;
        public int iLOGOLED70 = 0x00;
        public int iLOGOLED71 = 0x00;
        public int iAudioLED70 = 0x00;
        public int iAudioLED71 = 0x00;


        /// <summary>
        /// A field initializer, so the image is created as the window is constructed, before the
        /// constructor body runs; the pack URI points at a resource in the application assembly.
        /// </summary>
        ImageSource autocolor = new BitmapImage(new Uri("pack://application:,,," + "/Color_Rectangle.jpg", UriKind.RelativeOrAbsolute));

        int iColorAllCount = 0;
        int iColorGTX1Count = 0;
        int iColorGTX2Count = 0;

        bool bClickAllLED = false;

        public bool bClosed = false;

        private bool style_first = false;

        /// <summary>
        /// Unlike colorListR, colorListG and colorListB, this list is not created here and stays
        /// null until assigned.
        /// </summary>
        private List<int> m_colorList;

        private EFF_INDEX CoolMaster_KB_illuminationmode;
        /// <summary>
        /// The ControlByMSI flags default to false, as do the DRAM presence flags below them.
        /// </summary>
        private bool CoolMaster_KB_ControlByMSI;
        private GSKILL_EFF_INDEX GSKILL_KB_illuminationmode;
        private bool GSKILL_KB_ControlByMSI;
        private GSKILL_EFF_INDEX GSKILL_MS_illuminationmode;
        private bool GSKILL_MS_ControlByMSI;
        private bool CORSAIR_KB_ControlByMSI;
        private bool CORSAIR_MS_ControlByMSI;
        private bool CORSAIR_DRAM_ControlByMSI;
        private bool KingSton_DRAM_ControlByMSI;

        private bool bKingStonDRAM;
        private bool bCorsairDRAM;

        /// <summary>
        /// References to named window elements; none is assigned in this file, so each stays null
        /// until set elsewhere in the class.
        /// </summary>
        internal Canvas Canvas_Main;
        internal Thumb ThumbTop;
        internal Button Button_Info;
        internal Button Button_Min;
        internal Button Button_Close;
        internal CheckBox CheckBox_OnOff;
        internal TextBlock TextBlock_Extend_Effects;
        internal ComboBox combobox_Extend_Style;
        internal StackPanel StackPanel_Page;
        internal RadioButton RadioButton_AllLED;
        internal RadioButton RadioButton_EachLED;
        internal CheckBox CheckBox_MB;
        internal CheckBox CheckBox_Audio;
        internal CheckBox CheckBox_Extend;
        internal Button Button_Calibration;
        internal CheckBox CheckBox_GTX1;
        internal CheckBox CheckBox_GTX2;
        internal CheckBox CheckBox_SLI;
        internal CheckBox CheckBox_DS300;
        internal CheckBox CheckBox_CoolMasterKB;
        internal CheckBox CheckBox_GSKILLKB;
        internal CheckBox CheckBox_GSKILLMS;
        internal CheckBox CheckBox_CORSAIRKB;
        internal CheckBox CheckBox_CORSAIRMS;
        internal CheckBox CheckBox_CorsairDRAM;
        internal CheckBox CheckBox_KingStonDRAM;
        internal TextBlock TextBlock_ControlByMSI;
        internal TextBlock TextBlock_Effects2;
        internal TextBlock TextBlock_Style;
        internal TextBlock TextBlock_Extend_LED;
        internal TextBlock TextBlock_LOGO;
        internal TextBlock TextBlock_DPI;
        internal TextBlock TextBlock_Intensity;
        internal TextBlock TextBlock_Audio;
        internal TextBlock TextBlock_LightingEffects;
        internal ComboBox combobox_controlbymsi;
        internal ComboBox combobox_led;
        internal ComboBox combobox_style;
        internal ComboBox combobox_Extend_LED;
        internal ComboBox combobox_logo;
        internal ComboBox combobox_dpi;
        internal ComboBox combobox_intensity;
        internal ComboBox combobox_audio;
        internal ComboBox combobox_audio_light;
        internal ComboBox combobox_lightingeffects;
        internal TextBlock TextBlock_color;
        internal Canvas Canvas_Color;
        internal RadioButton RadioButton_Color1;
        internal RadioButton RadioButton_Color2;
        internal RadioButton RadioButton_Color3;
        internal RadioButton RadioButton_Color4;
        internal RadioButton RadioButton_Color5;
        internal RadioButton RadioButton_Color6;
        internal RadioButton RadioButton_Color7;
        internal RadioButton RadioButton_Color8;
        internal Rectangle Canvas_SelectColor;
        internal Rectangle Canvas_CurrentColor;
        internal TextBlock TextBlock_New;
        internal TextBlock TextBlock_Current;
        internal Rectangle Rect_Rainbow_Gray;
        internal Rectangle Rect_Center_Gray;
        internal Rectangle Rect_All_Gray;
        internal Rectangle Rect_Down_Gray;
        internal TextBlock TextBlock_Apply;
    }
}
