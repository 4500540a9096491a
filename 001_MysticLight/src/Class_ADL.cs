using System;
using System.Runtime.InteropServices;

namespace MysticLight
{
    /// <summary>
    /// Static P/Invoke entry points into the ADL wrapper library. Each export returns a bool
    /// success flag, and callers branch on it.
    /// </summary>
    public class Class_ADL
    {
        /// <summary>
        /// This is a relative path with a subfolder, and every import in this class binds to this
        /// single library.
        /// </summary>
        public const string ADL_DLL_FileName = @"Lib\ADL.dll";
        
        /// <summary>
        /// ADL 初始化動作
        /// </summary>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_Initialize();

        /// <summary>
        /// 結束ADL 動作
        /// </summary>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_Unload();

        /// <summary>
        /// 取得可用的 VGA 總個數
        /// </summary>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_GetGPUCounts(out int GpuCounts);
        /// <summary>
        /// 獲取VGA 基本訊息
        /// </summary>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_GetGraphicsInfo(int iAdapterIndex, out ADL_GraphicsInfo graphicsInfo);

        /// <summary>
        /// 取得 FAN 轉速
        /// </summary>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_GetFanSpeed(int iAdapterIndex, out int FanSpeed);
        /// <summary>
        /// 設置FAN 的控制模式
        /// </summary>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetFanSpeedPercent(int iAdapterIndex
            , int FanSpeedPercent);
        /// <summary>
        /// 設置 GPU 時脈
        /// </summary>
        /// <param name="iAdapterIndex">哪一顆 GPU</param>
        /// <param name="GPUClock">輸入 GPU 核心頻率</param>
        /// <param name="MemoryClock">輸入 GPU 記憶體頻率</param>
        /// <param name="KeepGPUClock">1 保持 GPU 核心 不變 不輸入數值 會吃當前數值</param>
        /// <param name="KeepMemoryClock">1 保持 GPU 記憶體 不變 不輸入數值 會吃當前數值</param>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetGPUClock(int iAdapterIndex
            , int GPUClock
            ,int MemoryClock
            ,int KeepGPUClock
            ,int KeepMemoryClock);

        /// <summary>
        /// 初始化恢復風扇控制
        /// </summary>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetDefaultFanSpeed(int iAdapterIndex);
        /// <summary>
        /// 燈效檢查功能
        /// </summary>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_CheckLEDFunction(int iAdapterIndex,out byte Data);

        /// <summary>
        ///  全能燈
        /// </summary>
        /// <param name="cmd">cmd = 0 為判斷LED個數 cmd=1 開關 cmd=2 結構</param>
        /// <param name="ontime">博不應期中部分  時間乘數 0.1</param>
        /// <param name="offtime">博不應期終部分   時間乘數 0.1</param>
        /// <param name="chgtime">每次亮滅變幻變換時間</param>
        /// <param name="darktime">博不應期初部分</param>
        /// <param name="duty">博不應期佔比</param>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetIlluminationParm(int iAdapterIndex,
            int cmd, 
            int led1, 
            int led2, 
            int ontime, 
            int offtime, 
            int chgtime, 
            int darktime, 
            int duty,
            bool One = false);

        /// <summary>
        /// Class_ADL_FN passes wait as true only for the last adapter it checks, or for the single
        /// adapter it targets.
        /// </summary>
        [DllImport(ADL_DLL_FileName, CharSet = CharSet.Unicode)]
        public static extern bool ADL_CheckLEDOneShotOver(int iAdapterIndex,bool wait);
    }

    /// <summary>
    /// Value type with auto-properties; a default instance has every string null, so callers
    /// reading these fields should expect null.
    /// </summary>
    public struct WMI_MB
    {
        public string Manufacturer { get; set; }
        public string Product { get; set; }
        public string Version { get; set; }
        public string Chipset_Type { get; set; }
        public string Market { get; set; }
    } 
}
