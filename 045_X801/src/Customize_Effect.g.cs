#pragma checksum "..\..\Customize_Effect.xaml" "{406ea660-64cf-4c82-b6f0-42d48158a31d}" "6D6B83293B96B9E7F02A7D0EF58D0533"

using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;


namespace X801 {
    /// <summary>
    /// Customize_Effect
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/X801;component/customize_effect.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\Customize_Effect.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 120:
            
            #line 199 "..\..\Customize_Effect.xaml"
            ((System.Windows.Controls.ItemsControl)(target)).DataContext = this;
            
            #line default
            #line hidden
            return;
            case 121:
            
            #line 230 "..\..\Customize_Effect.xaml"
            ((System.Windows.Controls.ItemsControl)(target)).DataContext = this;
            
            #line default
            #line hidden
            return;
            case 122:
            
            #line 350 "..\..\Customize_Effect.xaml"
            ((System.Windows.Controls.ItemsControl)(target)).DataContext = this;
            
            #line default
            #line hidden
            return;
            case 123:
            
            #line 381 "..\..\Customize_Effect.xaml"
            ((System.Windows.Controls.ItemsControl)(target)).DataContext = this;
            
            #line default
            #line hidden
            return;
            }
        }
        
        #line default
        
        private ProtocolInfo SetEffectGroupParameters() {
            m_protocolInfo.groupMap.byteSelectEffect = m_byteSelectEffectArray;
            m_protocolInfo.groupMap.iEffectGroupIndex = 1;
            m_protocolInfo.multiColor = m_multiColor;
            SetMultiStaticColor();
            for (int item = 0; item < lvEffect.Items.Count; item++) {
                string selected = lvEffect.SelectedValue.ToString();
                int index = lvEffect.SelectedIndex;
                SetEffectColors(selected, index);
                SetEffectOptions(selected, index);
            }
            return m_protocolInfo;
        }
        
        private bool IsEffect(string selected, string effectName) {
            return selected.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, effectName));
        }
        
        private void ClearBackground(int index) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            modes[index].byteBackgroundR = 0;
            modes[index].byteBackgroundG = 0;
            modes[index].byteBackgroundB = 0;
        }
        
        private void ClearColorLevels(int index) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            for (int i = 0; i < 3; i++) {
                modes[index].byteColorLevel1[i] = 0;
                modes[index].byteColorLevel2[i] = 0;
            }
        }
        
        private void SetQuicksandColors(int index, byte[] colors) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            modes[index].byteColorR_Row1 = colors[0];
            modes[index].byteColorG_Row1 = colors[1];
            modes[index].byteColorB_Row1 = colors[2];
            modes[index].byteColorR_Row2 = colors[3];
            modes[index].byteColorG_Row2 = colors[4];
            modes[index].byteColorB_Row2 = colors[5];
            modes[index].byteColorR_Row3 = colors[6];
            modes[index].byteColorG_Row3 = colors[7];
            modes[index].byteColorB_Row3 = colors[8];
            modes[index].byteColorR_Row4 = colors[9];
            modes[index].byteColorG_Row4 = colors[10];
            modes[index].byteColorB_Row4 = colors[11];
            modes[index].byteColorR_Row5 = colors[12];
            modes[index].byteColorG_Row5 = colors[13];
            modes[index].byteColorB_Row5 = colors[14];
            modes[index].byteColorR_Row6 = colors[15];
            modes[index].byteColorG_Row6 = colors[16];
            modes[index].byteColorB_Row6 = colors[17];
        }
        
        private void SetLightness(int index, RadioButton off, RadioButton quarter, RadioButton half, RadioButton threeQuarters, RadioButton full) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            if (off.IsChecked == true) modes[index].byteLightness = 0;
            else if (quarter.IsChecked == true) modes[index].byteLightness = Brightness_25;
            else if (half.IsChecked == true) modes[index].byteLightness = Brightness_50;
            else if (threeQuarters.IsChecked == true) modes[index].byteLightness = Brightness_75;
            else if (full.IsChecked == true) modes[index].byteLightness = Brightness_100;
        }
        
        private void SetEffectColors(string selected, int index) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            if (IsEffect(selected, "Starry Night")) {
                if (RbtnSingle_SkyStarryNight.IsChecked == true) {
                    modes[index].byteBackgroundR = Convert.ToByte(m_settings[index].StarryNight_Sky[0]);
                    modes[index].byteBackgroundG = Convert.ToByte(m_settings[index].StarryNight_Sky[1]);
                    modes[index].byteBackgroundB = Convert.ToByte(m_settings[index].StarryNight_Sky[2]);
                } else {
                    ClearBackground(index);
                }
                if (RbtnSingle_StarsStarryNight.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].StarryNight_Stars_Single[i]);
                        modes[index].byteColorLevel2[i] = 0;
                    }
                } else if (RbtnDouble_StarsStarryNight.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].StarryNight_Stars_Double01[i]);
                        modes[index].byteColorLevel2[i] = Convert.ToByte(m_settings[index].StarryNight_Stars_Double02[i]);
                    }
                } else if (RbtnRandom_StarStarryNight.IsChecked == true) {
                    ClearColorLevels(index);
                }
            } else if (IsEffect(selected, "Quicksand")) {
                if (RbtnSingle_Quicksand.IsChecked == true) {
                    SetQuicksandColors(index, new byte[] {
                        Convert.ToByte(m_settings[index].iQuicksandColor01[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor01[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor01[2]),
                        Convert.ToByte(m_settings[index].iQuicksandColor02[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor02[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor02[2]),
                        Convert.ToByte(m_settings[index].iQuicksandColor03[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor03[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor03[2]),
                        Convert.ToByte(m_settings[index].iQuicksandColor04[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor04[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor04[2]),
                        Convert.ToByte(m_settings[index].iQuicksandColor05[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor05[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor05[2]),
                        Convert.ToByte(m_settings[index].iQuicksandColor06[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor06[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor06[2])
                    });
                }
                if (RbtnRandom_Quicksand.IsChecked == true) {
                    SetQuicksandColors(index, new byte[18]);
                }
            } else if (IsEffect(selected, "Breathing")) {
                if (RbtnSingle_Breathing.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].BreathingColor_Single[i]);
                        modes[index].byteColorLevel2[i] = 0;
                    }
                } else if (RbtnDouble_Breathing.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].BreathingColor_Double01[i]);
                        modes[index].byteColorLevel2[i] = Convert.ToByte(m_settings[index].BreathingColor_Double02[i]);
                    }
                }
                ClearBackground(index);
            } else if (IsEffect(selected, "Color Cycle")) {
                ClearColorLevels(index);
                ClearBackground(index);
            } else if (IsEffect(selected, "Wave")) {
                waveColorPatternData();
                modes[index].byteSeparateCount = Convert.ToByte(PatternWaveCanvas.Children.Count);
                if (RbtnSingle_Wave.IsChecked == true) {
                    for (int i = 0; i < 7; i++) {
                        modes[index].byteSeparateLocation[i] = Convert.ToByte(m_settings[index].SeparateLocation[i]);
                        for (int c = 0; c < 3; c++) {
                            modes[index].byteSeparateColor[i, c] = Convert.ToByte(m_settings[index].SeparateColor[i, c]);
                        }
                    }
                    modes[index].byteSeparateLocation[PatternWaveCanvas.Children.Count - 1] = 100;
                    ClearBackground(index);
                }
            } else if (IsEffect(selected, "Ripple")) {
                RippleColorPatternData();
                modes[index].byteSeparateCount = Convert.ToByte(PatternRippleCanvas.Children.Count);
                if (RbtnSingle_Ripple.IsChecked == true) {
                    for (int i = 0; i < 7; i++) {
                        modes[index].byteSeparateLocation[i] = Convert.ToByte(m_settings[index].SeparateLocation_Ripple[i]);
                        for (int c = 0; c < 3; c++) {
                            modes[index].byteSeparateColor[i, c] = Convert.ToByte(m_settings[index].SeparateColor_Ripple[i, c]);
                        }
                    }
                    modes[index].byteSeparateLocation[PatternRippleCanvas.Children.Count - 1] = 100;
                    ClearBackground(index);
                }
            } else if (IsEffect(selected, "Reactive")) {
                if (RbtnSingle_Reactive.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].ReactiveColor_Single[i]);
                        modes[index].byteColorLevel2[i] = 0;
                    }
                } else if (RbtnDouble_Reactive.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].ReactiveColor_Double01[i]);
                        modes[index].byteColorLevel2[i] = Convert.ToByte(m_settings[index].ReactiveColor_Double02[i]);
                    }
                }
                ClearBackground(index);
            } else if (IsEffect(selected, "Current")) {
                if (RbtnSingle_SkyCurrent.IsChecked == true) {
                    modes[index].byteBackgroundR = Convert.ToByte(m_settings[index].Current_Sky[0]);
                    modes[index].byteBackgroundG = Convert.ToByte(m_settings[index].Current_Sky[1]);
                    modes[index].byteBackgroundB = Convert.ToByte(m_settings[index].Current_Sky[2]);
                } else {
                    ClearBackground(index);
                }
                if (RbtnSingle_StarsCurrent.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].Current_Stars_Single[i]);
                        modes[index].byteColorLevel2[i] = 0;
                    }
                } else if (RbtnDouble_StarsCurrent.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].Current_Stars_Double01[i]);
                        modes[index].byteColorLevel2[i] = Convert.ToByte(m_settings[index].Current_Stars_Double02[i]);
                    }
                } else if (RbtnRandom_StarCurrent.IsChecked == true) {
                    ClearColorLevels(index);
                }
            } else if (IsEffect(selected, "Rain Drop")) {
                if (RbtnSingle_SkyRainDrop.IsChecked == true) {
                    modes[index].byteBackgroundR = Convert.ToByte(m_settings[index].RainDrop_Sky[0]);
                    modes[index].byteBackgroundG = Convert.ToByte(m_settings[index].RainDrop_Sky[1]);
                    modes[index].byteBackgroundB = Convert.ToByte(m_settings[index].RainDrop_Sky[2]);
                } else {
                    ClearBackground(index);
                }
                if (RbtnSingle_StarsRainDrop.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].RainDrop_Stars_Single[i]);
                        modes[index].byteColorLevel2[i] = 0;
                    }
                } else if (RbtnDouble_StarsRainDrop.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].RainDrop_Stars_Double01[i]);
                        modes[index].byteColorLevel2[i] = Convert.ToByte(m_settings[index].RainDrop_Stars_Double02[i]);
                    }
                } else if (RbtnRandom_StarRainDrop.IsChecked == true) {
                    ClearColorLevels(index);
                }
            }
        }
        
        private void SetEffectOptions(string selected, int index) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            if (IsEffect(selected, "Breathing")) {
                modes[index].byteSelectedEffect = 1;
                modes[index].byteWidth = 255;
                modes[index].byteDirection = 255;
                SetLightness(index, RBtnBreathingBrightness_0, RBtnBreathingBrightness_25, RBtnBreathingBrightness_50, RBtnBreathingBrightness_75, RBtnBreathingBrightness_100);
                if (RbtnSpeedShort_DURATION_Breathing.IsChecked == true) modes[index].byteSpeed = 15;
                else if (RbtnSpeedMedium_DURATION_Breathing.IsChecked == true) modes[index].byteSpeed = 30;
                else if (RbtnSpeedLong_DURATION_Breathing.IsChecked == true) modes[index].byteSpeed = 42;
                if (RbtnSingle_Breathing.IsChecked == true) modes[index].byteSingleDouble = 0;
                if (RbtnDouble_Breathing.IsChecked == true) modes[index].byteSingleDouble = 1;
                if (RbtnRandom_Breathing.IsChecked == true) modes[index].byteRandColor = 1;
                else if (RbtnRandom_Breathing.IsChecked == false) modes[index].byteRandColor = 0;
            } else if (IsEffect(selected, "Color Cycle")) {
                modes[index].byteSelectedEffect = 2;
                SetLightness(index, RBtnColorCycleBrightness_0, RBtnColorCycleBrightness_25, RBtnColorCycleBrightness_50, RBtnColorCycleBrightness_75, RBtnColorCycleBrightness_100);
                if (rbSpeed_Slow_ColorCycle.IsChecked == true) modes[index].byteSpeed = 62;
                else if (rbSpeed_Normal_ColorCycle.IsChecked == true) modes[index].byteSpeed = 31;
                else if (rbSpeed_Fast_ColorCycle.IsChecked == true) modes[index].byteSpeed = 18;
            } else if (IsEffect(selected, "Wave")) {
                modes[index].byteSelectedEffect = 4;
                SetLightness(index, RBtnWaveBrightness_0, RBtnWaveBrightness_25, RBtnWaveBrightness_50, RBtnWaveBrightness_75, RBtnWaveBrightness_100);
                if (RbtnSpeedSlow_Wave.IsChecked == true) modes[index].byteSpeed = 85;
                else if (RbtnSpeedMedium_Wave.IsChecked == true) modes[index].byteSpeed = 62;
                else if (RbtnSpeedFast_Wave.IsChecked == true) modes[index].byteSpeed = 35;
                if (RbtnDiractionLeft_Wave.IsChecked == true) modes[index].byteDirection = 0;
                else if (RbtnDiractionDr_Wave.IsChecked == true) modes[index].byteDirection = 1;
                else if (RbtnDiractionDown_Wave.IsChecked == true) modes[index].byteDirection = 2;
                else if (RbtnDiractionDl_Wave.IsChecked == true) modes[index].byteDirection = 3;
                else if (RbtnDiractionRight_Wave.IsChecked == true) modes[index].byteDirection = 4;
                else if (RbtnDiractionUl_Wave.IsChecked == true) modes[index].byteDirection = 5;
                else if (RbtnDiractionUp_Wave.IsChecked == true) modes[index].byteDirection = 6;
                else if (RbtnDiractionUr_Wave.IsChecked == true) modes[index].byteDirection = 7;
                else if (RbtnDiractionSplit_Wave.IsChecked == true) modes[index].byteDirection = 8;
                if (RbtnWidthNarrow_Wave.IsChecked == true) modes[index].byteWidth = 0;
                if (RbtnWidthMedium_Wave.IsChecked == true) modes[index].byteWidth = 1;
                if (RbtnWidthWidth_Wave.IsChecked == true) modes[index].byteWidth = 2;
                if (RbtnRandom_Wave.IsChecked == true) modes[index].byteRandColor = 1;
                if (RbtnSingle_Wave.IsChecked == true) modes[index].byteRandColor = 0;
            } else if (IsEffect(selected, "Ripple")) {
                modes[index].byteSelectedEffect = 5;
                SetLightness(index, RBtnRippleBrightness_0, RBtnRippleBrightness_25, RBtnRippleBrightness_50, RBtnRippleBrightness_75, RBtnRippleBrightness_100);
                if (RbtnSpeedSlow_Ripple.IsChecked == true) modes[index].byteSpeed = 120;
                else if (RbtnSpeedMedium_Ripple.IsChecked == true) modes[index].byteSpeed = 100;
                else if (RbtnSpeedFast_Ripple.IsChecked == true) modes[index].byteSpeed = 80;
                if (RbtnWidthNarrow_Ripple.IsChecked == true) modes[index].byteWidth = 0;
                if (RbtnWidthMedium_Ripple.IsChecked == true) modes[index].byteWidth = 1;
                if (RbtnWidthWidth_Ripple.IsChecked == true) modes[index].byteWidth = 2;
                if (RbtnRandom_Ripple.IsChecked == true) modes[index].byteRandColor = 1;
                if (RbtnSingle_Ripple.IsChecked == true) modes[index].byteRandColor = 0;
            } else if (IsEffect(selected, "Reactive")) {
                modes[index].byteSelectedEffect = 3;
                modes[index].byteRandColor = (byte)(RbtnRandom_Reactive.IsChecked == true ? 1 : 0);
                if (RbtnSingle_Reactive.IsChecked == true) modes[index].byteSingleDouble = 0;
                else if (RbtnDouble_Reactive.IsChecked == true) modes[index].byteSingleDouble = 1;
                SetLightness(index, RBtnReactiveBrightness_0, RBtnReactiveBrightness_25, RBtnReactiveBrightness_50, RBtnReactiveBrightness_75, RBtnReactiveBrightness_100);
                if (RbtnSpeedShort_DURATION_Reactive.IsChecked == true) modes[index].byteSpeed = 8;
                else if (RbtnSpeedMedium_DURATION_Reactive.IsChecked == true) modes[index].byteSpeed = 15;
                else if (RbtnSpeedLong_DURATION_Reactive.IsChecked == true) modes[index].byteSpeed = 22;
            } else if (IsEffect(selected, "Starry Night")) {
                modes[index].byteSelectedEffect = 6;
                if (RbtnSingle_StarsStarryNight.IsChecked == true) modes[index].byteSingleDouble = 0;
                else if (RbtnDouble_StarsStarryNight.IsChecked == true) modes[index].byteSingleDouble = 1;
                SetLightness(index, RBtnStarryNightBrightness_0, RBtnStarryNightBrightness_25, RBtnStarryNightBrightness_50, RBtnStarryNightBrightness_75, RBtnStarryNightBrightness_100);
                modes[index].byteRandColor = (byte)(RbtnRandom_StarStarryNight.IsChecked == true ? 1 : 0);
                if (RbtnSpeedShort_DURATION_StarryNight.IsChecked == true) modes[index].byteSpeed = 10;
                else if (RbtnSpeedMedium_DURATION_StarryNight.IsChecked == true) modes[index].byteSpeed = 15;
                else if (RbtnSpeedLong_DURATION_StarryNight.IsChecked == true) modes[index].byteSpeed = 25;
            } else if (IsEffect(selected, "Quicksand")) {
                modes[index].byteSelectedEffect = 7;
                modes[index].byteRandColor = (byte)(RbtnRandom_Quicksand.IsChecked == true ? 1 : 0);
                SetLightness(index, RBtnQuicksandBrightness_0, RBtnQuicksandBrightness_25, RBtnQuicksandBrightness_50, RBtnQuicksandBrightness_75, RBtnQuicksandBrightness_100);
                if (RbtnSpeedSlow_Quicksand.IsChecked == true) modes[index].byteSpeed = 20;
                else if (RbtnSpeedMedium_Quicksand.IsChecked == true) modes[index].byteSpeed = 15;
                else if (RbtnSpeedFast_Quicksand.IsChecked == true) modes[index].byteSpeed = 12;
                if (RbtnDiractionDown_Quicksand.IsChecked == true) modes[index].byteDirection = 2;
                else if (RbtnDiractionUp_Quicksand.IsChecked == true) modes[index].byteDirection = 6;
            } else if (IsEffect(selected, "Current")) {
                modes[index].byteSelectedEffect = 8;
                if (RbtnSingle_StarsCurrent.IsChecked == true) modes[index].byteSingleDouble = 0;
                else if (RbtnDouble_StarsCurrent.IsChecked == true) modes[index].byteSingleDouble = 1;
                SetLightness(index, RBtnCurrentBrightness_0, RBtnCurrentBrightness_25, RBtnCurrentBrightness_50, RBtnCurrentBrightness_75, RBtnCurrentBrightness_100);
                modes[index].byteRandColor = (byte)(RbtnRandom_StarCurrent.IsChecked == true ? 1 : 0);
                if (RbtnSpeedShort_DURATION_Current.IsChecked == true) modes[index].byteSpeed = 7;
                else if (RbtnSpeedMedium_DURATION_Current.IsChecked == true) modes[index].byteSpeed = 10;
                else if (RbtnSpeedLong_DURATION_Current.IsChecked == true) modes[index].byteSpeed = 12;
            } else if (IsEffect(selected, "Rain Drop")) {
                modes[index].byteSelectedEffect = 9;
                if (RbtnSingle_StarsRainDrop.IsChecked == true) modes[index].byteSingleDouble = 0;
                else if (RbtnDouble_StarsRainDrop.IsChecked == true) modes[index].byteSingleDouble = 1;
                SetLightness(index, RBtnRainDropBrightness_0, RBtnRainDropBrightness_25, RBtnRainDropBrightness_50, RBtnRainDropBrightness_75, RBtnRainDropBrightness_100);
                modes[index].byteRandColor = (byte)(RbtnRandom_StarRainDrop.IsChecked == true ? 1 : 0);
                if (RbtnSpeedShort_DURATION_RainDrop.IsChecked == true) modes[index].byteSpeed = 14;
                else if (RbtnSpeedMedium_DURATION_RainDrop.IsChecked == true) modes[index].byteSpeed = 20;
                else if (RbtnSpeedLong_DURATION_RainDrop.IsChecked == true) modes[index].byteSpeed = 27;
            }
        }
    }
}
