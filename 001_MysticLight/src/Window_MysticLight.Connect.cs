using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Shapes;
using System.ServiceProcess;
using System.Management;
using System.Windows.Interop;
using System.Security.Principal;
using LED_Keeper.Properties;

namespace MysticLight
{
    public partial class Window_MysticLight : Window, IComponentConnector
    {
        /// <summary>
        /// RegisterWindowMessage returns the same id for the same string to every process in the
        /// session, so any process registering this name gets a matching message number; it returns
        /// zero if registration fails.
        /// </summary>
        internal static readonly int WM_SHOWAPP = RegisterWindowMessage("WM_SHOWAPP_MYSTIC_LIGHT");

        private bool _contentLoaded;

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
        internal TextBlock TextBlock_Effects2;
        internal TextBlock TextBlock_Style;
        internal TextBlock TextBlock_Extend_LED;
        internal ComboBox combobox_led;
        internal ComboBox combobox_style;
        internal ComboBox combobox_Extend_LED;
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

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/LED_Keeper;component/window_mysticlight.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        /// <summary>
        /// The XAML loader calls this once per connected element, passing the ids in markup order.
        /// The numbers and cast types must stay in step with the XAML: a renumbered id wires the
        /// wrong field, and a changed element type throws InvalidCastException here.
        /// </summary>
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                // Id 1 is the window itself, so Loaded and Closing are attached before any child
                // is connected.
                case 1:
                    Window_MysticLight window = (Window_MysticLight)target;
                    window.Loaded += Window_Loaded;
                    window.Closing += Window_Closing;
                    break;
                case 2:
                    Canvas_Main = (Canvas)target;
                    break;
                case 3:
                    ThumbTop = (Thumb)target;
                    // The Preview event is used because Thumb marks the bubbling
                    // MouseLeftButtonDown as handled, so a plain handler there would not be
                    // called.
                    ThumbTop.PreviewMouseLeftButtonDown += ThumbTop_Move;
                    break;
                case 4:
                    Button_Info = (Button)target;
                    Button_Info.Click += Button_Info_Click;
                    break;
                case 5:
                    Button_Min = (Button)target;
                    Button_Min.Click += Button_Min_Click;
                    break;
                case 6:
                    Button_Close = (Button)target;
                    Button_Close.Click += Button_Close_Click;
                    break;
                case 7:
                    CheckBox_OnOff = (CheckBox)target;
                    CheckBox_OnOff.Click += Check_OnOff_Click;
                    break;
                case 8:
                    TextBlock_Extend_Effects = (TextBlock)target;
                    break;
                case 9:
                    combobox_Extend_Style = (ComboBox)target;
                    break;
                case 10:
                    StackPanel_Page = (StackPanel)target;
                    break;
                case 11:
                    RadioButton_AllLED = (RadioButton)target;
                    RadioButton_AllLED.Click += Button_AllLED_Click;
                    break;
                case 12:
                    RadioButton_EachLED = (RadioButton)target;
                    RadioButton_EachLED.Click += Button_EachLED_Click;
                    break;
                case 13:
                    CheckBox_MB = (CheckBox)target;
                    CheckBox_MB.Click += Check_MB_Click;
                    break;
                case 14:
                    CheckBox_Audio = (CheckBox)target;
                    CheckBox_Audio.Click += Check_Audio_Click;
                    break;
                case 15:
                    CheckBox_Extend = (CheckBox)target;
                    CheckBox_Extend.Click += Check_Extend_Click;
                    break;
                case 16:
                    Button_Calibration = (Button)target;
                    Button_Calibration.Click += Button_Calibration_Click;
                    break;
                case 17:
                    CheckBox_GTX1 = (CheckBox)target;
                    CheckBox_GTX1.Click += Check_GTX1_Click;
                    break;
                case 18:
                    CheckBox_GTX2 = (CheckBox)target;
                    CheckBox_GTX2.Click += Check_GTX2_Click;
                    break;
                case 19:
                    CheckBox_SLI = (CheckBox)target;
                    CheckBox_SLI.Click += Check_SLI_Click;
                    break;
                case 20:
                    TextBlock_Effects2 = (TextBlock)target;
                    break;
                case 21:
                    TextBlock_Style = (TextBlock)target;
                    break;
                case 22:
                    TextBlock_Extend_LED = (TextBlock)target;
                    break;
                case 23:
                    combobox_led = (ComboBox)target;
                    break;
                case 24:
                    combobox_style = (ComboBox)target;
                    break;
                case 25:
                    combobox_Extend_LED = (ComboBox)target;
                    break;
                case 26:
                    TextBlock_color = (TextBlock)target;
                    break;
                case 27:
                    Canvas_Color = (Canvas)target;
                    break;
                case 28:
                    RadioButton_Color1 = (RadioButton)target;
                    // The eight colour buttons share one pair of hover handlers and each keeps its
                    // own click handler.
                    ConnectColorButton(RadioButton_Color1, RadioButton_Color1_Click);
                    break;
                case 29:
                    RadioButton_Color2 = (RadioButton)target;
                    ConnectColorButton(RadioButton_Color2, RadioButton_Color2_Click);
                    break;
                case 30:
                    RadioButton_Color3 = (RadioButton)target;
                    ConnectColorButton(RadioButton_Color3, RadioButton_Color3_Click);
                    break;
                case 31:
                    RadioButton_Color4 = (RadioButton)target;
                    ConnectColorButton(RadioButton_Color4, RadioButton_Color4_Click);
                    break;
                case 32:
                    RadioButton_Color5 = (RadioButton)target;
                    ConnectColorButton(RadioButton_Color5, RadioButton_Color5_Click);
                    break;
                case 33:
                    RadioButton_Color6 = (RadioButton)target;
                    ConnectColorButton(RadioButton_Color6, RadioButton_Color6_Click);
                    break;
                case 34:
                    RadioButton_Color7 = (RadioButton)target;
                    ConnectColorButton(RadioButton_Color7, RadioButton_Color7_Click);
                    break;
                case 35:
                    RadioButton_Color8 = (RadioButton)target;
                    ConnectColorButton(RadioButton_Color8, RadioButton_Color8_Click);
                    break;
                case 36:
                    // The cast is to Rectangle whatever the field name says; it has to match the
                    // element type declared in the XAML.
                    Canvas_SelectColor = (Rectangle)target;
                    break;
                case 37:
                    Canvas_CurrentColor = (Rectangle)target;
                    break;
                case 38:
                    TextBlock_New = (TextBlock)target;
                    break;
                case 39:
                    TextBlock_Current = (TextBlock)target;
                    break;
                case 40:
                    Rect_Rainbow_Gray = (Rectangle)target;
                    break;
                case 41:
                    Rect_Center_Gray = (Rectangle)target;
                    break;
                case 42:
                    Rect_All_Gray = (Rectangle)target;
                    break;
                case 43:
                    Rect_Down_Gray = (Rectangle)target;
                    break;
                case 44:
                    TextBlock_Apply = (TextBlock)target;
                    break;
                default:
                    // Any id outside 1 to 44 wires nothing and only marks the content as loaded.
                    _contentLoaded = true;
                    break;
            }
        }

        /// <summary>
        /// Event += does not skip duplicates, so calling this twice on the same button runs every
        /// handler twice per event.
        /// </summary>
        private void ConnectColorButton(RadioButton button, RoutedEventHandler clickHandler)
        {
            button.Click += clickHandler;
            button.MouseEnter += RadioButton_Color_MouseEnter;
            button.MouseLeave += RadioButton_Color_MouseLeave;
        }
    }
}
