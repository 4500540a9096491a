/*
 * One SelectionChanged handler serves several combo boxes: combobox_led, combobox_style,
 * combobox_Extend_LED, combobox_Extend_Style and combobox_controlbymsi. It tells them apart by the
 * sender's Name. From the window's device checkboxes, the color-type flags and the sMB_Product /
 * sVGA_Product ID strings, it decides whether the color picker (ColorControl) is enabled or
 * movable and which gray overlay rectangles are shown. It also writes LED on/off modes into
 * App_Content.Fun_VGA and per-device ControlByMSI flags. Some branches assign SelectedIndex on
 * other combo boxes, and WPF raises that box's own SelectionChanged event when the index actually
 * changes. Because the sender checks are separate if statements rather than an else-chain, one
 * combobox_style change runs both the style block and the board-specific block.
 */
using System;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        #region Function
        #region combobox
        /// <summary>
        /// Every sender is cast to ComboBox before its Name is compared, so a sender of any other
        /// type throws InvalidCastException. Branches compare the raw product strings exactly, so
        /// case or spacing differences fall through to the default paths.
        /// </summary>
        private void combobox_SelectionChanged ( object sender, SelectionChangedEventArgs e )
        {
            if ( ( ( ComboBox )sender ).Name == "combobox_led" )
            {
                // Only index 1 maps to ON. Index 0, any later index and -1 (no selection) all map
                // to OFF.
                App_Content.Fun_VGA.ledmode = ( combobox_led.SelectedIndex == 1 ) ? Class_Fun_VGA.LEDMode.ON : Class_Fun_VGA.LEDMode.OFF;

                // With the LED off, the dependent boxes are disabled only if they are visible, the
                // center overlay is shown and the color picker is disabled.
                if ( App_Content.Fun_VGA.ledmode == Class_Fun_VGA.LEDMode.OFF )
                {
                    if ( combobox_style.Visibility == Visibility.Visible )
                    {
                        combobox_style.IsEnabled = false;
                    }

                    if ( combobox_Extend_LED.Visibility == Visibility.Visible )
                    {
                        combobox_Extend_LED.IsEnabled = false;
                    }

                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    ColorControl.EnableWindow( false );

                    #region GTX
                    // The picker is also reset when either GPU checkbox is checked. IsChecked is a
                    // nullable bool, so the "== true" test treats an indeterminate checkbox as
                    // unchecked.
                    if ( ( CheckBox_GTX1.IsChecked == true ) || ( CheckBox_GTX2.IsChecked == true ) )
                    {
                        ColorControl.ResetUI( );
                    }
                    #endregion
                }
                else
                {
                    if ( combobox_style.Visibility == Visibility.Visible )
                    {
                        combobox_style.IsEnabled = true;
                    }

                    if ( combobox_Extend_LED.Visibility == Visibility.Visible )
                    {
                        combobox_Extend_LED.IsEnabled = true;
                    }

                    // With bClickAllLED set, the outcome depends first on motherboard support and
                    // only then on the GPU color-type flags.
                    if ( bClickAllLED )
                    {
                        if ( App_Content.Support_MB )
                        {
                            // On board 7A54 the center overlay is hidden, yet the picker is still
                            // disabled and reset. On any other supported board the overlay is
                            // shown instead.
                            if ( sMB_Product == "7A54" )
                            {
                                Rect_Center_Gray.Visibility = Visibility.Hidden;
                                ColorControl.EnableWindow( false );
                                ColorControl.ResetUI( );
                            }
                            else
                            {
                                Rect_Center_Gray.Visibility = Visibility.Visible;
                            }
                        }
                        else
                        {
                            Rect_Center_Gray.Visibility = Visibility.Hidden;
                            Rect_Down_Gray.Visibility = Visibility.Hidden;

                            #region GTX
                            // The six pairs cover every case where slot 1 and slot 2 have
                            // different color types among RGB, seven-color and single-color. For
                            // example, RGB_1 with Single_2 matches here, so the current-color
                            // swatch turns white and the background switches to bg.png. The color
                            // canvas is also hidden and the picker disabled.
                            if ( ( bVGAColorRGB_1 && bVGAColorSeven_2 ) || ( bVGAColorRGB_1 && bVGAColorSingle_2 ) ||
                                ( bVGAColorSeven_1 && bVGAColorRGB_2 ) || ( bVGAColorSeven_1 && bVGAColorSingle_2 ) ||
                                ( bVGAColorSingle_1 && bVGAColorRGB_2 ) || ( bVGAColorSingle_1 && bVGAColorSeven_2 ) )
                            {
                                Canvas_CurrentColor.Fill = new SolidColorBrush( Colors.White );

                                // SetUIColorMode runs between painting the swatch white and
                                // replacing the main background, so that background assignment
                                // comes after whatever SetUIColorMode changes.
                                SetUIColorMode( );

                                Canvas_Main.Background = new ImageBrush( new BitmapImage( new Uri( "pack://application:,,,/Images/LED/bg.png" ) ) );
                                Canvas_Color.Visibility = Visibility.Hidden;

                                ColorControl.EnableWindow( false );
                            }
                            else if ( bVGAColorRGB_1 || bVGAColorRGB_2 )
                            {
                                ColorControl.EnableWindow( true );
                            }
                            else
                            {
                                ColorControl.EnableWindow( false );
                                ColorControl.ResetUI( );
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        #region Audio
                        if ( CheckBox_Audio.IsChecked == true )
                        {
                            ColorControl.EnableWindow( false );
                            // For audio, the picker is disabled, then its data is reloaded, then
                            // the picker is reset, in that order.
                            ColorControl.LoadData( );
                            ColorControl.ResetUI( );
                        }
                        #endregion
                        #region Extend
                        else if ( CheckBox_Extend.IsChecked == true )
                        {
                            // Extend styles 7, 9 and 10 lock the picker. The same three indexes
                            // are tested in the combobox_style block below, so both lists must be
                            // kept in step.
                            if ( ( combobox_style.SelectedIndex == 7 ) || ( combobox_style.SelectedIndex == 9 ) || ( combobox_style.SelectedIndex == 10 ) )
                            {
                                ColorControl.ResetUI( );
                                ColorControl.EnableWindow( false );
                            }
                            else
                            {
                                ColorControl.EnableWindow( true );
                            }
                        }
                        #endregion
                        #region 7A5X
                        else if ( ( sMB_Product == "7A59" ) || ( sMB_Product == "7A70" ) || ( sMB_Product == "7A33" ) || ( sMB_Product == "7A38" ) ||
                                ( sMB_Product == "7A76" ) || ( sMB_Product == "7A34" ) )
                        {
                            // For these six boards the picker is always enabled first. The lines
                            // below then choose the overlays from the extend-LED and extend-style
                            // selections.
                            ColorControl.EnableWindow( true );

                            // Extend LED index 1 or 2 counts as active here and clears both
                            // overlays. On boards other than 7A38 the main style is also forced
                            // back to index 0.
                            if ( ( combobox_Extend_LED.SelectedIndex == 1 ) || ( combobox_Extend_LED.SelectedIndex == 2 ) )
                            {
                                Rect_Center_Gray.Visibility = Visibility.Hidden;
                                Rect_Down_Gray.Visibility = Visibility.Hidden;

                                if ( sMB_Product != "7A38" )
                                {
                                    combobox_style.SelectedIndex = 0;
                                }

                                // On 7A38 the style is not reset, and style index 6 brings the
                                // center overlay back.
                                if ( ( sMB_Product == "7A38" ) && ( combobox_style.SelectedIndex == 6 ) )
                                {
                                    Rect_Center_Gray.Visibility = Visibility.Visible;
                                }
                            }
                            else
                            {
                                if ( CheckBox_MB.IsChecked == true )
                                {
                                    Rect_Center_Gray.Visibility = Visibility.Visible;
                                }
                                else
                                {
                                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                                }
                            }

                            // On boards other than 7A38, the style box is forced to index 0 here
                            // as well when extend LED is at index 1 or 2.
                            if ( ( combobox_Extend_LED.SelectedIndex == 1 ) || ( combobox_Extend_LED.SelectedIndex == 2 ) )
                            {
                                if ( sMB_Product != "7A38" )
                                {
                                    combobox_style.SelectedIndex = 0;
                                }
                            }

                            // This step runs last and can override the center overlay chosen
                            // above. Any extend style other than 2 hides both the down and the
                            // center overlay. Extend style 2 shows the down overlay on boards
                            // other than 7A38.
                            if ( combobox_Extend_Style.SelectedIndex == 2 )
                            {
                                if ( sMB_Product != "7A38" )
                                {
                                    Rect_Down_Gray.Visibility = Visibility.Visible;
                                }
                            }
                            else
                            {
                                Rect_Down_Gray.Visibility = Visibility.Hidden;

                                Rect_Center_Gray.Visibility = Visibility.Hidden;
                            }
                        }
                        #endregion
                        #region MB
                        else if ( ( CheckBox_SLI.IsChecked == true ) || ( CheckBox_MB.IsChecked == true ) )
                        {
                            // The center overlay is shown for SLI or MB, except on 7A38.
                            if ( sMB_Product != "7A38" )
                            {
                                Rect_Center_Gray.Visibility = Visibility.Visible;
                            }

                            // Board 7A40 then overrides that choice. Collapsed, unlike Hidden,
                            // also removes the rectangle from layout.
                            if ( sMB_Product == "7A40" )
                            {
                                Rect_Down_Gray.Visibility = Visibility.Hidden;

                                Rect_Center_Gray.Visibility = Visibility.Collapsed;
                            }
                        }
                        #endregion
                        #region CoolMaster
                        else if ( CheckBox_CoolMasterKB.IsChecked == true )
                        {
                            // The keyboard's saved illumination mode is cast to int and used
                            // directly as the style index, so the enum values must match the style
                            // list order. Assigning it can raise combobox_style's own
                            // SelectionChanged.
                            combobox_style.SelectedIndex = ( int )CoolMaster_KB_illuminationmode;

                            if ( combobox_style.SelectedIndex == 0 )
                            {
                                ColorControl.EnableWindow( true );
                            }
                            else
                            {
                                ColorControl.EnableWindow( false );
                            }
                        }
                        #endregion
                        #region GSKILL
                        else if ( CheckBox_GSKILLKB.IsChecked == true )
                        {
                            combobox_style.SelectedIndex = ( int )GSKILL_KB_illuminationmode;

                            // The index rules here (G.SKILL keyboard 0–1 enabled, Corsair keyboard
                            // 0/1/7 enabled, Corsair mouse 2/3 disabled, Corsair DRAM 3 disabled)
                            // repeat the rules in the combobox_style block. A change to one copy
                            // must be made in the other.
                            if ( ( combobox_style.SelectedIndex == 0 ) || ( combobox_style.SelectedIndex == 1 ) )
                            {
                                ColorControl.EnableWindow( true );
                            }
                            else
                            {
                                ColorControl.EnableWindow( false );
                            }
                        }
                        else if ( CheckBox_GSKILLMS.IsChecked == true )
                        {
                            // The G.SKILL mouse restores its saved mode but always leaves the
                            // picker enabled, whatever the index.
                            combobox_style.SelectedIndex = ( int )GSKILL_MS_illuminationmode;

                            ColorControl.EnableWindow( true );
                        }
                        #endregion
                        #region Corsair
                        else if ( CheckBox_CORSAIRKB.IsChecked == true )
                        {
                            combobox_style.SelectedIndex = ( int )CORSAIR_KB_illuminationmode;

                            if ( ( combobox_style.SelectedIndex == 0 ) || ( combobox_style.SelectedIndex == 1 ) || ( combobox_style.SelectedIndex == 7 ) )
                            {
                                ColorControl.EnableWindow( true );
                            }
                            else
                            {
                                ColorControl.EnableWindow( false );
                            }
                        }
                        else if ( CheckBox_CORSAIRMS.IsChecked == true )
                        {
                            combobox_style.SelectedIndex = ( int )CORSAIR_MS_illuminationmode;

                            if ( ( combobox_style.SelectedIndex == 2 ) || ( combobox_style.SelectedIndex == 3 ) )
                            {
                                ColorControl.EnableWindow( false );
                            }
                            else
                            {
                                ColorControl.EnableWindow( true );
                            }
                        }
                        else if ( CheckBox_CorsairDRAM.IsChecked == true )
                        {
                            combobox_style.SelectedIndex = ( int )CORSAIR_DRAM_illuminationmode;

                            if ( combobox_style.SelectedIndex == 3 )
                            {
                                ColorControl.EnableWindow( false );
                            }
                            else
                            {
                                ColorControl.EnableWindow( true );
                            }
                        }
                        #endregion
                        #region KingSton
                        else if ( CheckBox_KingStonDRAM.IsChecked == true )
                        {
                            combobox_style.SelectedIndex = ( int )KingSton_DRAM_illuminationmode;

                            ColorControl.EnableWindow( true );
                        }
                        #endregion
                        else if ( ( sVGA_Product == "8C94" ) || ( sVGA_Product == "8C95" ) )
                        {
                            ColorControl.EnableWindow( false );
                        }
                        else
                        {
                            // When no checkbox or ID matches, the picker is enabled and the center
                            // overlay is hidden.
                            Rect_Center_Gray.Visibility = Visibility.Hidden;
                            ColorControl.EnableWindow( true );
                        }
                    }
                }
            }

            #region combobox_style
            if ( ( ( ComboBox )sender ).Name == "combobox_style" )
            {
                #region bClickAllLED
                // With bClickAllLED, the picker stays movable if MB support is on, if style is 0,
                // or if either slot is single-color. Only remaining cases, such as RGB slots on a
                // non-zero style, make it fixed.
                if ( bClickAllLED )
                {
                    if ( App_Content.Support_MB )
                    {
                        ColorControl.SetUI_Move( true );
                    }
                    else if ( combobox_style.SelectedIndex == 0 )
                    {
                        ColorControl.SetUI_Move( true );
                    }
                    else if ( ( bVGAColorSingle_1 == true ) || ( bVGAColorSingle_2 == true ) )
                    {
                        ColorControl.SetUI_Move( true );
                    }
                    else
                    {
                        ColorControl.SetUI_Move( false );
                    }
                }
                #endregion
                else
                {
                    #region GTX
                    // A checked GPU slot that is RGB allows moving the picker only on style 0. For
                    // example, GTX1 checked with RGB_1 and style 3 gives SetUI_Move(false).
                    if ( ( ( CheckBox_GTX1.IsChecked == true ) && bVGAColorRGB_1 ) || ( ( CheckBox_GTX2.IsChecked == true ) && bVGAColorRGB_2 ) )
                    {
                        if ( combobox_style.SelectedIndex == 0 )
                        {
                            ColorControl.SetUI_Move( true );
                        }
                        else
                        {
                            ColorControl.SetUI_Move( false );
                        }
                    }
                    #endregion
                    #region Extend
                    else if ( CheckBox_Extend.IsChecked == true )
                    {
                        // For Extend, styles 7, 9 and 10 always disable the picker. Any other
                        // style enables it only while the on/off checkbox is checked.
                        if ( ( combobox_style.SelectedIndex == 7 ) || ( combobox_style.SelectedIndex == 9 ) || ( combobox_style.SelectedIndex == 10 ) )
                        {
                            ColorControl.EnableWindow( false );
                        }
                        else if ( CheckBox_OnOff.IsChecked == true )
                        {
                            ColorControl.EnableWindow( true );
                        }
                        else
                        {
                            ColorControl.EnableWindow( false );
                        }
                    }
                    else
                    {
                        // Any of these checkboxes makes the picker movable. The rainbow overlay is
                        // then shown for style 0 and hidden otherwise.
                        if ( ( CheckBox_Extend.IsChecked == true ) || ( CheckBox_MB.IsChecked == true ) ||
                            ( CheckBox_Audio.IsChecked == true ) || ( CheckBox_GTX1.IsChecked == true ) || ( CheckBox_GTX2.IsChecked == true ) ||
                            ( CheckBox_SLI.IsChecked == true ) )
                        {
                            ColorControl.SetUI_Move( true );
                        }

                        if ( combobox_style.SelectedIndex == 0 )
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                        }
                    }
                    #endregion
                    #region MB
                    // This MB step is not part of the chain above, so it runs afterwards and
                    // replaces the rainbow overlay decision made there.
                    if ( CheckBox_MB.IsChecked == true )
                    {
                        if ( combobox_style.SelectedIndex == 0 )
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                        }

                        // The listed boards always end with the rainbow overlay hidden when MB is
                        // checked, whatever the style index.
                        if ( ( sMB_Product == "7A59" ) || ( sMB_Product == "7A70" ) || ( sMB_Product == "7A71" ) || ( sMB_Product == "7A72" ) || ( sMB_Product == "7A74" ) ||
                            ( sMB_Product == "B153" ) || ( sMB_Product == "7A36" ) || ( sMB_Product == "7A67" ) || ( sMB_Product == "7A33" ) || ( sMB_Product == "7A38" ) ||
                            ( sMB_Product == "7A76" ) || ( sMB_Product == "7A34" ) || ( sMB_Product == "7B07" ) || ( sMB_Product == "7B38" ) || ( sMB_Product == "7A40" ) )
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                        }
                    }
                    #endregion
                    #region CoolMaster
                    // The device checks from here on are separate if statements. If more than one
                    // checkbox is checked, the last one checked in this order sets the final
                    // picker state.
                    if ( CheckBox_CoolMasterKB.IsChecked == true )
                    {
                        if ( combobox_style.SelectedIndex == 0 )
                        {
                            ColorControl.EnableWindow( true );
                        }
                        else
                        {
                            ColorControl.EnableWindow( false );
                        }
                    }
                    #endregion
                    #region GSKILL
                    if ( CheckBox_GSKILLKB.IsChecked == true )
                    {
                        if ( ( combobox_style.SelectedIndex == 0 ) || ( combobox_style.SelectedIndex == 1 ) )
                        {
                            ColorControl.EnableWindow( true );
                        }
                        else
                        {
                            ColorControl.EnableWindow( false );
                        }
                    }

                    if ( CheckBox_GSKILLMS.IsChecked == true )
                    {
                        ColorControl.EnableWindow( true );
                    }
                    #endregion
                    #region Corsair
                    if ( CheckBox_CORSAIRKB.IsChecked == true )
                    {
                        if ( ( combobox_style.SelectedIndex == 0 ) || ( combobox_style.SelectedIndex == 1 ) || ( combobox_style.SelectedIndex == 7 ) )
                        {
                            ColorControl.EnableWindow( true );
                        }
                        else
                        {
                            ColorControl.EnableWindow( false );
                        }
                    }

                    if ( CheckBox_CORSAIRMS.IsChecked == true )
                    {
                        if ( ( combobox_style.SelectedIndex == 2 ) || ( combobox_style.SelectedIndex == 3 ) )
                        {
                            ColorControl.EnableWindow( false );
                        }
                        else
                        {
                            ColorControl.EnableWindow( true );
                        }
                    }

                    if ( CheckBox_CorsairDRAM.IsChecked == true )
                    {
                        if ( combobox_style.SelectedIndex == 3 )
                        {
                            ColorControl.EnableWindow( false );
                        }
                        else
                        {
                            ColorControl.EnableWindow( true );
                        }
                    }
                    #endregion
                    #region KingSton
                    // The Kingston DRAM picker is enabled for every style.
                    if ( CheckBox_KingStonDRAM.IsChecked == true )
                    {
                        ColorControl.EnableWindow( true );
                    }
                    #endregion
                }
            }
            #endregion

            #region 7A5X
            // This block runs for any sender, but only on these six boards. It runs after the
            // sender blocks above, so its overlay settings win.
            if ( ( sMB_Product == "7A59" ) || ( sMB_Product == "7A70" ) || ( sMB_Product == "7A33" ) || ( sMB_Product == "7A38" ) ||
                ( sMB_Product == "7A76" ) || ( sMB_Product == "7A34" ) )
            {
                if ( ( ( ComboBox )sender ).Name == "combobox_style" )
                {
                    // Styles 1–4 with any extend LED index other than 0 reset the extend style to
                    // 0. They also show the rainbow overlay and set Extend_Style. The reset
                    // happens before the flag is set, so a nested combobox_Extend_Style event
                    // raised by that assignment still sees the flag in its previous state.
                    if ( ( combobox_style.SelectedIndex == 1 ) || ( combobox_style.SelectedIndex == 2 ) || ( combobox_style.SelectedIndex == 3 ) || ( combobox_style.SelectedIndex == 4 ) )
                    {
                        if ( combobox_Extend_LED.SelectedIndex != 0 )
                        {
                            combobox_Extend_Style.SelectedIndex = 0;

                            Rect_Rainbow_Gray.Visibility = Visibility.Visible;

                            Extend_Style = true;
                        }
                    }

                    // With MB checked the rainbow overlay is first shown, then hidden again by the
                    // list below. All six boards that can reach this point are on that list, so it
                    // always ends hidden here. This also undoes the overlay shown by the step
                    // above.
                    if ( CheckBox_MB.IsChecked == true )
                    {
                        Rect_Rainbow_Gray.Visibility = Visibility.Visible;

                        if ( ( sMB_Product == "7A59" ) || ( sMB_Product == "7A70" ) || ( sMB_Product == "7A71" ) || ( sMB_Product == "7A72" ) || ( sMB_Product == "7A74" ) ||
                            ( sMB_Product == "B153" ) || ( sMB_Product == "7A36" ) || ( sMB_Product == "7A67" ) || ( sMB_Product == "7A33" ) || ( sMB_Product == "7A38" ) ||
                            ( sMB_Product == "7A76" ) || ( sMB_Product == "7A34" ) || ( sMB_Product == "7B07" ) || ( sMB_Product == "7B38" ) )
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                        }

                        // On 7A38 the center overlay follows style index 6 alone: shown for 6,
                        // hidden otherwise.
                        if ( sMB_Product == "7A38" )
                        {
                            if ( combobox_style.SelectedIndex == 6 )
                            {
                                Rect_Center_Gray.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                Rect_Center_Gray.Visibility = Visibility.Hidden;
                            }
                        }
                    }
                    else
                    {
                        // Without MB, the rainbow overlay is shown only for style 0.
                        if ( combobox_style.SelectedIndex == 0 )
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                        }
                    }
                }
                #region combobox_Extend_LED
                else if ( ( ( ComboBox )sender ).Name == "combobox_Extend_LED" )
                {
                    // Only index 1 is written as ON, so index 2 is stored as OFF even though
                    // earlier branches treat index 2 like index 1.
                    App_Content.Fun_VGA.extendledmode = ( combobox_Extend_LED.SelectedIndex == 1 ) ? Class_Fun_VGA.LEDMode.ON : Class_Fun_VGA.LEDMode.OFF;

                    if ( combobox_Extend_LED.SelectedIndex == 1 )
                    {
                        Rect_Center_Gray.Visibility = Visibility.Hidden;
                        Rect_Down_Gray.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        combobox_Extend_Style.SelectedIndex = 0;

                        Rect_Center_Gray.Visibility = Visibility.Visible;
                        Rect_Down_Gray.Visibility = Visibility.Visible;
                    }
                }
                #endregion
                #region combobox_Extend_Style
                else if ( ( ( ComboBox )sender ).Name == "combobox_Extend_Style" )
                {
                    // Extend_Style is a one-shot flag set by the style step above. The next
                    // extend-style change consumes it: with extend LED at 1 or 2 the main style
                    // goes back to 0, and the flag is always cleared.
                    if ( Extend_Style )
                    {
                        if ( ( combobox_Extend_LED.SelectedIndex == 1 ) || ( combobox_Extend_LED.SelectedIndex == 2 ) )
                        {
                            // The style is assigned only when it differs from 0, so no needless
                            // style event is raised.
                            if ( combobox_style.SelectedIndex != 0 )
                            {
                                combobox_style.SelectedIndex = 0;
                            }
                        }

                        Extend_Style = false;
                    }

                    // Except on 7A38, the down overlay follows extend style 2.
                    if ( sMB_Product != "7A38" )
                    {
                        if ( combobox_Extend_Style.SelectedIndex == 2 )
                        {
                            Rect_Down_Gray.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Rect_Down_Gray.Visibility = Visibility.Hidden;
                        }
                    }
                }
                #endregion
            }
            #endregion

            #region combobox_controlbymsi
            if ( ( ( ComboBox )sender ).Name == "combobox_controlbymsi" )
            {
                // Index 0 hands the device away from MSI control: the LED and style boxes and the
                // picker are disabled, and the first checked device in the chain gets its
                // ControlByMSI flag cleared.
                if ( combobox_controlbymsi.SelectedIndex == 0 )
                {
                    combobox_led.IsEnabled = false;
                    combobox_style.IsEnabled = false;
                    ColorControl.EnableWindow( false );

                    #region CoolMaster
                    if ( CheckBox_CoolMasterKB.IsChecked == true )
                    {
                        CoolMaster_KB_ControlByMSI = false;
                    }
                    #endregion
                    #region GSKILL
                    else if ( CheckBox_GSKILLKB.IsChecked == true )
                    {
                        GSKILL_KB_ControlByMSI = false;
                    }
                    else if ( CheckBox_GSKILLMS.IsChecked == true )
                    {
                        GSKILL_MS_ControlByMSI = false;
                    }
                    #endregion
                    #region CORSAIR
                    else if ( CheckBox_CORSAIRKB.IsChecked == true )
                    {
                        CORSAIR_KB_ControlByMSI = false;

                        // Both Corsair branches, here and in the enabling branch, use the same
                        // sequence: handshake, then LED positions, then the control-only switch.
                        // Only the final argument differs.
                        CORSAIR.MSIPerformProtocolHandshake( );
                        CORSAIR.MSIGetLedPositions( );

                        CORSAIR.MSILFXControlOnly( false );
                    }
                    else if ( CheckBox_CORSAIRMS.IsChecked == true )
                    {
                        CORSAIR_MS_ControlByMSI = false;

                        CORSAIR.MSIPerformProtocolHandshake( );
                        CORSAIR.MSIGetLedPositions( );

                        CORSAIR.MSILFXControlOnly( false );
                    }
                    else if ( CheckBox_CorsairDRAM.IsChecked == true )
                    {
                        CORSAIR_DRAM_ControlByMSI = false;
                    }
                    #endregion
                    #region KingSton
                    else if ( CheckBox_KingStonDRAM.IsChecked == true )
                    {
                        KingSton_DRAM_ControlByMSI = false;
                    }
                    #endregion
                }
                else
                {
                    // Any non-zero index restores MSI control. The picker first follows the on/off
                    // checkbox.
                    combobox_led.IsEnabled = true;
                    combobox_style.IsEnabled = true;

                    if ( CheckBox_OnOff.IsChecked == true )
                    {
                        ColorControl.EnableWindow( true );
                    }
                    else
                    {
                        ColorControl.EnableWindow( false );
                    }

                    #region CoolMaster
                    if ( CheckBox_CoolMasterKB.IsChecked == true )
                    {
                        CoolMaster_KB_ControlByMSI = true;
                    }
                    #endregion
                    #region GSKILL
                    else if ( CheckBox_GSKILLKB.IsChecked == true )
                    {
                        GSKILL_KB_ControlByMSI = true;
                    }
                    else if ( CheckBox_GSKILLMS.IsChecked == true )
                    {
                        GSKILL_MS_ControlByMSI = true;
                    }
                    #endregion
                    #region CORSAIR
                    else if ( CheckBox_CORSAIRKB.IsChecked == true )
                    {
                        CORSAIR_KB_ControlByMSI = true;

                        CORSAIR.MSIPerformProtocolHandshake( );
                        CORSAIR.MSIGetLedPositions( );

                        CORSAIR.MSILFXControlOnly( true );
                    }
                    else if ( CheckBox_CORSAIRMS.IsChecked == true )
                    {
                        CORSAIR_MS_ControlByMSI = true;

                        CORSAIR.MSIPerformProtocolHandshake( );
                        CORSAIR.MSIGetLedPositions( );

                        CORSAIR.MSILFXControlOnly( true );
                    }
                    else if ( CheckBox_CorsairDRAM.IsChecked == true )
                    {
                        CORSAIR_DRAM_ControlByMSI = true;
                    }
                    #endregion
                    #region KingSton
                    else if ( CheckBox_KingStonDRAM.IsChecked == true )
                    {
                        KingSton_DRAM_ControlByMSI = true;
                    }
                    #endregion

                    // This check runs last and overrides the on/off result above. An LED box at
                    // index 0 disables the style box and the picker. Any other index enables both,
                    // even when on/off is unchecked.
                    if ( combobox_led.SelectedIndex == 0 )
                    {
                        combobox_style.IsEnabled = false;
                        ColorControl.EnableWindow( false );
                    }
                    else
                    {
                        combobox_style.IsEnabled = true;
                        ColorControl.EnableWindow( true );
                    }
                }
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
