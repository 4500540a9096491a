using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Management;
using MsiGskFX;
using System.Runtime.Remoting;
using System.Windows.Controls.Primitives;

namespace MysticLight
{
    public partial class Window_MysticLight : Window, System.Windows.Markup.IComponentConnector
    {
        internal static readonly int WM_SHOWAPP = RegisterWindowMessage("WM_SHOWAPP_MYSTIC_LIGHT");

        public void CloseFunction()
        {
            if (Thread_TimerAudio != null) Thread_TimerAudio.Abort();
            if (Thread_TimerExtend != null) Thread_TimerExtend.Abort();
            if (Thread_TimerGTX1 != null) Thread_TimerGTX1.Abort();
            if (Thread_TimerGTX2 != null) Thread_TimerGTX2.Abort();
            App_Content.class_ini.IniWriteValue("Info", "CheckBox_OnOff", CheckBox_OnOff.IsChecked.ToString());
            //關閉時燈是全暗
            if (Window_Combo_LEDMode[1] == Class_Fun_VGA.LEDMode.OFF || CheckBox_OnOff.IsChecked == false)
            {
                //2015/11/30  產品正常關機應該會記住用戶設定，在開機時點亮(不更新SPD)，但很多問題是叫用戶重燈，因為有飄色問題，所以需要重置。

                //out param  (bool)index21 支援全亮
                //in param     (byte)index => 3 , 標準Logo , ALL ; 6 , Extern LED ; 7 , 標準Logo , 單獨控制
                //in param     (int)color => 0 , red ; 1 , green ; 2 , blue
                //in param     (int)方向(右左)?
                //in param     (int)速度?
                //in param     (byte)設定調光值(起始)
                //in param     (byte)設定調光值(結束)
                //in param     (bool)呼叫端需指定參數是否要包含密碼
                App_Content.Fun_VGA.Set_IlluminationGTX1(0x15, 3, 0, 0, 0, 4, 0, 0, false);
                System.Threading.Thread.CurrentThread.Join(5);
                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(0x15, 7, 0, 0, 0, 4, 0, 0, 255, 255, 255, false);
                App_Content.Fun_VGA.Set_IlluminationAll(100);
                return;
            }
            else
            {
                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                {
                    if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationAll(100);
                    if (bVGAColorSeven_1 || bVGAColorSeven_2)
                    {
                        for (int index = 1; index <= 7; index++)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(0x18, index, 0, 0, 0, 4, 0, 0, false);
                            System.Threading.Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationAll(0x13, index, 0, 0, 0, 4, 0, 0, false);
                            System.Threading.Thread.CurrentThread.Join(5);
                        }
                    }

                    if (App_Content.Fun_VGA.Init_Control_Illumination_All)
                    {
                        if (Window_Combo_LEDMode[0] == Class_Fun_VGA.LEDMode.ON)
                        {
                            //2015/11/30  產品正常關機應該會記住用戶設定，在開機時點亮(不更新SPD)，但很多問題是叫用戶重燈，因為有飄色問題，所以需要重置。
                            if (Window_Combo_Color[0] == Class_Fun_VGA.ColorMode.Rotation)
                            {
                                //out param  (bool)index21 支援全亮
                                //in param     (byte)index => 3 , 標準Logo , ALL ; 6 , Extern LED ; 7 , 標準Logo , 單獨控制
                                //in param     (int)color => 0 , red ; 1 , green ; 2 , blue
                                //in param     (int)方向(右左)?
                                //in param     (int)速度?
                                //in param     (byte)設定調光值(起始)
                                //in param     (byte)設定調光值(結束)
                                //in param     (bool)呼叫端需指定參數是否要包含密碼
                                App_Content.Fun_VGA.Set_IlluminationAll(0x13, 3, 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                                App_Content.Fun_VGA.Set_IlluminationAll(0x15, 3, 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                            }
                            else
                            {
                                App_Content.Fun_VGA.Set_IlluminationAll(0x13, (int)Window_Combo_Color[0], 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                                App_Content.Fun_VGA.Set_IlluminationAll(0x15, (int)Window_Combo_Color[0], 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                            }
                        }
                    }
                    else
                    {
                        if (Window_Combo_LEDMode[1] == Class_Fun_VGA.LEDMode.ON)
                        {
                            //2015/11/30  產品正常關機應該會記住用戶設定，在開機時點亮(不更新SPD)，但很多問題是叫用戶重燈，因為有飄色問題，所以需要重置。
                            if (Window_Combo_Color[1] == Class_Fun_VGA.ColorMode.Rotation)
                            {
                                //out param  (bool)index21 支援全亮
                                //in param     (byte)index => 3 , 標準Logo , ALL ; 6 , Extern LED ; 7 , 標準Logo , 單獨控制
                                //in param     (int)color => 0 , red ; 1 , green ; 2 , blue
                                //in param     (int)方向(右左)?
                                //in param     (int)速度?
                                //in param     (byte)設定調光值(起始)
                                //in param     (byte)設定調光值(結束)
                                //in param     (bool)呼叫端需指定參數是否要包含密碼
                                App_Content.Fun_VGA.Set_IlluminationGTX1(0x13, 3, 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                                App_Content.Fun_VGA.Set_IlluminationGTX1(0x15, 3, 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                            }
                            else
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX1(0x13, (int)Window_Combo_Color[1], 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                                App_Content.Fun_VGA.Set_IlluminationGTX1(0x15, (int)Window_Combo_Color[1], 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                            }
                        }

                        if (Window_Combo_LEDMode[2] == Class_Fun_VGA.LEDMode.ON && App_Content.Fun_VGA.List_Support_Index.Count > 1)
                        {
                            //2015/11/30  產品正常關機應該會記住用戶設定，在開機時點亮(不更新SPD)，但很多問題是叫用戶重燈，因為有飄色問題，所以需要重置。
                            if (Window_Combo_Color[2] == Class_Fun_VGA.ColorMode.Rotation)
                            {
                                //out param  (bool)index21 支援全亮
                                //in param     (byte)index => 3 , 標準Logo , ALL ; 6 , Extern LED ; 7 , 標準Logo , 單獨控制
                                //in param     (int)color => 0 , red ; 1 , green ; 2 , blue
                                //in param     (int)方向(右左)?
                                //in param     (int)速度?
                                //in param     (byte)設定調光值(起始)
                                //in param     (byte)設定調光值(結束)
                                //in param     (bool)呼叫端需指定參數是否要包含密碼
                                App_Content.Fun_VGA.Set_IlluminationGTX2(0x13, 3, 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                                App_Content.Fun_VGA.Set_IlluminationGTX2(0x15, 3, 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                            }
                            else
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2(0x13, (int)Window_Combo_Color[2], 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                                App_Content.Fun_VGA.Set_IlluminationGTX2(0x15, (int)Window_Combo_Color[2], 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                            }
                        }
                    }
                }
                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(0x15, 7, 0, 0, 0, 4, 0, 0, 255, 255, 255, false);
            }
            if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination) App_Content.Fun_VGA.Set_IlluminationSLI(100);
        }

        private void Check_OnOff_Click(object sender, RoutedEventArgs e)
        {
            if (CheckBox_OnOff.IsChecked == false)
            {
                CheckBox_OnOff_bool = Class_Fun_VGA.LEDMode.OFF;
                Rect_All_Gray.Visibility = Visibility.Visible;
                TextBlock_Apply.IsEnabled = false;
                ColorControl.EnableWindow(false);
                if (Thread_TimerAll != null) Thread_TimerAll.Abort();
                if (Thread_TimerGTX1 != null) Thread_TimerGTX1.Abort();
                if (Thread_TimerGTX2 != null) Thread_TimerGTX2.Abort();
                if (Thread_TimerSLI != null) Thread_TimerSLI.Abort();
                if (Thread_TimerMB != null) Thread_TimerMB.Abort();
                if (Thread_TimerMBExtend != null) Thread_TimerMBExtend.Abort();
                if (Thread_TimerAudio != null) Thread_TimerAudio.Abort();
                if (Thread_TimerExtend != null) Thread_TimerExtend.Abort();
                //VGA
                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                {
                    if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationAll(0);
                    if (bVGAColorRGB_1 || bVGAColorRGB_2) { App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(0x18, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false); System.Threading.Thread.CurrentThread.Join(50); }
                    if (bVGAColorSeven_1 || bVGAColorSeven_2)
                    {
                        for (int index = 1; index <= 7; index++)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(0x18, index, 0, 0, 0, 4, 0, 0, false);
                            System.Threading.Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationAll(0x13, index, 0, 0, 0, 4, 0, 0, false);
                            System.Threading.Thread.CurrentThread.Join(5);
                        }
                    }
                    App_Content.Fun_VGA.Set_IlluminationAll(0);
                }
                //MB
                if (App_Content.Support_MB)
                {
                    if (sMB_Product == "7A54")
                    {
                        App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 0x13);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x13);
                        App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 0x13);
                    }
                    else
                    {
                        App_Content.Fun_VGA.Init_Control_Illumination_MB = false;
                        App_Content.Fun_MB.LEDControl(0x13);
                        if (sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "79912" || sMB_Product == "B153")
                            App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_OFF);
                    }
                    App_Content.Fun_MB.SetKeepV2();
                }
                //7A32
                if (CheckBox_DS300.Visibility == Visibility.Visible)
                {
                    DS300.WriteLED(false, false, 1, 0, (byte)LED_ColorR[7], (byte)LED_ColorG[7], (byte)LED_ColorB[7]);
                }
                //mystic
                if (CheckBox_CoolMasterKB.Visibility == Visibility.Visible && CoolMaster_KB_ControlByMSI == true)
                {
                    CoolMaster.EnableLedControl(true);
                    CoolMaster.RefreshLed(true);
                    CoolMaster.SetFullLedColor(0, 0, 0);
                }
                if (CheckBox_GSKILLKB.Visibility == Visibility.Visible && GSKILL_KB_ControlByMSI == true)
                {
                    MsiGskFX.GSKILL.KM780_Keyboard.LED.Background_Color(deviceGSKB, 1, 0, 0, 0, 0);
                }
                if (CheckBox_GSKILLMS.Visibility == Visibility.Visible && GSKILL_MS_ControlByMSI == true)
                {
                    MsiGskFX.GSKILL.MX780_Mouse.LED.Background_Color_All(deviceGSMS, 0, 0, 0, 0);
                }
                if (CheckBox_CORSAIRKB.Visibility == Visibility.Visible && CORSAIR_KB_ControlByMSI == true)
                {
                    CORSAIR.MSILFXCreateSolidColorEffect(0, 0, 0, 0);
                    CORSAIR.MSILFXPlayEffect(0);
                }
                if (CheckBox_CORSAIRMS.Visibility == Visibility.Visible && CORSAIR_MS_ControlByMSI == true)
                {
                    CORSAIR.MSILFXCreateSolidColorEffect(1, 0, 0, 0);
                    CORSAIR.MSILFXPlayEffect(1);
                }
                if (CheckBox_CorsairDRAM.Visibility == Visibility.Visible && CORSAIR_DRAM_ControlByMSI == true)
                {
                    App_Content.class_ini.IniWriteValue("Value", "CORSAIR_DRAM_Style", "OFF");
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_CONTROL_CORSAIR_DRAMLED);
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_CORSAIR_DRAMLED);
                }
                if (CheckBox_KingStonDRAM.Visibility == Visibility.Visible && KingSton_DRAM_ControlByMSI == true)
                {
                    App_Content.class_ini.IniWriteValue("Value", "KingSton_DRAM_Style", "OFF");
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_CONTROL_KINGSTON_DRAMLED);
                }

                //7A34
                if (App_Content.Support_ASUS_MB)
                {
                    App_Content.Fun_MB.AuraNoanimation(0, 0, 0);
                }
            }
            else
            {
                CheckBox_OnOff_bool = Class_Fun_VGA.LEDMode.ON;
                Rect_All_Gray.Visibility = Visibility.Hidden;
                TextBlock_Apply.IsEnabled = true;
                //如果都是關燈，Disable Style 可以選擇
                if (combobox_led.SelectedIndex == 0)
                {
                    if (combobox_style.Visibility == Visibility.Visible) combobox_style.IsEnabled = false;
                    if (combobox_Extend_LED.Visibility == Visibility.Visible) combobox_Extend_LED.IsEnabled = false;
                    //Nahimic LED 如果為關燈模式，顏色也要Disable
                    if (sMB_Product == "7A40")
                    {
                        Rect_Down_Gray.Visibility = Visibility.Visible;
                        Rect_Center_Gray.Visibility = Visibility.Visible;
                        ColorControl.EnableWindow(false);
                        ColorControl.LoadData();
                        ColorControl.ResetUI();
                    }
                }
                if (CheckBox_CoolMasterKB.IsChecked == true)
                {
                    combobox_style.SelectedIndex = (int)CoolMaster_KB_illuminationmode;
                    //照CoolMaster LED實作
                    if (combobox_style.SelectedIndex == 0)
                    {
                        ColorControl.EnableWindow(true);
                    }
                    else
                    {
                        ColorControl.EnableWindow(false);
                    }
                }
                else if (CheckBox_GSKILLKB.IsChecked == true)
                {
                    combobox_style.SelectedIndex = (int)GSKILL_KB_illuminationmode;
                    //照gskill LED實作
                    if (combobox_style.SelectedIndex == 0 || combobox_style.SelectedIndex == 1)
                    {
                        ColorControl.EnableWindow(true);
                    }
                    else
                    {
                        ColorControl.EnableWindow(false);
                    }
                }
                else if (CheckBox_GSKILLMS.IsChecked == true)
                {
                    combobox_style.SelectedIndex = (int)GSKILL_MS_illuminationmode;
                    ColorControl.EnableWindow(true);
                }
                else if (CheckBox_CORSAIRKB.IsChecked == true)
                {
                    combobox_style.SelectedIndex = (int)CORSAIR_KB_illuminationmode;
                    if (combobox_style.SelectedIndex == 0 || combobox_style.SelectedIndex == 1 || combobox_style.SelectedIndex == 7)
                    {
                        ColorControl.EnableWindow(true);
                    }
                    else
                    {
                        ColorControl.EnableWindow(false);
                    }
                }
                else if (CheckBox_CORSAIRMS.IsChecked == true)
                {
                    combobox_style.SelectedIndex = (int)CORSAIR_MS_illuminationmode;
                    if (combobox_style.SelectedIndex == 2 || combobox_style.SelectedIndex == 3)
                    {
                        ColorControl.EnableWindow(false);
                    }
                    else
                    {
                        ColorControl.EnableWindow(true);
                    }
                }
                else if (CheckBox_CorsairDRAM.IsChecked == true)
                {
                    combobox_style.SelectedIndex = (int)CORSAIR_DRAM_illuminationmode;
                    if (combobox_style.SelectedIndex == 3)
                    {
                        ColorControl.EnableWindow(false);
                    }
                    else
                    {
                        ColorControl.EnableWindow(true);
                    }
                }
                else if (CheckBox_KingStonDRAM.IsChecked == true)
                {
                    combobox_style.SelectedIndex = (int)KingSton_DRAM_illuminationmode;
                    //照KingStonDRAM LED實作
                    ColorControl.EnableWindow(true);
                }

                LoadData();
            }

            Thread get_value = new Thread(SaveData);
            get_value.Start();
        }

        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Mystic Light;component/window_mysticlight.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
                ((MysticLight.Window_MysticLight)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
                ((MysticLight.Window_MysticLight)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
                return;
            case 2:
                this.Canvas_Main = ((System.Windows.Controls.Canvas)(target));
                return;
            case 3:
                this.ThumbTop = ((System.Windows.Controls.Primitives.Thumb)(target));
                this.ThumbTop.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ThumbTop_Move);
                return;
            case 4:
                this.Button_Info = ((System.Windows.Controls.Button)(target));
                this.Button_Info.Click += new System.Windows.RoutedEventHandler(this.Button_Info_Click);
                return;
            case 5:
                this.Button_Min = ((System.Windows.Controls.Button)(target));
                this.Button_Min.Click += new System.Windows.RoutedEventHandler(this.Button_Min_Click);
                return;
            case 6:
                this.Button_Close = ((System.Windows.Controls.Button)(target));
                this.Button_Close.Click += new System.Windows.RoutedEventHandler(this.Button_Close_Click);
                return;
            case 7:
                this.CheckBox_OnOff = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_OnOff.Click += new System.Windows.RoutedEventHandler(this.Check_OnOff_Click);
                return;
            case 8:
                this.TextBlock_Extend_Effects = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 9:
                this.combobox_Extend_Style = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 10:
                this.StackPanel_Page = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 11:
                this.RadioButton_AllLED = ((System.Windows.Controls.RadioButton)(target));
                this.RadioButton_AllLED.Click += new System.Windows.RoutedEventHandler(this.Button_AllLED_Click);
                return;
            case 12:
                this.RadioButton_EachLED = ((System.Windows.Controls.RadioButton)(target));
                this.RadioButton_EachLED.Click += new System.Windows.RoutedEventHandler(this.Button_EachLED_Click);
                return;
            case 13:
                this.CheckBox_MB = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_MB.Click += new System.Windows.RoutedEventHandler(this.Check_MB_Click);
                return;
            case 14:
                this.CheckBox_Audio = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_Audio.Click += new System.Windows.RoutedEventHandler(this.Check_Audio_Click);
                return;
            case 15:
                this.CheckBox_Extend = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_Extend.Click += new System.Windows.RoutedEventHandler(this.Check_Extend_Click);
                return;
            case 16:
                this.Button_Calibration = ((System.Windows.Controls.Button)(target));
                this.Button_Calibration.Click += new System.Windows.RoutedEventHandler(this.Button_Calibration_Click);
                return;
            case 17:
                this.CheckBox_GTX1 = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_GTX1.Click += new System.Windows.RoutedEventHandler(this.Check_GTX1_Click);
                return;
            case 18:
                this.CheckBox_GTX2 = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_GTX2.Click += new System.Windows.RoutedEventHandler(this.Check_GTX2_Click);
                return;
            case 19:
                this.CheckBox_SLI = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_SLI.Click += new System.Windows.RoutedEventHandler(this.Check_SLI_Click);
                return;
            case 20:
                this.CheckBox_DS300 = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_DS300.Click += new System.Windows.RoutedEventHandler(this.CheckBox_DS300_Click);
                return;
            case 21:
                this.CheckBox_CoolMasterKB = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_CoolMasterKB.Click += new System.Windows.RoutedEventHandler(this.CheckBox_CoolMasterKB_Click);
                return;
            case 22:
                this.CheckBox_GSKILLKB = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_GSKILLKB.Click += new System.Windows.RoutedEventHandler(this.CheckBox_GSKILLKB_Click);
                return;
            case 23:
                this.CheckBox_GSKILLMS = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_GSKILLMS.Click += new System.Windows.RoutedEventHandler(this.CheckBox_GSKILLMS_Click);
                return;
            case 24:
                this.CheckBox_CORSAIRKB = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_CORSAIRKB.Click += new System.Windows.RoutedEventHandler(this.CheckBox_CORSAIRKB_Click);
                return;
            case 25:
                this.CheckBox_CORSAIRMS = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_CORSAIRMS.Click += new System.Windows.RoutedEventHandler(this.CheckBox_CORSAIRMS_Click);
                return;
            case 26:
                this.CheckBox_CorsairDRAM = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_CorsairDRAM.Click += new System.Windows.RoutedEventHandler(this.CheckBox_CorsairDRAM_Click);
                return;
            case 27:
                this.CheckBox_KingStonDRAM = ((System.Windows.Controls.CheckBox)(target));
                this.CheckBox_KingStonDRAM.Click += new System.Windows.RoutedEventHandler(this.CheckBox_KingStonDRAM_Click);
                return;
            case 28:
                this.TextBlock_ControlByMSI = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 29:
                this.TextBlock_Effects2 = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 30:
                this.TextBlock_Style = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 31:
                this.TextBlock_Extend_LED = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 32:
                this.TextBlock_LOGO = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 33:
                this.TextBlock_DPI = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 34:
                this.TextBlock_Intensity = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 35:
                this.TextBlock_Audio = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 36:
                this.TextBlock_LightingEffects = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 37:
                this.combobox_controlbymsi = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 38:
                this.combobox_led = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 39:
                this.combobox_style = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 40:
                this.combobox_Extend_LED = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 41:
                this.combobox_logo = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 42:
                this.combobox_dpi = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 43:
                this.combobox_intensity = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 44:
                this.combobox_audio = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 45:
                this.combobox_audio_light = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 46:
                this.combobox_lightingeffects = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 47:
                this.TextBlock_color = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 48:
                this.Canvas_Color = ((System.Windows.Controls.Canvas)(target));
                return;
            case 49:
                this.RadioButton_Color1 = ((System.Windows.Controls.RadioButton)(target));
                this.RadioButton_Color1.Click += new System.Windows.RoutedEventHandler(this.RadioButton_Color1_Click);
                this.RadioButton_Color1.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseEnter);
                this.RadioButton_Color1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseLeave);
                return;
            case 50:
                this.RadioButton_Color2 = ((System.Windows.Controls.RadioButton)(target));
                this.RadioButton_Color2.Click += new System.Windows.RoutedEventHandler(this.RadioButton_Color2_Click);
                this.RadioButton_Color2.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseEnter);
                this.RadioButton_Color2.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseLeave);
                return;
            case 51:
                this.RadioButton_Color3 = ((System.Windows.Controls.RadioButton)(target));
                this.RadioButton_Color3.Click += new System.Windows.RoutedEventHandler(this.RadioButton_Color3_Click);
                this.RadioButton_Color3.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseEnter);
                this.RadioButton_Color3.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseLeave);
                return;
            case 52:
                this.RadioButton_Color4 = ((System.Windows.Controls.RadioButton)(target));
                this.RadioButton_Color4.Click += new System.Windows.RoutedEventHandler(this.RadioButton_Color4_Click);
                this.RadioButton_Color4.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseEnter);
                this.RadioButton_Color4.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseLeave);
                return;
            case 53:
                this.RadioButton_Color5 = ((System.Windows.Controls.RadioButton)(target));
                this.RadioButton_Color5.Click += new System.Windows.RoutedEventHandler(this.RadioButton_Color5_Click);
                this.RadioButton_Color5.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseEnter);
                this.RadioButton_Color5.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseLeave);
                return;
            case 54:
                this.RadioButton_Color6 = ((System.Windows.Controls.RadioButton)(target));
                this.RadioButton_Color6.Click += new System.Windows.RoutedEventHandler(this.RadioButton_Color6_Click);
                this.RadioButton_Color6.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseEnter);
                this.RadioButton_Color6.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseLeave);
                return;
            case 55:
                this.RadioButton_Color7 = ((System.Windows.Controls.RadioButton)(target));
                this.RadioButton_Color7.Click += new System.Windows.RoutedEventHandler(this.RadioButton_Color7_Click);
                this.RadioButton_Color7.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseEnter);
                this.RadioButton_Color7.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseLeave);
                return;
            case 56:
                this.RadioButton_Color8 = ((System.Windows.Controls.RadioButton)(target));
                this.RadioButton_Color8.Click += new System.Windows.RoutedEventHandler(this.RadioButton_Color8_Click);
                this.RadioButton_Color8.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseEnter);
                this.RadioButton_Color8.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RadioButton_Color_MouseLeave);
                return;
            case 57:
                this.Canvas_SelectColor = ((System.Windows.Shapes.Rectangle)(target));
                return;
            case 58:
                this.Canvas_CurrentColor = ((System.Windows.Shapes.Rectangle)(target));
                return;
            case 59:
                this.TextBlock_New = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 60:
                this.TextBlock_Current = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 61:
                this.Rect_Rainbow_Gray = ((System.Windows.Shapes.Rectangle)(target));
                return;
            case 62:
                this.Rect_Center_Gray = ((System.Windows.Shapes.Rectangle)(target));
                return;
            case 63:
                this.Rect_All_Gray = ((System.Windows.Shapes.Rectangle)(target));
                return;
            case 64:
                this.Rect_Down_Gray = ((System.Windows.Shapes.Rectangle)(target));
                return;
            case 65:
                this.TextBlock_Apply = ((System.Windows.Controls.TextBlock)(target));
                return;
            }
            this._contentLoaded = true;
        }
    }
}
