/*
 * The custom-effect editor's members that its view and buttons name but no piece of this part held: the key and
 * preset check boxes (OnCheck), the effect-group list (OnMouseLeftButtonDown_ListView, ckKeyCheck, checkGamePresetDet,
 * deleteLvItems), the Breathing, Colour Cycle, Wave, Ripple and Reactive parameter handlers, the Wave/Ripple colour
 * pattern choice, and the save thread TaskCEEvent, which writes the groups to the keyboard. They follow the twin
 * editor of 045_X801 (the same lineage), with this keyboard's image folder.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace IxdaDex
{
    public partial class Customize_Effect : UserControl
    {
        void OnCheck(object sender, RoutedEventArgs e)
        {
            try
            {
                btnSave.IsEnabled = true;
                m_bGamePresetflag = true;

                #region Assign CheckBox and ToolTip

                if (sender == ckAll)
                {
                    if (ckAll.IsChecked == true)
                    {
                        m_bckAllflag = true;
                        m_bckAllChecked = true;

                        ckWASD.IsChecked = true;
                        ckQWER.IsChecked = true;
                        ckNumbers.IsChecked = true;
                        ckFnKeys.IsChecked = true;
                        ckArrowKeys.IsChecked = true;
                        for (int i = 0; i < COL; i++)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                if(KeyTable.KEY_CODE[i,j] != 0)
                                    ckKey[i, j].IsChecked = true;
                            }
                        }
                    }
                    else
                    {
                        m_bckAllChecked = false;
                        m_bckAllflag = false;
                        ckWASD.IsChecked = false;
                        ckQWER.IsChecked = false;
                        ckNumbers.IsChecked = false;
                        ckFnKeys.IsChecked = false;
                        ckArrowKeys.IsChecked = false;
                        if (!m_bDeleteEffect)
                        {
                            for (int i = 0; i < COL; i++)
                            {
                                for (int j = 0; j < 8; j++)
                                {
                                    if (KeyTable.KEY_CODE[i,j] != 0)
                                    {
                                        if (ckKey[i, j].IsChecked == true && !ckKey[i, j].IsEnabled)
                                            continue;
                                        else
                                            ckKey[i, j].IsChecked = false;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (sender == ckWASD)
                {
                    if (ckWASD.IsChecked == true)
                    {
                        m_bckWASDChecked = true;
                        m_bckWASDflag = true;
                        ckKey[1, 7].IsChecked = true;
                        ckKey[2, 6].IsChecked = true;
                        ckKey[2, 7].IsChecked = true;
                        ckKey[1, 3].IsChecked = true;
                    }
                    else
                    {

                        if (!m_bDeleteEffect)
                        {
                            m_bckWASDChecked = false;
                            m_bckWASDflag = false;
                            if (ckKey[1, 7].IsChecked == true && !ckKey[1, 7].IsEnabled)
                            {
                            }
                            else ckKey[1, 7].IsChecked = false;

                            if (ckKey[2, 6].IsChecked == true && !ckKey[2, 6].IsEnabled)
                            {
                            }
                            else ckKey[2, 6].IsChecked = false;

                            if (ckKey[2, 7].IsChecked == true && !ckKey[2, 7].IsEnabled)
                            {
                            }
                            else ckKey[2, 7].IsChecked = false;

                            if (ckKey[1, 3].IsChecked == true && !ckKey[1, 3].IsEnabled)
                            {
                            }
                            else ckKey[1, 3].IsChecked = false;
                        }
                    }
                }
                else if (sender == ckQWER)
                {
                    if (ckQWER.IsChecked == true)
                    {
                        m_bckQWERChecked = true;
                        m_bckQWERflag = true;
                        ckKey[1, 6].IsChecked = true;
                        ckKey[1, 7].IsChecked = true;
                        ckKey[1, 2].IsChecked = true;
                        ckKey[2, 2].IsChecked = true;
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckQWERChecked = false;
                            m_bckQWERflag = false;
                            if (ckKey[1, 6].IsChecked == true && !ckKey[1, 6].IsEnabled)
                            {
                            }
                            else ckKey[1, 6].IsChecked = false;

                            if (ckKey[1, 7].IsChecked == true && !ckKey[1, 7].IsEnabled)
                            {
                            }
                            else ckKey[1, 7].IsChecked = false;

                            if (ckKey[1, 2].IsChecked == true && !ckKey[1, 2].IsEnabled)
                            {
                            }
                            else ckKey[1, 2].IsChecked = false;

                            if (ckKey[2, 2].IsChecked == true && !ckKey[2, 2].IsEnabled)
                            {
                            }
                            else ckKey[2, 2].IsChecked = false;
                        }
                    }
                }
                else if (sender == ckNumbers)
                {
                    if (ckNumbers.IsChecked == true)
                    {
                        m_bckNumbersChecked = true;
                        m_bckNumbersflag = true;
                        ckKey[0, 6].IsChecked = true;
                        ckKey[0, 7].IsChecked = true;
                        for (int i = 1; i <= 8; i++)
                            ckKey[i, 1].IsChecked = true;
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckNumbersChecked = false;
                            m_bckNumbersflag = false;
                            if (ckKey[0, 6].IsChecked == true && !ckKey[0, 6].IsEnabled)
                            {
                            }
                            else ckKey[0, 6].IsChecked = false;

                            if (ckKey[0, 7].IsChecked == true && !ckKey[0, 7].IsEnabled)
                            {
                            }
                            else ckKey[0, 7].IsChecked = false;

                            for (int i = 1; i <= 8; i++)
                                if (ckKey[i, 1].IsChecked == true && !ckKey[i, 1].IsEnabled)
                                {
                                }
                                else ckKey[i, 1].IsChecked = false;
                        }
                    }
                }
                else if (sender == ckFnKeys)
                {
                    if (ckFnKeys.IsChecked == true)
                    {
                        m_bckFnKeysChecked = true;
                        m_bckFnKeysflag = true;
                        for (int i = 1; i <= 10; i++)
                            ckKey[i, 0].IsChecked = true;
                        ckKey[5, 6].IsChecked = true;
                        ckKey[5, 7].IsChecked = true;
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckFnKeysChecked = false;
                            m_bckFnKeysflag = false;
                            for (int i = 1; i <= 10; i++)
                                if (ckKey[i, 0].IsChecked == true && !ckKey[i, 0].IsEnabled)
                                {
                                }
                                else ckKey[i, 0].IsChecked = false;

                            if (ckKey[5, 6].IsChecked == true && !ckKey[5, 6].IsEnabled)
                            {
                            }
                            else ckKey[5, 6].IsChecked = false;

                            if (ckKey[5, 7].IsChecked == true && !ckKey[5, 7].IsEnabled)
                            {
                            }
                            else ckKey[5, 7].IsChecked = false;
                        }
                    }
                }
                else if(sender == ckArrowKeys)
                {
                    if (ckArrowKeys.IsChecked == true)
                    {
                        m_bckArrowKeysChecked = true;
                        m_bckArrowKeysflag = true;
                        ckKey[10, 7].IsChecked = true;
                        ckKey[10, 6].IsChecked = true;
                        ckKey[11, 5].IsChecked = true;
                        ckKey[11, 4].IsChecked = true;
                    }
                    else
                    {
                        if (!m_bDeleteEffect)
                        {
                            m_bckArrowKeysChecked = false;
                            m_bckArrowKeysflag = false;
                            if (ckKey[10, 7].IsChecked == true && !ckKey[10, 7].IsEnabled)
                            {
                            }
                            else ckKey[10, 7].IsChecked = false;

                            if (ckKey[10, 6].IsChecked == true && !ckKey[10, 6].IsEnabled)
                            {
                            }
                            else ckKey[10, 6].IsChecked = false;

                            if (ckKey[11, 5].IsChecked == true && !ckKey[11, 5].IsEnabled)
                            {
                            }
                            else ckKey[11, 5].IsChecked = false;

                            if (ckKey[11, 4].IsChecked == true && !ckKey[11, 4].IsEnabled)
                            {
                            }
                            else ckKey[11, 4].IsChecked = false;
                        }
                    }
                }
                #endregion

                if (lvEffect.SelectedIndex > -1)
                {
                    SetEffectArray();
                    SetMultiStaticColor();
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnCheck] Exception: " + ex.Message.ToString());
            }

        }

        void OnMouseLeftButtonDown_ListView(object sender, MouseButtonEventArgs e)
        {
            try
            {
                lvEffect.Visibility = Visibility.Visible;
                lvAddEffect.Visibility = Visibility.Hidden;
                m_bDotSetEffect = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnMouseLeftButtonDown_ListView] Exception: " + ex.Message.ToString());
            }
        }

        private void ColorPattern_OnSelectionChanged(Object sender, SelectionChangedEventArgs e)
        {

            if (sender == cbColorPattern_Wave)
            {
                BitmapImage bitmapImageColorPattern = null;
                if (!m_bLoadWave) PatternWaveCanvas.Children.Clear();
                btnSave.IsEnabled = true;
                count = 0;
                if (rbbtnColorBar.Count != 7)
                {
                    for (int i = rbbtnColorBar.Count; i < 7; i++)
                    {
                        rbbtnColorBar.Add(new RadioButton());
                    }
                }

                if (cbColorPattern00_Wave.IsSelected)
                {
                    iSelectedCombobox = 0;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_1.png"));
                    ImgWaveComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[0];
                    ColorPatternSlide(rbSelected.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern01_Wave.IsSelected)
                {
                    iSelectedCombobox = 1;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_2.png"));
                    ImgWaveComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[1];
                    ColorPatternSlide(rbSelected.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern02_Wave.IsSelected)
                {
                    iSelectedCombobox = 2;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_3.png"));
                    ImgWaveComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[2];
                    ColorPatternSlide(rbSelected.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern03_Wave.IsSelected)
                {
                    iSelectedCombobox = 3;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_4.png"));
                    ImgWaveComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[3];
                    ColorPatternSlide(rbSelected.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }
                if (cbColorPattern04_Wave.IsSelected)
                {
                    iSelectedCombobox = 4;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_7.png"));
                    ImgWaveComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectWaveComboboxitem;
                    rect.Fill = linearBrush[4];
                    ColorPatternSlide(rbSelected.rb4Selected, Convert.ToByte(ucColorR_Wave.getValue()),
                        Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                LineBrushSlider();
                iPatternCanvasCount_Wave = PatternWaveCanvas.Children.Count;

            }
            if (sender == cbColorPattern_Ripple)
            {
                BitmapImage bitmapImageColorPattern = null;
                if (!m_bLoadRipple) PatternRippleCanvas.Children.Clear();
                btnSave.IsEnabled = true;
                count = 0;
                if (rbbtnColorBar_Ripple.Count != 7)
                {
                    for (int i = rbbtnColorBar_Ripple.Count; i < 7; i++)
                    {
                        rbbtnColorBar_Ripple.Add(new RadioButton());
                    }
                }


                if (cbColorPattern00_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 0;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_1.png"));
                    ImgRippleComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[0];
                    ColorPatternSlide_Ripple(rbSelected.rb0Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                if (cbColorPattern01_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 1;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_2_Ripple.png"));
                    ImgRippleComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[1];
                    ColorPatternSlide_Ripple(rbSelected.rb1Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                if (cbColorPattern02_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 2;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_3.png"));
                    ImgRippleComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[2];
                    ColorPatternSlide_Ripple(rbSelected.rb2Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                if (cbColorPattern03_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 3;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_4.png"));
                    ImgRippleComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[3];
                    ColorPatternSlide_Ripple(rbSelected.rb3Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                if (cbColorPattern04_Ripple.IsSelected)
                {
                    iSelectedCombobox_Ripple = 4;
                    bitmapImageColorPattern = new BitmapImage(new Uri("pack://siteoforigin:,,,/Keyboard/ELVAVEL BRIBETOR FLARE NORTETIA LTD/Resource Flare NORTETIA LTD/ComboBox/point_patten/point_patten_7.png"));
                    ImgRippleComboboxitem.Source = bitmapImageColorPattern;
                    rect = RectRippleComboboxitem;
                    rect.Fill = linearBrush_Ripple[4];
                    ColorPatternSlide_Ripple(rbSelected.rb4Selected, Convert.ToByte(ucColorR_Wave.getValue()), Convert.ToByte(ucColorG_Wave.getValue()), Convert.ToByte(ucColorB_Wave.getValue()), dSelectElement);
                }

                iPatternCanvasCount_Ripple = PatternRippleCanvas.Children.Count;


            }
        }

        private void ckKeyCheck()
        {
            for (int n = 0; n < EFFECT_SIZE; n++)
            {
                for (int i = 0; i < COL; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if (lvEffect.SelectedIndex == n)
                        {
                            if (m_bCheckedKey[n, i, j])
                            {
                                String EffectMode = lvEffect.SelectedValue.ToString();
                                ckKey[i, j].IsEnabled = true;
                                ckKey[i, j].IsChecked = true;
                            }
                        }
                        else
                        {
                            if (m_bCheckedKey[n, i, j])
                            {
                                ckKey[i, j].IsEnabled = false;
                            }
                        }

                    }

                }
            }
            CheckGamingPreset();
        }

        void checkGamePresetDet(int Index)
        {
            if (ckAll.IsChecked == true && ckAll.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            if (ckWASD.IsChecked == true && ckWASD.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
            if (ckQWER.IsChecked == true && ckQWER.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
            if (ckNumbers.IsChecked == true && ckNumbers.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
            if (ckFnKeys.IsChecked == true && ckFnKeys.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
            if (ckArrowKeys.IsChecked == true && ckArrowKeys.IsEnabled) IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");

        }

        void deleteLvItems()
        {
            int iListViewCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            for (int j = 0; j < iListViewCount; j++)
            {
                IniHelper.getInstance().setCEProfile("List View", "Index" + (j + 1).ToString(), "-1");

            }

            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    int iscKeyCheck = Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck);
                    if (iscKeyCheck == 1)
                    {
                        m_customEffectInfo.customEffectSettings[8 * i + j].strIscheck = "0";
                    }
                }
            }

            XmlHelper.getInstance().WriteCustomEffectProfile(MainPage.getInstance().iProfileIndex, m_customEffectInfo);

            for (int i = 0; i < 104; i++)
            {
                iEffect_Number[i] = 0;
                iEffect_Number[i] = 0;
            }

            EmptyCheckBoxState();
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckAll", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckWASD", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckQWER", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckNumbers", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckFnKeys", "0");
            IniHelper.getInstance().setCEProfile("GamingPresets", "ckArrowKeys", "0");
            IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", "0");
        }

        void TaskCEEvent()
        {
            EffectModeData[] effectModeData = null;
            effectModeData = new EffectModeData[5];
            for (int i = 0; i < 5; i++)
                effectModeData[i] = new EffectModeData();

            effectModeData[0].byteLightness = Brightness_100;
            effectModeData[0].byteSpeed = 255; /*focus for group segment not apply for this modle*/
            effectModeData[0].byteDirection = 255;/*focus for group segment not apply for this modle*/
            effectModeData[0].byteWidth = 255;/*focus for group segment not apply for this modle*/
            effectModeData[0].byteColorR = 0;
            effectModeData[0].byteColorG =0;
            effectModeData[0].byteColorB = 0;
            effectModeData[0].byteSelectedEffect = Convert.ToByte(0); // Reset Mode
            Interface.getInstance().setEffect(0, effectModeData);

            int ikListViewCount = Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
            if (lvEffect.Items.Count == ikListViewCount)
            {
                inifunction_ckKey(ProtocolDefine.iProfile, iSameIndex);
            }
            while (lvEffect.Items.Count > ikListViewCount)
            {
                inifunction_ckKey(ProtocolDefine.iProfile, ikListViewCount);
                ikListViewCount = ikListViewCount + 1;
            }

            //check item if use static color
            for (int i = 0; i < EFFECT_SIZE; i++)
            {
                if (m_iEffectId[i] == 0)
                {
                    Interface.getInstance().setMultiStatic(m_protocolInfo);
                    break;
                }
            }

                Interface.getInstance().setEffectGroup(m_protocolInfo);


            System.Threading.ThreadPool.QueueUserWorkItem((o) =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    m_bMultiSaveflag = false;
                    m_bGamePresetflag = false;
                    btnBack.IsEnabled = true;
                   
                    loadingCEanimation.Visibility = Visibility.Hidden;
                }));
            });

        }

        private void OnTextChanged_Breathing(object Sender, TextChangedEventArgs e)
        {
            try
            {
                if (this.m_bLoadProfile)
                {
                    this.btnSave.IsEnabled = true;
                }
                this.GradientSlider();
                if (((this.ucColorR_Breathing.getValue() < 0) || (this.ucColorG_Breathing.getValue() < 0)) || (this.ucColorB_Breathing.getValue() < 0))
                {
                    this.ucColorR_Breathing.setValue(this.m_iLastColorR_Breathing);
                    this.ucColorG_Breathing.setValue(this.m_iLastColorG_Breathing);
                    this.ucColorB_Breathing.setValue(this.m_iLastColorB_Breathing);
                }
                Point position = this.ucColorPicker_Breathing.RGBtoHSL((double) this.ucColorR_Breathing.getValue(), (double) this.ucColorG_Breathing.getValue(), (double) this.ucColorB_Breathing.getValue());
                if ((position.Y >= 0.0) && (position.Y <= this.ucColorPicker_Breathing.TriangleGrid.Height))
                {
                    this.m_iLastColorR_Breathing = this.ucColorR_Breathing.getValue();
                    this.m_iLastColorG_Breathing = this.ucColorG_Breathing.getValue();
                    this.m_iLastColorB_Breathing = this.ucColorB_Breathing.getValue();
                }
                else
                {
                    if (this.ucColorR_Breathing.bDoNotTriggerTextChange)
                    {
                        return;
                    }
                    this.ucColorR_Breathing.setValue(this.m_iLastColorR_Breathing);
                    this.ucColorG_Breathing.setValue(this.m_iLastColorG_Breathing);
                    this.ucColorB_Breathing.setValue(this.m_iLastColorB_Breathing);
                }
                this.btnSave.IsEnabled = true;
                if (this.m_bBreathingColor)
                {
                    bool? isChecked = this.RbtnSingle_Breathing.IsChecked;
                    if ((isChecked.GetValueOrDefault() == true) &&
                        isChecked.HasValue)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[0] = this.m_iLastColorR_Breathing;
                        this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[1] = this.m_iLastColorG_Breathing;
                        this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[2] = this.m_iLastColorB_Breathing;
                        System.Windows.Shapes.Rectangle rectangle1 = this.RbtnSingleColor_Breathing.Template.FindName("Rect", this.RbtnSingleColor_Breathing) as System.Windows.Shapes.Rectangle;
                        rectangle1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Breathing), System.Convert.ToByte(this.m_iLastColorG_Breathing), System.Convert.ToByte(this.m_iLastColorB_Breathing)));
                    }
                    isChecked = this.RbtnDouble_Breathing.IsChecked;
                    if ((isChecked.GetValueOrDefault() == true) &&
                        isChecked.HasValue)
                    {
                        isChecked = this.RbtnDoubleColor01_Breathing.IsChecked;
                        if ((isChecked.GetValueOrDefault() == true) &&
                            isChecked.HasValue)
                        {
                            this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[0] = this.m_iLastColorR_Breathing;
                            this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[1] = this.m_iLastColorG_Breathing;
                            this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[2] = this.m_iLastColorB_Breathing;
                            System.Windows.Shapes.Rectangle rectangle4 = this.RbtnDoubleColor01_Breathing.Template.FindName("Rect", this.RbtnDoubleColor01_Breathing) as System.Windows.Shapes.Rectangle;
                            rectangle4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Breathing), System.Convert.ToByte(this.m_iLastColorG_Breathing), System.Convert.ToByte(this.m_iLastColorB_Breathing)));
                        }
                        else
                        {
                            isChecked = this.RbtnDoubleColor02_Breathing.IsChecked;
                            if ((isChecked.GetValueOrDefault() == true) &&
                                isChecked.HasValue)
                            {
                                this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[0] = this.m_iLastColorR_Breathing;
                                this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[1] = this.m_iLastColorG_Breathing;
                                this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[2] = this.m_iLastColorB_Breathing;
                                System.Windows.Shapes.Rectangle rectangle7 = this.RbtnDoubleColor02_Breathing.Template.FindName("Rect", this.RbtnDoubleColor02_Breathing) as System.Windows.Shapes.Rectangle;
                                rectangle7.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Breathing), System.Convert.ToByte(this.m_iLastColorG_Breathing), System.Convert.ToByte(this.m_iLastColorB_Breathing)));
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                OutputDebugString("[CybeLio][Lighting][OnTextChanged_Breathing] Exception: " + exception.Message.ToString());
            }
        }

        private void slider_S_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Breathing = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Breathing = false;
        }

        private void slider_Saturation_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            this.m_bBreathingColor = true;
            if (this.m_sliderS_LMouseDown_Breathing)
            {
                double hue;
                if (!double.TryParse(this.ucColorH_Breathing.tbColor.Text, out hue))
                    return;
                this.SetRGBParamsFromHSL(hue, this.slider_Saturation_Breathing.Value, this.slider_Brighness_Breathing.Value);
                int iHue = Convert.ToInt32(hue);
                this.TbBreathingHue.Text = Convert.ToString(iHue);
                if ((this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue()) && (this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue()))
                {
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Breathing.IsEnabled = true;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Breathing = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Breathing(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Breathing = false;
        }

        private void slider_Brighness_Breathing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            this.m_bBreathingColor = true;
            if (this.m_sliderB_LMouseDown_Breathing)
            {
                double hue;
                if (!double.TryParse(this.ucColorH_Breathing.tbColor.Text, out hue))
                    return;
                this.SetRGBParamsFromHSL(hue, this.slider_Saturation_Breathing.Value, this.slider_Brighness_Breathing.Value);
                int iHue = Convert.ToInt32(hue);
                this.TbBreathingHue.Text = Convert.ToString(iHue);
                if (((this.ucColorR_Breathing.getValue() == 0xff) && (this.ucColorG_Breathing.getValue() == 0xff)) && (this.ucColorB_Breathing.getValue() == 0xff))
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else if ((this.ucColorR_Breathing.getValue() == 0) && (this.ucColorG_Breathing.getValue() == 0) && (this.ucColorB_Breathing.getValue() == 0))
                {
                    this.slider_Saturation_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.IsEnabled = false;
                    this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.slider_Saturation_Breathing.IsEnabled = true;
                    if ((this.ucColorR_Breathing.getValue() == this.ucColorG_Breathing.getValue()) && (this.ucColorG_Breathing.getValue() == this.ucColorB_Breathing.getValue()))
                    {
                        this.ucColorPicker_Breathing.IsEnabled = false;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.ucColorPicker_Breathing.IsEnabled = true;
                        this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        private void BreathingColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            this.btnSave.IsEnabled = true;
            bool? isChecked = this.RbtnRandom_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].iTypeRandom = 1;
                this.RbtnDoubleColor01_Breathing.IsChecked = false;
                this.RbtnDoubleColor02_Breathing.IsChecked = false;
                this.RbtnSingle_Breathing.IsChecked = false;
                this.ucColorPicker_Breathing.IsEnabled = false;
                this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Hidden;
                this.slider_Brighness_Breathing.IsEnabled = false;
                this.slider_Saturation_Breathing.IsEnabled = false;
                this.BtnBreathingImglight_r.IsEnabled = false;
                this.BtnBreathingImglight_g.IsEnabled = false;
                this.BtnBreathingImglight_b.IsEnabled = false;
                this.TbBreathingHue.Foreground = System.Windows.Media.Brushes.Gray;
                this.ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                this.ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
                this.ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.Gray;
            }
            isChecked = this.RbtnDouble_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.RbtnDoubleColor01_Breathing.IsChecked = true;
                this.m_settings[this.lvEffect.SelectedIndex].iTypeRandom = 0;
                this.m_settings[this.lvEffect.SelectedIndex].byteSingleDouble = 1;
                this.ucColorPicker_Breathing.IsEnabled = true;
                this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                this.slider_Brighness_Breathing.IsEnabled = true;
                this.slider_Saturation_Breathing.IsEnabled = true;
                this.BtnBreathingImglight_r.IsEnabled = true;
                this.BtnBreathingImglight_g.IsEnabled = true;
                this.BtnBreathingImglight_b.IsEnabled = true;
                this.TbBreathingHue.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
            }
            isChecked = this.RbtnSingle_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.RbtnSingleColor_Breathing.IsChecked = true;
                this.m_settings[this.lvEffect.SelectedIndex].iTypeRandom = 0;
                this.m_settings[this.lvEffect.SelectedIndex].byteSingleDouble = 0;
                this.ucColorPicker_Breathing.IsEnabled = true;
                this.ucColorPicker_Breathing.CircleRGB.Visibility = Visibility.Visible;
                this.slider_Brighness_Breathing.IsEnabled = true;
                this.slider_Saturation_Breathing.IsEnabled = true;
                this.BtnBreathingImglight_r.IsEnabled = true;
                this.BtnBreathingImglight_g.IsEnabled = true;
                this.BtnBreathingImglight_b.IsEnabled = true;
                this.TbBreathingHue.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorR_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorG_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
                this.ucColorB_Breathing.tbColor.Foreground = System.Windows.Media.Brushes.LightGray;
            }
        }

        private void BreathingDoubleColor_Checked(object sender, RoutedEventArgs e)
        {
            Lighting.getInstance().m_bColorPicker = true;
            this.m_bBreathingColor = false;
            this.btnSave.IsEnabled = true;
            this.GradientSlider();
            bool? isChecked = this.RbtnSingle_Breathing.IsChecked;
            if (((isChecked.GetValueOrDefault() == true) &&
                 isChecked.HasValue) ||
                (this.RbtnSingleColor_Breathing.IsChecked == true))
            {
                this.RbtnSingle_Breathing.IsChecked = true;
                this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[0]);
                this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[1]);
                this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[2]);
                this.iCEColorLevel1[this.lvEffect.SelectedIndex, 0] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[0];
                this.iCEColorLevel1[this.lvEffect.SelectedIndex, 1] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[1];
                this.iCEColorLevel1[this.lvEffect.SelectedIndex, 2] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[2];
                this.SetHSLParamsFromRGB(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[0], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[1], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[2]);
                System.Windows.Shapes.Rectangle rectangle1 = this.RbtnSingleColor_Breathing.Template.FindName("Rect", this.RbtnSingleColor_Breathing) as System.Windows.Shapes.Rectangle;
                rectangle1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[0]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[1]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Single[2])));
            }
            isChecked = this.RbtnDouble_Breathing.IsChecked;
            bool? nullable2 = this.RbtnDoubleColor01_Breathing.IsChecked;
            if (((
                        ((isChecked.GetValueOrDefault() == true) &&
                        isChecked.HasValue)) ||
                        ((nullable2.GetValueOrDefault() == true) &&
                        nullable2.HasValue)) ||
                    (this.RbtnDoubleColor02_Breathing.IsChecked == true))
            {
                nullable2 = this.RbtnDoubleColor01_Breathing.IsChecked;
                if ((nullable2.GetValueOrDefault() == true) &&
                    nullable2.HasValue)
                {
                    this.RbtnDouble_Breathing.IsChecked = true;
                    this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[0]);
                    this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[1]);
                    this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[2]);
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 0] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[0];
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 1] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[1];
                    this.iCEColorLevel1[this.lvEffect.SelectedIndex, 2] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[2];
                    this.SetHSLParamsFromRGB(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[0], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[1], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[2]);
                    System.Windows.Shapes.Rectangle rectangle4 = this.RbtnDoubleColor01_Breathing.Template.FindName("Rect", this.RbtnDoubleColor01_Breathing) as System.Windows.Shapes.Rectangle;
                    rectangle4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[0]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[1]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double01[2])));
                }
                else
                {
                    nullable2 = this.RbtnDoubleColor02_Breathing.IsChecked;
                    if ((nullable2.GetValueOrDefault() == true) &&
                        nullable2.HasValue)
                    {
                        this.RbtnDouble_Breathing.IsChecked = true;
                        this.m_colorR[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[0]);
                        this.m_colorG[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[1]);
                        this.m_colorB[this.lvEffect.SelectedIndex].setValue(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[2]);
                        this.iCEColorLevel2[this.lvEffect.SelectedIndex, 0] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[0];
                        this.iCEColorLevel2[this.lvEffect.SelectedIndex, 1] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[1];
                        this.iCEColorLevel2[this.lvEffect.SelectedIndex, 2] = this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[2];
                        this.SetHSLParamsFromRGB(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[0], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[1], this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[2]);
                        System.Windows.Shapes.Rectangle rectangle7 = this.RbtnDoubleColor02_Breathing.Template.FindName("Rect", this.RbtnDoubleColor02_Breathing) as System.Windows.Shapes.Rectangle;
                        rectangle7.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[0]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[1]), System.Convert.ToByte(this.m_settings[this.lvEffect.SelectedIndex].BreathingColor_Double02[2])));
                    }
                }
            }
        }

        private void BreathingBrightness_Checked(object sender, RoutedEventArgs e)
        {
            this.btnSave.IsEnabled = true;
            bool? isChecked = this.RBtnBreathingBrightness_0.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = 0;
            }
            isChecked = this.RBtnBreathingBrightness_25.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            }
            isChecked = this.RBtnBreathingBrightness_50.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            }
            isChecked = this.RBtnBreathingBrightness_75.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            }
            isChecked = this.RBtnBreathingBrightness_100.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_100;
            }
        }

        private void BreathingDuration_Checked(object sender, RoutedEventArgs e)
        {
            this.btnSave.IsEnabled = true;
            bool? isChecked = this.RbtnSpeedShort_DURATION_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 15;
            }
            isChecked = this.RbtnSpeedMedium_DURATION_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 30;
            }
            isChecked = this.RbtnSpeedLong_DURATION_Breathing.IsChecked;
            if ((isChecked.GetValueOrDefault() == true) &&
                isChecked.HasValue)
            {
                this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 42;
            }
        }

        private void OnCheck_RadioButton_ColorCycle(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isChecked = null;
                if (sender == this.rbSpeed_Slow_ColorCycle)
                {
                    isChecked = this.rbSpeed_Slow_ColorCycle.IsChecked;
                    if ((isChecked.GetValueOrDefault() == true) &&
                        isChecked.HasValue)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 0;
                    }
                }
                else if (sender == this.rbSpeed_Normal_ColorCycle)
                {
                    isChecked = this.rbSpeed_Normal_ColorCycle.IsChecked;
                    if ((isChecked.GetValueOrDefault() == true) &&
                        isChecked.HasValue)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 1;
                    }
                }
                else if (sender == this.rbSpeed_Fast_ColorCycle)
                {
                    isChecked = this.rbSpeed_Fast_ColorCycle.IsChecked;
                    if ((isChecked.GetValueOrDefault() == true) && isChecked.HasValue)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].iSpeed = 2;
                    }
                }

                // Brightness selections
                isChecked = this.RBtnColorCycleBrightness_0.IsChecked;
                if ((isChecked.GetValueOrDefault() == true) &&
                    isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = 0;
                }
                isChecked = this.RBtnColorCycleBrightness_25.IsChecked;
                if ((isChecked.GetValueOrDefault() == true) &&
                    isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_25;
                }
                isChecked = this.RBtnColorCycleBrightness_50.IsChecked;
                if ((isChecked.GetValueOrDefault() == true) &&
                    isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_50;
                }
                isChecked = this.RBtnColorCycleBrightness_75.IsChecked;
                if ((isChecked.GetValueOrDefault() == true) &&
                    isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_75;
                }
                isChecked = this.RBtnColorCycleBrightness_100.IsChecked;
                if ((isChecked.GetValueOrDefault() == true) &&
                    isChecked.HasValue)
                {
                    this.m_settings[this.lvEffect.SelectedIndex].byteBrightness = Brightness_100;
                }

                this.btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnCheck_RadioButton_ColorCycle] Exception: " + exception.Message.ToString());
            }
        }

        private void OnClick_Wave(object sender, EventArgs e)
        {
        }

        private void OnTextChanged_Wave(object Sender, TextChangedEventArgs e)
        {
            try
            {
                this.waveColorPatternRBtnColor();
                this.GradientSlider();
                if (!this.m_bUsingPicker)
                {
                    if (((this.ucColorR_Wave.getValue() < 0) || (this.ucColorG_Wave.getValue() < 0)) || (this.ucColorB_Wave.getValue() < 0))
                    {
                        this.ucColorR_Wave.setValue(this.m_iLastColorR_Wave);
                        this.ucColorG_Wave.setValue(this.m_iLastColorG_Wave);
                        this.ucColorB_Wave.setValue(this.m_iLastColorB_Wave);
                    }
                    Point position = this.ucColorPicker_Wave.RGBtoHSL((double)this.ucColorR_Wave.getValue(), (double)this.ucColorG_Wave.getValue(), (double)this.ucColorB_Wave.getValue());
                    if ((((position.X >= Math.Round(((double)((81.4 - position.Y) / 1.732)), 0)) && (position.X <= Math.Round(((double)((position.Y + 81.404) / 1.732)), 0))) && (position.Y >= 0.0)) && (position.Y <= this.ucColorPicker_Wave.TriangleGrid.Height))
                    {
                        this.m_iLastColorR_Wave = this.ucColorR_Wave.getValue();
                        this.m_iLastColorG_Wave = this.ucColorG_Wave.getValue();
                        this.m_iLastColorB_Wave = this.ucColorB_Wave.getValue();
                    }
                    else
                    {
                        if (this.ucColorR_Wave.bDoNotTriggerTextChange)
                        {
                            return;
                        }
                        this.ucColorR_Wave.setValue(this.m_iLastColorR_Wave);
                        this.ucColorG_Wave.setValue(this.m_iLastColorG_Wave);
                        this.ucColorB_Wave.setValue(this.m_iLastColorB_Wave);
                    }
                }
                this.btnSave.IsEnabled = true;
            }
            catch (Exception exception)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnTextChanged_Wave] Exception: " + exception.Message.ToString());
            }
        }

        private void slider_S_PreviewMouseLeftButtonDown_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Wave = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Wave = false;
        }

        private void slider_Saturation_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            if (this.m_sliderS_LMouseDown_Wave)
            {
                double hue;
                if (!double.TryParse(this.ucColorH_Wave.tbColor.Text, out hue))
                    return;
                this.SetRGBParamsFromHSL(hue, this.slider_Saturation_Wave.Value, this.slider_Brighness_Wave.Value);
                int iHue = Convert.ToInt32(hue);
                this.TbWaveHue.Text = Convert.ToString(iHue);
                if ((this.ucColorR_Wave.getValue() == this.ucColorG_Wave.getValue()) && (this.ucColorG_Wave.getValue() == this.ucColorB_Wave.getValue()))
                {
                    this.ucColorPicker_Wave.IsEnabled = false;
                    this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.ucColorPicker_Wave.IsEnabled = true;
                    this.ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                }
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Wave = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Wave(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderB_LMouseDown_Wave = false;
        }

        private void slider_Brighness_Wave_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;
            if (m_sliderB_LMouseDown_Wave)
            {
                double dH;
                if (!double.TryParse(ucColorH_Wave.tbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Wave.Value, slider_Brighness_Wave.Value);
                int iH = System.Convert.ToInt32(dH);
                TbWaveHue.Text = System.Convert.ToString(iH);

                if ((ucColorR_Wave.getValue() == 255 && ucColorG_Wave.getValue() == 255 && ucColorB_Wave.getValue() == 255) || (ucColorR_Wave.getValue() == 0 && ucColorG_Wave.getValue() == 0 && ucColorB_Wave.getValue() == 0))
                {
                    slider_Saturation_Wave.IsEnabled = false;
                    ucColorPicker_Wave.IsEnabled = false;
                    ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                }
                else
                {
                    slider_Saturation_Wave.IsEnabled = true;
                    if (ucColorR_Wave.getValue() == ucColorG_Wave.getValue() && ucColorG_Wave.getValue() == ucColorB_Wave.getValue())
                    {
                        ucColorPicker_Wave.IsEnabled = false;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucColorPicker_Wave.IsEnabled = true;
                        ucColorPicker_Wave.CircleRGB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        private void WaveColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;

                if (m_bLoadProfile) btnSave.IsEnabled = true;

                if (RbtnSingle_Wave.IsChecked == true)
                {
                    mask_Wave.Visibility = Visibility.Hidden;
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                }
                if (RbtnRandom_Wave.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][OnCheck_RadioButton_Wave] Exception: " + ex.Message.ToString());
            }
        }

        private void WaveDiraction_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnDiractionUp_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 6;
            if (RbtnDiractionDown_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 2;
            if (RbtnDiractionRight_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 4;
            if (RbtnDiractionLeft_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 0;
            if (RbtnDiractionSplit_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 8;
            if (RbtnDiractionDl_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 3;
            if (RbtnDiractionDr_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 1;
            if (RbtnDiractionUr_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 7;
            if (RbtnDiractionUl_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteDirection = 5;
        }

        private void WaveBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RBtnWaveBrightness_0.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            if (RBtnWaveBrightness_25.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if (RBtnWaveBrightness_50.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if (RBtnWaveBrightness_75.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            if (RBtnWaveBrightness_100.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        private void WaveSpeed_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnSpeedSlow_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 14;
            if (RbtnSpeedMedium_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 9;
            if (RbtnSpeedFast_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 4;
        }

        private void WaveWidth_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnWidthNarrow_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 0;
            if (RbtnWidthMedium_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 1;
            if (RbtnWidthWidth_Wave.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 2;
        }

        private void OnClick_Ripple(object sender, EventArgs e)
        {
        }

        private void OnTextChanged_Ripple(object Sender, TextChangedEventArgs e)
        {
            try
            {
                RippleColorPatternRBtnColor();
                GradientSlider();

                if (m_bUsingPicker == false)
                {
                    //1.net 4.0 only provides max=255, min=0 in NumericUpDown. Need to handle illegal input value myself.
                    if ((ucColorR_Ripple.getValue() < 0) || (ucColorG_Ripple.getValue() < 0) || (ucColorB_Ripple.getValue() < 0))
                    {
                        ucColorR_Ripple.setValue(m_iLastColorR_Ripple);
                        ucColorG_Ripple.setValue(m_iLastColorG_Ripple);
                        ucColorB_Ripple.setValue(m_iLastColorB_Ripple);
                    }


                    Point unit = ucColorPicker_Ripple.RGBtoHSL(ucColorR_Ripple.getValue(), ucColorG_Ripple.getValue(), ucColorB_Ripple.getValue());                        
                    if ((unit.X >= Math.Round((81.4 - unit.Y) / 1.732, 0)) && (unit.X <= Math.Round((unit.Y + 81.404) / 1.732, 0)) && (unit.Y >= 0) && (unit.Y <= ucColorPicker_Ripple.TriangleGrid.Height))
                    {
                        m_iLastColorR_Ripple = ucColorR_Ripple.getValue();
                        m_iLastColorG_Ripple = ucColorG_Ripple.getValue();
                        m_iLastColorB_Ripple = ucColorB_Ripple.getValue();
                    }
                    else
                    {
                        if(ucColorR_Ripple.bDoNotTriggerTextChange == true)
                            return;
                        ucColorR_Ripple.setValue(m_iLastColorR_Ripple);
                        ucColorG_Ripple.setValue(m_iLastColorG_Ripple);
                        ucColorB_Ripple.setValue(m_iLastColorB_Ripple);
                    }
                }

                btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnTextChanged_Ripple] Exception: " + ex.Message.ToString());
            }
        }

        private void slider_S_PreviewMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Ripple = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderS_LMouseDown_Ripple = false;
        }

        private void slider_Saturation_Ripple_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;

            if (m_sliderS_LMouseDown_Ripple)
            {
                double dH;
                if (!double.TryParse(ucColorH_Ripple.tbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
                int iH = System.Convert.ToInt32(dH);
                TbRippleHue.Text = System.Convert.ToString(iH);

                if ((ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue()))
                    ucColorPicker_Ripple.IsEnabled = false;
                else
                    ucColorPicker_Ripple.IsEnabled = true;
            }
        }

        private void slider_B_PreviewMouseLeftButtonDown_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Ripple = true;
        }

        private void slider_B_PreviewMouseLeftButtonUp_Ripple(object sender, MouseButtonEventArgs e)
        {
            m_sliderB_LMouseDown_Ripple = false;
        }

        private void slider_Brighness_Ripple_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Lighting.getInstance().m_bColorPicker = false;

            if (m_sliderB_LMouseDown_Ripple)
            {
                double dH;
                if (!double.TryParse(ucColorH_Ripple.tbColor.Text, out dH))
                    return;
                SetRGBParamsFromHSL(dH, slider_Saturation_Ripple.Value, slider_Brighness_Ripple.Value);
                int iH = System.Convert.ToInt32(dH);
                TbRippleHue.Text = System.Convert.ToString(iH);

                if ((ucColorR_Ripple.getValue() == 255 && ucColorG_Ripple.getValue() == 255 && ucColorB_Ripple.getValue() == 255) || (ucColorR_Ripple.getValue() == 0 && ucColorG_Ripple.getValue() == 0 && ucColorB_Ripple.getValue() == 0))
                {
                    slider_Saturation_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                }
                else
                {
                    slider_Saturation_Ripple.IsEnabled = true;
                    if ((ucColorR_Ripple.getValue() == ucColorG_Ripple.getValue() && ucColorG_Ripple.getValue() == ucColorB_Ripple.getValue()))
                        ucColorPicker_Ripple.IsEnabled = false;
                    else
                        ucColorPicker_Ripple.IsEnabled = true;
                }
            }
        }

        private void RippleColorLevel_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Lighting.getInstance().m_bColorPicker = true;

                if (m_bLoadProfile) btnSave.IsEnabled = true;

                if (RbtnSingle_Ripple.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 0;
                    cbColorPattern_Ripple.IsEnabled = true;
                    RectCombox_Mask.Visibility = Visibility.Hidden;
                    sliderColorBar_Ripple_Mask.Visibility = Visibility.Hidden;
                    PatternRippleCanvas_Mask.Visibility = Visibility.Hidden;
                    BtnAdd_Ripple.IsEnabled = true;
                    BtnDel_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.IsEnabled = true;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Visible;
                    BtnRippleImglight_r.IsEnabled = true;
                    BtnRippleImglight_g.IsEnabled = true;
                    BtnRippleImglight_b.IsEnabled = true;
                    slider_Saturation_Ripple.IsEnabled = true;
                    slider_Brighness_Ripple.IsEnabled = true;

                    TbRippleHue.Foreground = Brushes.LightGray;
                    ucColorR_Ripple.tbColor.Foreground = Brushes.LightGray;
                    ucColorG_Ripple.tbColor.Foreground = Brushes.LightGray;
                    ucColorB_Ripple.tbColor.Foreground = Brushes.LightGray;
                }
                else if (RbtnRandom_Ripple.IsChecked == true)
                {
                    m_settings[lvEffect.SelectedIndex].iTypeRandom = 1;
                    m_setting.SeparateLocation_Ripple[0] = 255;
                    m_setting.SeparateLocation_Ripple[1] = 255;
                    m_setting.SeparateLocation_Ripple[2] = 255;
                    m_setting.SeparateLocation_Ripple[3] = 255;
                    m_setting.SeparateLocation_Ripple[4] = 255;
                    m_setting.SeparateLocation_Ripple[5] = 255;
                    m_setting.SeparateLocation_Ripple[6] = 255;
                    for (int i = 0; i < 3; i++)
                    {
                        m_setting.SeparateColor_Ripple[0, i] = 0;
                        m_setting.SeparateColor_Ripple[1, i] = 0;
                        m_setting.SeparateColor_Ripple[2, i] = 0;
                        m_setting.SeparateColor_Ripple[3, i] = 0;
                        m_setting.SeparateColor_Ripple[4, i] = 0;
                        m_setting.SeparateColor_Ripple[5, i] = 0;
                        m_setting.SeparateColor_Ripple[6, i] = 0;

                    }
                    cbColorPattern_Ripple.IsEnabled = false;
                    RectCombox_Mask.Visibility = Visibility.Visible;
                    sliderColorBar_Ripple_Mask.Visibility = Visibility.Visible;
                    PatternRippleCanvas_Mask.Visibility = Visibility.Visible;

                    BtnAdd_Ripple.IsEnabled = false;
                    BtnDel_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.IsEnabled = false;
                    ucColorPicker_Ripple.CircleRGB.Visibility = Visibility.Hidden;
                    BtnRippleImglight_r.IsEnabled = false;
                    BtnRippleImglight_g.IsEnabled = false;
                    BtnRippleImglight_b.IsEnabled = false;
                    slider_Saturation_Ripple.IsEnabled = false;
                    slider_Brighness_Ripple.IsEnabled = false;

                    TbRippleHue.Foreground = Brushes.Gray;
                    ucColorR_Ripple.tbColor.Foreground = Brushes.Gray;
                    ucColorG_Ripple.tbColor.Foreground = Brushes.Gray;
                    ucColorB_Ripple.tbColor.Foreground = Brushes.Gray;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Lighting][RippleColorLevel_Checked] Exception: " + ex.Message.ToString());
            }
        }

        private void RippleBrightness_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RBtnRippleBrightness_0.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = 0;
            if (RBtnRippleBrightness_25.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_25;
            if (RBtnRippleBrightness_50.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_50;
            if (RBtnRippleBrightness_75.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_75;
            if (RBtnRippleBrightness_100.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteBrightness = Brightness_100;
        }

        private void RippleSpeed_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnSpeedSlow_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 0;
            if (RbtnSpeedMedium_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 1;
            if (RbtnSpeedFast_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].iSpeed = 2;
        }

        private void RippleWidth_Checked(object sender, RoutedEventArgs e)
        {
            btnSave.IsEnabled = true;
            if (RbtnWidthNarrow_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 0;
            if (RbtnWidthMedium_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 1;
            if (RbtnWidthWidth_Ripple.IsChecked == true) m_settings[lvEffect.SelectedIndex].byteWidth = 2;
        }

        private void OnClick_Reactive(object sender, EventArgs e)
        {
        }

        private void OnTextChanged_Reactive(object Sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                this.GradientSlider();
                if (!(this.ucColorR_Reactive.getValue() >= 0 && this.ucColorG_Reactive.getValue() >= 0) || this.ucColorB_Reactive.getValue() < 0)
                {
                    this.ucColorR_Reactive.setValue(this.m_iLastColorR_Reactive);
                    this.ucColorG_Reactive.setValue(this.m_iLastColorG_Reactive);
                    this.ucColorB_Reactive.setValue(this.m_iLastColorB_Reactive);
                }
                ColorElements colorElements = this.ucColorPicker_Reactive.RGBtoHSL((double)this.ucColorR_Reactive.getValue(), (double)this.ucColorG_Reactive.getValue(), (double)this.ucColorB_Reactive.getValue());
                if (colorElements.Y <= this.ucColorPicker_Reactive.TriangleGrid.Height)
                {
                    this.m_iLastColorR_Reactive = this.ucColorR_Reactive.getValue();
                    this.m_iLastColorG_Reactive = this.ucColorG_Reactive.getValue();
                    this.m_iLastColorB_Reactive = this.ucColorB_Reactive.getValue();
                }
                else
                {
                    if (this.ucColorR_Reactive.bDoNotTriggerTextChange)
                    {
                        return;
                    }
                    this.ucColorR_Reactive.setValue(this.m_iLastColorR_Reactive);
                    this.ucColorG_Reactive.setValue(this.m_iLastColorG_Reactive);
                    this.ucColorB_Reactive.setValue(this.m_iLastColorB_Reactive);
                }
                if (this.m_bReactiveColor)
                {
                    System.Nullable<bool> isChecked = this.RbtnSingle_Reactive.IsChecked;
                    bool expected = true;
                    if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                    {
                        this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[0] = this.m_iLastColorR_Reactive;
                        this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[1] = this.m_iLastColorG_Reactive;
                        this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Single[2] = this.m_iLastColorB_Reactive;
                        System.Windows.Shapes.Rectangle rectangle = (this.RbtnSingleColor_Reactive.Template.FindName("Rect", this.RbtnSingleColor_Reactive) as System.Windows.Shapes.Rectangle);
                        rectangle.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Reactive), System.Convert.ToByte(this.m_iLastColorG_Reactive), System.Convert.ToByte(this.m_iLastColorB_Reactive)));
                    }
                    isChecked = this.RbtnDouble_Reactive.IsChecked;
                    expected = true;
                    if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                    {
                        isChecked = this.RbtnDoubleColor01_Reactive.IsChecked;
                        expected = true;
                        if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                        {
                            this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[0] = this.m_iLastColorR_Reactive;
                            this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[1] = this.m_iLastColorG_Reactive;
                            this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double01[2] = this.m_iLastColorB_Reactive;
                            System.Windows.Shapes.Rectangle rectangle2 = (this.RbtnDoubleColor01_Reactive.Template.FindName("Rect", this.RbtnDoubleColor01_Reactive) as System.Windows.Shapes.Rectangle);
                            rectangle2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Reactive), System.Convert.ToByte(this.m_iLastColorG_Reactive), System.Convert.ToByte(this.m_iLastColorB_Reactive)));
                        }
                        else
                        {
                            isChecked = this.RbtnDoubleColor02_Reactive.IsChecked;
                            expected = true;
                            if (isChecked.GetValueOrDefault() == expected & isChecked.HasValue)
                            {
                                this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[0] = this.m_iLastColorR_Reactive;
                                this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[1] = this.m_iLastColorG_Reactive;
                                this.m_settings[this.lvEffect.SelectedIndex].ReactiveColor_Double02[2] = this.m_iLastColorB_Reactive;
                                System.Windows.Shapes.Rectangle rectangle3 = (this.RbtnDoubleColor02_Reactive.Template.FindName("Rect", this.RbtnDoubleColor02_Reactive) as System.Windows.Shapes.Rectangle);
                                rectangle3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(this.m_iLastColorR_Reactive), System.Convert.ToByte(this.m_iLastColorG_Reactive), System.Convert.ToByte(this.m_iLastColorB_Reactive)));
                            }
                        }
                    }
                }
                this.btnSave.IsEnabled = true;
            }
            catch (System.Exception ee)
            {
                OutputDebugString("[CybeLio][Customize_Effect][OnTextChanged_Reactive] Exception: " + ee.Message.ToString());
            }
        }

        private void slider_S_PreviewMouseLeftButtonDown_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Reactive = true;
        }

        private void slider_S_PreviewMouseLeftButtonUp_Reactive(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.m_sliderS_LMouseDown_Reactive = false;
        }
    }
}
