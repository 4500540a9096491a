/*
 * Finds the AMD cards that match the configured adapter settings and then drives their lighting
 * through the ADL wrapper. Init_ADL_Fn must run first: it loads ADL, fills List_Support_Index with
 * matching ADL adapter indices, and sets the AMD status and illumination flags on the shared
 * Class_Fun_VGA. Monitor, the illumination setters and the one-shot checks all work from that
 * index list. Destroy_ADL_Fn unloads the library at the end.
 */
using System;
using System.Collections.Generic;

namespace MysticLight
{
    /// <summary>
    /// 處理 AMD ADL 的功能
    /// </summary>
    public class Class_ADL_FN
    {
        private Class_Fun_VGA Fun_VGA;
        //取得目前主要螢幕
        public int MainAdapterIndex = -1;
        //支援VGA
        public List<int> List_Support_Index = new List<int>();
        /// <summary>
        /// Filled by Monitor, one entry per List_Support_Index position, so slot i describes
        /// adapter List_Support_Index[i].
        /// </summary>
        public ADL_GraphicsInfo[] Array_GraphicsInfo;
        private int GpuCounts = 0;

        public Class_ADL_FN(Class_Fun_VGA Fun_VGA)
        {
            this.Fun_VGA = Fun_VGA;
        }

        /// <summary>
        /// ADL 初始化動作
        /// </summary>
        public bool Init_ADL_Fn()
        {
            bool bRet = false;
            bRet = Class_ADL.ADL_Initialize();
            // If ADL fails to load, this returns false at once and leaves Init_VGA_AMD_Status as
            // it was.
            if (bRet == true)
            {
                this.Fun_VGA.Init_VGA_AMD_Status = true;
            }
            else
            {
                return false;
            }
            bRet = Class_ADL.ADL_GetGPUCounts(out GpuCounts);
            if (bRet == true)
            {
                this.Fun_VGA.Init_VGA_AMD_Status = true;
            }
            else
            {
                this.Fun_VGA.Init_VGA_AMD_Status = false;
            }
            // A successful count of zero still ends with Init_VGA_AMD_Status false, so the
            // returned status is true only when the count call succeeded and found at least one
            // GPU.
            if (GpuCounts > 0)
            {
                ADL_GraphicsInfo adlgraphicsinfo;
                for (int i = 0; i < this.Fun_VGA.List_VGA_AdapterSettings.Count; i++)
                {
                    for (int j = 0; j < this.GpuCounts; j++)
                    {                        
                        // The info call's result is compared with the result of the count call,
                        // not with true.
                        if (bRet == Class_ADL.ADL_GetGraphicsInfo(j, out adlgraphicsinfo))
                        {                           
                            string PNPString = Fun_VGA.List_VGA_AdapterSettings[i].PNPString;

                            // The PNP string must start with PCI\VEN_1002 and match the configured
                            // PNPString exactly. An empty BIOSNumber accepts any BIOS part number.
                            if (adlgraphicsinfo.Card_PNP != null && adlgraphicsinfo.Card_PNP.IndexOf("PCI\\VEN_1002") == 0 && PNPString.Equals(adlgraphicsinfo.Card_PNP))
                            {
                                if (string.IsNullOrEmpty(this.Fun_VGA.List_VGA_AdapterSettings[i].BIOSNumber) ||
                                        (adlgraphicsinfo.Card_BIOS_PartNumber != null && this.Fun_VGA.List_VGA_AdapterSettings[i].BIOSNumber.Equals(adlgraphicsinfo.Card_BIOS_PartNumber)))
                                {
                                    // The break stops the inner loop, so each adapter setting adds
                                    // at most one index. The same ADL index can still be added
                                    // again by a later setting with the same PNP string.
                                    this.List_Support_Index.Add(j);
                                    byte Data = 0;
                                    // Illumination is turned on when any one matched card reports
                                    // the LED function and its setting has iControlLED above zero.
                                    // It is never reset to false here.
                                    if(Class_ADL.ADL_CheckLEDFunction(j,out Data) && this.Fun_VGA.List_VGA_AdapterSettings[i].iControlLED > 0)
                                    {
                                        this.Fun_VGA.Init_AMD_Illumination = true;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                this.Fun_VGA.Init_VGA_AMD_Status = false;
            }
            return this.Fun_VGA.Init_VGA_AMD_Status;
        }

        /// <summary>
        /// 結束
        /// </summary>
        public void Destroy_ADL_Fn()
        {
            Class_ADL.ADL_Unload();            
        }

        /// <summary>
        /// 重新取得 GraphicsInfo 並找出主要螢幕
        /// </summary>
        public void Monitor()
        {
            //程式未關閉 且 此功能有支援
            if (Fun_VGA.App_Content.App_Status == true)
            {
                int AdapterIndex = 0;
                if (this.Fun_VGA.Init_VGA_AMD_Status == true && List_Support_Index.Count > 0)
                {
                    // The array is sized from the list count on the first call and reused
                    // afterwards, so the list must not grow after that.
                    if (this.Array_GraphicsInfo == null)
                    {
                        this.Array_GraphicsInfo = new ADL_GraphicsInfo[List_Support_Index.Count];
                    }
                    this.MainAdapterIndex = -1;
                    //先賦值
                    for (int i = 0; i < this.List_Support_Index.Count; i++)
                    {
                        AdapterIndex = this.List_Support_Index[i];
                        // Each slot is reset first, so a failed info call leaves default values
                        // rather than the previous reading.
                        this.Array_GraphicsInfo[i] = new ADL_GraphicsInfo();
                        ADL_GraphicsInfo adlgraphicsinfo;                        
                        if (Class_ADL.ADL_GetGraphicsInfo(AdapterIndex, out adlgraphicsinfo) == true)
                        {
                            this.Array_GraphicsInfo[i] = adlgraphicsinfo;
                        }

                        if (this.Array_GraphicsInfo[i].DisplayName.Equals(Fun_VGA.Main_Display))
                        {
                            // MainAdapterIndex holds a position in List_Support_Index, not an ADL
                            // adapter index. It stays -1 when no display name matches, and the
                            // last match wins if several do.
                            this.MainAdapterIndex = i;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 全能燈效
        /// </summary>
        /// <param name="cmd">0 =燈控制 ;1 開關燈 ;2執行</param>
        /// <param name="led1">0 一控制 ; 1 關閉</param>
        /// <param name="led2">0 二控制 ; 1 關閉</param>
        public void Set_IlluminationAll(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0, int duty = 0, bool One = false)
        {
            // Sends the same parameters to every supported card. An empty list sends nothing.
            for (int i = 0; i < this.List_Support_Index.Count; i++)
            {
                Class_ADL.ADL_SetIlluminationParm(this.List_Support_Index[i], cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
            }
        }

        public void Set_IlluminationGTX1(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0, int duty = 0, bool One = false)
        {
            // GTX1 targets the first matched card and GTX2 the second. Each does nothing when that
            // card does not exist.
            if (this.List_Support_Index.Count > 0)
            {
                Class_ADL.ADL_SetIlluminationParm(this.List_Support_Index[0], cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
            }
        }

        public void Set_IlluminationGTX2(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0, int duty = 0, bool One = false)
        {
            if (this.List_Support_Index.Count > 1)
            {
                Class_ADL.ADL_SetIlluminationParm(this.List_Support_Index[1], cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
            }
        }

        /// <summary>
        /// 全部檢查
        /// </summary>
        public bool CheckLEDOneShotOverAll()
        {
            // Only the last card is asked to wait, so the loop blocks at most once. With two
            // cards, index 0 gets wait=false and index 1 gets wait=true.
            for (int i = 0; i < this.List_Support_Index.Count; i++)
            {
                //最後一個去等
                Class_ADL.ADL_CheckLEDOneShotOver(this.List_Support_Index[i],i == (this.List_Support_Index.Count - 1)?true:false);
            }
            // Always returns true, whatever the individual checks report.
            return true;
        }
        public bool CheckLEDOneShotOverVGA1()
        {
            // Unlike the setters, these do not check the list count, so they need one or two
            // matched cards respectively.
            return Class_ADL.ADL_CheckLEDOneShotOver(this.List_Support_Index[0],true);
        }
        public bool CheckLEDOneShotOverVGA2()
        {
            return Class_ADL.ADL_CheckLEDOneShotOver(this.List_Support_Index[1], true);
        }
    }
}
