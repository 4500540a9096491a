using System;
using System.Windows;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Xml.Serialization;
using System.Management;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using CoreAudioApi;

namespace MysticLight
{
    /// <summary>
    /// [內容功能]LED Keeper 主程式 視窗[/內容功能]
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// [內容功能]系統命令[/內容功能]
        /// </summary>
        const Int32 WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// [內容功能]關閉視窗[/內容功能]
        /// </summary>
        const Int32 WM_CLOSE = 0x0010;
        /// <summary>
        /// [內容功能]電源狀態改變時處理事件[/內容功能]
        /// </summary>
        private const int WM_POWERBROADCAST = 0x218;
        /// <summary>
        /// [內容功能]重新啟動系統處理事件[/內容功能]
        /// </summary>
        const int WM_ENDSESSION = 0x16;
        /// <summary>
        /// [內容功能]關閉系統的請求[/內容功能]
        /// </summary>
        const int WM_QUERYENDSESSION = 0x11;
        /// <summary>
        /// [內容功能]ULONG[/內容功能]
        /// </summary>
        private const uint PBT_APMQUERYSUSPEND = 0x0000;
        /// <summary>
        /// [內容功能]ULONG[/內容功能]
        /// </summary>
        private const uint PBT_APMQUERYSTANDBY = 0x0001;
        /// <summary>
        /// [內容功能]ULONG[/內容功能]
        /// </summary>
        private const uint PBT_APMQUERYSUSPENDFAILED = 0x0002;
        /// <summary>
        /// [內容功能]ULONG[/內容功能]
        /// </summary>
        private const uint PBT_APMQUERYSTANDBYFAILED = 0x0003;
        /// <summary>
        /// [內容功能]ULONG[/內容功能]
        /// </summary>
        private const uint PBT_APMSUSPEND = 0x0004;
        /// <summary>
        /// [內容功能]ULONG[/內容功能]
        /// </summary>
        private const uint PBT_APMSTANDBY = 0x0005;
        /// <summary>
        /// [內容功能]ULONG[/內容功能]
        /// </summary>
        private const uint PBT_APMRESUMECRITICAL = 0x0006;
        /// <summary>
        /// [內容功能]ULONG[/內容功能]
        /// </summary>
        private const uint PBT_APMRESUMESUSPEND = 0x0007;
        /// <summary>
        /// [內容功能]ULONG[/內容功能]
        /// </summary>
        private const uint PBT_APMRESUMESTANDBY = 0x0008;
        /// <summary>
        /// [內容功能]選取取樣模式[/內容功能]
        /// </summary>
        private const CaptureMode CaptureMode = MysticLight.CaptureMode.LoopbackCapture;
        /// <summary>
        /// [內容功能]廣播至所有頂層視窗[/內容功能]
        /// </summary>
        internal const int HWND_BROADCAST = 0xffff;
        /// <summary>
        /// [內容功能]視窗類別[/內容功能]
        /// </summary>
        HwndSource hwndSource;
        /// <summary>
        /// [內容功能]應用程式[/內容功能]
        /// </summary>
        App App_Content;
        /// <summary>
        /// [內容功能]正在接受錄製的聲音設備[/內容功能]
        /// </summary>
        private MMDevice _selectedDevice;
        /// <summary>
        /// [內容功能]視窗物件最小化[/內容功能]
        /// </summary>
        public bool IsMin;
        /// <summary>
        /// [UserControl_Color]使用者控制面板[/UserControl_Color]
        /// </summary>
        UserControl_Color ColorControl;
        /// <summary>
        /// [Window_Combo_Allilluminationmode]顯示示範模式[/Window_Combo_Allilluminationmode]
        /// </summary>
        Class_Fun_VGA.illuminationmode Window_Combo_Allilluminationmode;
        /// <summary>
        /// [Window_Combo_Extendilluminationmode]顯示延伸模式[/Window_Combo_Extendilluminationmode]
        /// </summary>
        public Class_Fun_VGA.illuminationmode Window_Combo_Extendilluminationmode;
        /// <summary>
        /// [ThreadStart_TimerAll]啟動 All LED 執行緒[/ThreadStart_TimerAll]
        /// </summary>
        ThreadStart ThreadStart_TimerAll;
        /// <summary>
        /// [Thread_TimerAll]啟動 All LED 執行緒[/Thread_TimerAll]
        /// </summary>
        Thread Thread_TimerAll;
        /// <summary>
        /// [ThreadStart_TimerGTX1]啟動 GTX1 LED 執行緒[/ThreadStart_TimerGTX1]
        /// </summary>
        ThreadStart ThreadStart_TimerGTX1;
        /// <summary>
        /// [Thread_TimerGTX1]啟動 GTX1 LED 執行緒[/Thread_TimerGTX1]
        /// </summary>
        Thread Thread_TimerGTX1;
        /// <summary>
        /// [ThreadStart_TimerGTX2]啟動 GTX2 LED 執行緒[/ThreadStart_TimerGTX2]
        /// </summary>
        ThreadStart ThreadStart_TimerGTX2;
        /// <summary>
        /// [Thread_TimerGTX2]啟動 GTX2 LED 執行緒[/Thread_TimerGTX2]
        /// </summary>
        Thread Thread_TimerGTX2;
        /// <summary>
        /// [Thread_TimerSLI]啟動 SLI LED 執行緒[/Thread_TimerSLI]
        /// </summary>
        ThreadStart ThreadStart_TimerSLI;
        /// <summary>
        /// [Thread_TimerSLI]啟動 SLI LED 執行緒[/Thread_TimerSLI]
        /// </summary>
        Thread Thread_TimerSLI;
        /// <summary>
        /// [ThreadStart_TimerMB]啟動 Motherboard_LED 執行緒[/ThreadStart_TimerMB]
        /// </summary>
        ThreadStart ThreadStart_TimerMB;
        /// <summary>
        /// [Thread_TimerMB]啟動 Motherboard_LED 執行緒[/Thread_TimerMB]
        /// </summary>
        Thread Thread_TimerMB;
        /// <summary>
        /// [ThreadStart_TimerMBExtend]啟動 Motherboard_Extend_LED 執行緒[/ThreadStart_TimerMBExtend]
        /// </summary>
        ThreadStart ThreadStart_TimerMBExtend;
        /// <summary>
        /// [Thread_TimerMBExtend]啟動 Motherboard_Extend_LED 執行緒[/Thread_TimerMBExtend]
        /// </summary>
        Thread Thread_TimerMBExtend;
        /// <summary>
        /// [ThreadStart_TimerAudio]啟動 Audio_LED 執行緒[/ThreadStart_TimerAudio]
        /// </summary>
        ThreadStart ThreadStart_TimerAudio;
        /// <summary>
        /// [Thread_TimerAudio]啟動 Audio_LED 執行緒[/Thread_TimerAudio]
        /// </summary>
        Thread Thread_TimerAudio;
        /// <summary>
        /// [ThreadStart_TimerExtend]啟動 Extend_LED 執行緒[/ThreadStart_TimerExtend]
        /// </summary>
        ThreadStart ThreadStart_TimerExtend;
        /// <summary>
        /// [Thread_TimerExtend]啟動 Extend_LED 執行緒[/Thread_TimerExtend]
        /// </summary>
        Thread Thread_TimerExtend;
        /// <summary>
        /// [ThreadStart_TimerMusic]啟動 Music 執行緒[/ThreadStart_TimerMusic]
        /// </summary>
        ThreadStart ThreadStart_TimerMusic;
        /// <summary>
        /// [Thread_TimerMusic]啟動 Music 執行緒[/Thread_TimerMusic]
        /// </summary>
        Thread Thread_TimerMusic;
        /// <summary>
        /// [crandom]隨機亂數生成物件[/crandom]
        /// </summary>
        Random crandom;
        /// <summary>
        /// [bRandomAll]隨機設定 All LED[/bRandomAll]
        /// </summary>
        bool bRandomAll;
        /// <summary>
        /// [bRandomGTX1]隨機設定 GTX1 LED[/bRandomGTX1]
        /// </summary>
        bool bRandomGTX1;
        /// <summary>
        /// [bRandomGTX2]隨機設定 GTX2 LED[/bRandomGTX2]
        /// </summary>
        bool bRandomGTX2;
        /// <summary>
        /// [bRandomSLI]隨機設定 SLI LED[/bRandomSLI]
        /// </summary>
        bool bRandomSLI;
        /// <summary>
        /// [bRandomMB]隨機設定 Motherboard_LED[/bRandomMB]
        /// </summary>
        bool bRandomMB;
        /// <summary>
        /// [bRandomAudio]隨機設定 Audio_LED[/bRandomAudio]
        /// </summary>
        bool bRandomAudio;
        /// <summary>
        /// [bRandomExtend]隨機設定 Extend_LED[/bRandomExtend]
        /// </summary>
        bool bRandomExtend;
        /// <summary>
        /// [bRandomColorAll]隨機設定 All LED 的顏色[/bRandomColorAll]
        /// </summary>
        bool bRandomColorAll;
        /// <summary>
        /// [bRandomColorGTX1]隨機設定 GTX1 LED的顏色[/bRandomColorGTX1]
        /// </summary>
        bool bRandomColorGTX1;
        /// <summary>
        /// [bRandomColorGTX2]隨機設定 GTX2 LED的顏色[/bRandomColorGTX2]
        /// </summary>
        bool bRandomColorGTX2;
        /// <summary>
        /// [bRGBRandomColorGTX1]隨機設定 GTX1 LED的顏色[/bRGBRandomColorGTX1]
        /// </summary>
        bool bRGBRandomColorGTX1;
        /// <summary>
        /// [bRGBRandomColorGTX2]隨機設定 GTX2 LED的顏色[/bRGBRandomColorGTX2]
        /// </summary>
        bool bRGBRandomColorGTX2;
        /// <summary>
        /// [vgaMutex]顯示卡狀態[/vgaMutex]
        /// </summary>
        bool vgaMutex;
        /// <summary>
        /// [bVGAColorRGB_1]顯示 RGB 顏色[/bVGAColorRGB_1]
        /// </summary>
        bool bVGAColorRGB_1;
        /// <summary>
        /// [bVGAColorRGB_2]顯示 RGB 顏色[/bVGAColorRGB_2]
        /// </summary>
        bool bVGAColorRGB_2;
        /// <summary>
        /// [bVGAColorSeven_1]顯示 7 種顏色[/bVGAColorSeven_1]
        /// </summary>
        bool bVGAColorSeven_1;
        /// <summary>
        /// [bVGAColorSeven_2]顯示 7 種顏色[/bVGAColorSeven_2]
        /// </summary>
        bool bVGAColorSeven_2;
        /// <summary>
        /// [bVGAColorSingle_1]顯示單色[/bVGAColorSingle_1]
        /// </summary>
        bool bVGAColorSingle_1;
        /// <summary>
        /// [bVGAColorSingle_2]顯示單色[/bVGAColorSingle_2]
        /// </summary>
        bool bVGAColorSingle_2;
        /// <summary>
        /// [iMusicGTX1_Count]音樂計次器[/iMusicGTX1_Count]
        /// </summary>
        int iMusicGTX1_Count;
        /// <summary>
        /// [iMusicGTX2_Count]音樂計次器[/iMusicGTX2_Count]
        /// </summary>
        int iMusicGTX2_Count;
        /// <summary>
        /// [iMusicAll_Count]音樂計次器[/iMusicAll_Count]
        /// </summary>
        int iMusicAll_Count;
        /// <summary>
        /// [iRGBColorGTX1Count]RGB計次器[/iRGBColorGTX1Count]
        /// </summary>
        int iRGBColorGTX1Count;
        /// <summary>
        /// [iRGBColorGTX2Count]RGB計次器[/iRGBColorGTX2Count]
        /// </summary>
        int iRGBColorGTX2Count;
        /// <summary>
        /// [iMusicVolume]存放聲量大小[/iMusicVolume]
        /// </summary>
        int iMusicVolume;
        /// <summary>
        /// [colorListR]儲存 R 顏色組合的陣列[/colorListR]
        /// </summary>
        List<int> colorListR = new List<int>();
        /// <summary>
        /// [colorListG]儲存 G 顏色組合的陣列[/colorListG]
        /// </summary>
        List<int> colorListG = new List<int>();
        /// <summary>
        /// [colorListB]儲存 B 顏色組合的陣列[/colorListB]
        /// </summary>
        List<int> colorListB = new List<int>();
        /// <summary>
        /// [bNoSingleType]無單一顏色[/bNoSingleType]
        /// </summary>
        bool bNoSingleType;
        /// <summary>
        /// 4顆All LED
        /// </summary>
        public int iAllLED80;
        /// <summary>
        /// 2顆All LED
        /// </summary>
        public int iAllLED81;
        /// <summary>
        /// 4顆Motherboard LED
        /// </summary>
        public int iLOGOLED80;
        /// <summary>
        /// 2顆Motherboard LED
        /// </summary>
        public int iLOGOLED81;
        /// <summary>
        /// MOS LED
        /// </summary>
        public int iMOSLED80;
        /// <summary>
        /// MOS LED
        /// </summary>
        public int iMOSLED81;
        /// <summary>
        /// 4顆Audio LED
        /// </summary>
        public int iAudioLED80;
        /// <summary>
        /// 2顆Audio LED
        /// </summary>
        public int iAudioLED81;
        /// <summary>
        /// Public with no range check, so any value written from outside this window is stored as
        /// is; whatever reads it has to cope with out-of-range input.
        /// </summary>
        public int iPCIELED80;
        public int iPCIELED81;
        /// <summary>
        /// 8顆Extend LED
        /// </summary>
        public int iExtendLED80;
        /// <summary>
        /// 4顆Extend LED
        /// </summary>
        public int iExtendLED81;
        public int iAllLED70;
        public int iAllLED71;
        public int iLOGOLED70;
        public int iLOGOLED71;
        public int iAudioLED70;
        public int iAudioLED71;
        /// <summary>
        /// [autocolor]取色盤的區塊[/autocolor]
        /// </summary>
        System.Windows.Media.ImageSource autocolor;
        /// <summary>
        /// [iColorAllCount]取色計次器 All LED[/iColorAllCount]
        /// </summary>
        int iColorAllCount;
        /// <summary>
        /// [iColorGTX1Count]取色計次器 GTX1 LED[/iColorGTX1Count]
        /// </summary>
        int iColorGTX1Count;
        /// <summary>
        /// [iColorGTX2Count]取色計次器 GTX2 LED[/iColorGTX2Count]
        /// </summary>
        int iColorGTX2Count;
        /// <summary>
        /// [bClickAllLED]按下 OnOff 按鍵[/bClickAllLED]
        /// </summary>
        bool bClickAllLED;
        /// <summary>
        /// [bClosed]關閉主程式[/bClosed]
        /// </summary>
        public bool bClosed;
        /// <summary>
        /// [bCloseAPP]關閉畫面[/bCloseAPP]
        /// </summary>
        public bool bCloseAPP;
        /// <summary>
        /// [style_first]第一次選擇[/style_first]
        /// </summary>
        bool style_first;
        /// <summary>
        /// [m_colorList]儲存取色盤的資料陣列[/m_colorList]
        /// </summary>
        private List<int> m_colorList = new List<int>();
        /// <summary>
        /// [PostMessage]傳送視窗訊息[/PostMessage]
        /// </summary>
        [DllImport("user32", EntryPoint = "PostMessage")]
        internal static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        /// <summary>
        /// [RegisterWindowMessage]註冊視窗訊息[/RegisterWindowMessage]
        /// </summary>
        [DllImport("user32", EntryPoint = "RegisterWindowMessage")]
        internal static extern int RegisterWindowMessage(string message);
        /// <summary>
        /// [SelectedDevice]正在接受錄製的聲音設備[/SelectedDevice]
        /// </summary>
        public MMDevice SelectedDevice
        {
            // Returns whatever was last assigned, which may be null; any code reading the capture
            // device through this property must check for null first.
            get { return _selectedDevice; }
            // Only stores the reference. Assigning a new device does not stop or restart capture
            // on the previous one, so the caller has to do that before or after the swap.
            set { _selectedDevice = value; }
        }
        /// <summary>
        /// [Window_KeyDown]按下 Key 後的作業[/Window_KeyDown]
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) 
        {
            //關閉程式
            if (e.Key == Key.System && e.SystemKey == Key.F4) {
                // Alt+F4 arrives as Key.System with the real key in SystemKey, so testing e.Key
                // alone never sees F4. Marking the event handled keeps the default Alt+F4 close
                // from running, so closing goes through Button_Close_Click instead. Only Alt+F4 is
                // caught here; every other key leaves Handled false and passes on.
                e.Handled = true;
                // Both arguments are passed as null, so Button_Close_Click must not read its
                // sender or event args. If it ever dereferences either one, Alt+F4 will throw a
                // NullReferenceException instead of closing the program.
                Button_Close_Click(null, null);
            }
        }
    }
}
