/*
 * A WPF user control with eight vertical channel sliders and one floating label. The label shows
 * the dragged slider's percentage and follows its thumb. Only the front-left and front-right
 * sliders are tied to the device: they write to entries 0 and 1 of the playback channel mixer
 * while dragged. The other six start at 0 and disabled. When the control becomes visible it reads
 * those two levels back into the sliders. Per-slider mouse-down flags set on press and cleared on
 * release keep these programmatic refreshes from being written back to the device or shown in the
 * label.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Fusion500
{
    /// <summary>
    /// ChannelMixer.xaml 的交互逻辑
    /// </summary>
    public partial class ChannelMixer : UserControl
    {
        /// <summary>
        /// Shared instance, created by getInstance on its first call and returned on later calls;
        /// the constructor is public, so other instances can still be created directly.
        /// </summary>
        private static ChannelMixer m_instance = null;
        public static ChannelMixer getInstance()
        {
            if (m_instance == null)
                m_instance = new ChannelMixer();
            return m_instance;
        }
        /// <summary>
        /// Each flag is true only between a preview left-button press and release on its slider.
        /// The matching ValueChanged handler acts only while its flag is true, so values set from
        /// code, as in UpdateUI_ChannelMixer, are neither shown nor sent to the device.
        /// </summary>
        bool m_b_SbSL_MouseLeftButtonDown = false;
        bool m_b_SbRL_MouseLeftButtonDown = false;
        bool m_b_SbFL_MouseLeftButtonDown = false;
        bool m_b_SbCenter_MouseLeftButtonDown = false;
        bool m_b_SbSub_MouseLeftButtonDown = false;
        bool m_b_SbFR_MouseLeftButtonDown = false;
        bool m_b_SbRR_MouseLeftButtonDown = false;
        bool m_b_SbSR_MouseLeftButtonDown = false;
        public ChannelMixer()
        {
            InitializeComponent();
            this.IsVisibleChanged += ChannelMixer_IsVisibleChanged;

            // Six of the eight sliders are zeroed and disabled here; SbFL and SbFR are left
            // enabled because they are the only ones with a device channel behind them.
            SbSL.Value = 0;
            SbSL.IsEnabled = false;
            SbRL.Value = 0;
            SbRL.IsEnabled = false;
            SbCenter.Value = 0;
            SbCenter.IsEnabled = false;
            SbSub.Value = 0;
            SbSub.IsEnabled = false;
            SbRR.Value = 0;
            SbRR.IsEnabled = false;
            SbSR.Value = 0;
            SbSR.IsEnabled = false;
        }

        /// <summary>
        /// Becoming visible refreshes the front sliders from the device; becoming hidden does
        /// nothing.
        /// </summary>
        private void ChannelMixer_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                UpdateUI_ChannelMixer();
            }
            else
            {
            }
        }

        // Multi-Languages
        public void LoadMultiLanguages()
        {
            // Both strings are looked up by key in the current language set by
            // MainPage.LANGUAGE_CODE, so this needs calling again after that code changes.
            LbTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CHANNEL MIXER");
            btnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }

        /// <summary>
        /// Hiding the control fires IsVisibleChanged with false, which does nothing, so closing has
        /// no side effects on the device.
        /// </summary>
        private void OnClick(object sender, System.EventArgs e)
        {
            this.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Shows the label only during a drag. It has no device channel, so nothing else is
        /// changed.
        /// </summary>
        private void SbSL_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_b_SbSL_MouseLeftButtonDown)
            {
                LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
                // Maps the value to a vertical position so the label follows the thumb: 0 gives
                // 157, 50 gives 157 - 60 = 97, and 100 gives 37.
                double top = 157 - 120 * ((Slider)sender).Value / 100;
                Canvas.SetTop(LbSliderValue, top);
                LbSliderValue.Visibility = Visibility.Visible;
            }
        }

        private void SbRL_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_b_SbRL_MouseLeftButtonDown)
            {
                LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
                double top = 157 - 120 * ((Slider)sender).Value / 100;
                Canvas.SetTop(LbSliderValue, top);
                LbSliderValue.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Besides moving the label, this sends the value to device channel 0 as a 0–1 scalar, e.g.
        /// 75 becomes 0.75. This is skipped when the device has no channel mixer.
        /// </summary>
        private void SbFL_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_b_SbFL_MouseLeftButtonDown)
            {
                LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
                double top = 157 - 120 * ((Slider)sender).Value / 100;
                Canvas.SetTop(LbSliderValue, top);
                LbSliderValue.Visibility = Visibility.Visible;

                // Front Left
                if (SSDeviceControl.getInstance().PlaybackChannelMixer != null)
                    SSDeviceControl.getInstance().PlaybackChannelMixer[0].VolumeLevelScalar = (float)SbFL.Value / 100f;
            }
        }

        private void SbCenter_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_b_SbCenter_MouseLeftButtonDown)
            {
                LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
                double top = 157 - 120 * ((Slider)sender).Value / 100;
                Canvas.SetTop(LbSliderValue, top);
                LbSliderValue.Visibility = Visibility.Visible;
            }
        }

        private void SbSub_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_b_SbSub_MouseLeftButtonDown)
            {
                LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
                double top = 157 - 120 * ((Slider)sender).Value / 100;
                Canvas.SetTop(LbSliderValue, top);
                LbSliderValue.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Same as SbFL_ValueChanged, but this handler writes to device channel 1.
        /// </summary>
        private void SbFR_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_b_SbFR_MouseLeftButtonDown)
            {
                LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
                double top = 157 - 120 * ((Slider)sender).Value / 100;
                Canvas.SetTop(LbSliderValue, top);
                LbSliderValue.Visibility = Visibility.Visible;

                // Front Right
                if (SSDeviceControl.getInstance().PlaybackChannelMixer != null)
                    SSDeviceControl.getInstance().PlaybackChannelMixer[1].VolumeLevelScalar = (float)SbFR.Value / 100f;
            }
        }

        private void SbRR_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_b_SbRR_MouseLeftButtonDown)
            {
                LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
                double top = 157 - 120 * ((Slider)sender).Value / 100;
                Canvas.SetTop(LbSliderValue, top);
                LbSliderValue.Visibility = Visibility.Visible;
            }
        }

        private void SbSR_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_b_SbSR_MouseLeftButtonDown)
            {
                LbSliderValue.Content = ((Slider)sender).Value.ToString() + " %";
                double top = 157 - 120 * ((Slider)sender).Value / 100;
                Canvas.SetTop(LbSliderValue, top);
                LbSliderValue.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Shared by all eight sliders. It marks which slider is being dragged before any
        /// ValueChanged fires for the press. It also picks that slider's horizontal label position:
        /// 0, 24 and 48 for the left group, 106 and 130 for center and sub, and 188, 212 and 236
        /// for the right group.
        /// </summary>
        private void Slider_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            double left = 0;
            if ((Slider)sender == SbSL)
            {
                m_b_SbSL_MouseLeftButtonDown = true;
                left = 0;
            }
            else if ((Slider)sender == SbRL)
            {
                m_b_SbRL_MouseLeftButtonDown = true;
                left = 24;
            }
            else if ((Slider)sender == SbFL)
            {
                m_b_SbFL_MouseLeftButtonDown = true;
                left = 48;
            }
            else if ((Slider)sender == SbCenter)
            {
                m_b_SbCenter_MouseLeftButtonDown = true;
                left = 106;
            }
            else if ((Slider)sender == SbSub)
            {
                m_b_SbSub_MouseLeftButtonDown = true;
                left = 130;
            }
            else if ((Slider)sender == SbFR)
            {
                m_b_SbFR_MouseLeftButtonDown = true;
                left = 188;
            }
            else if ((Slider)sender == SbRR)
            {
                m_b_SbRR_MouseLeftButtonDown = true;
                left = 212;
            }
            else if ((Slider)sender == SbSR)
            {
                m_b_SbSR_MouseLeftButtonDown = true;
                left = 236;
            }
            // A left of 0 is treated as "no move". For SbSL, whose position is 0, the label keeps
            // whatever left position it last had. A sender that matches no slider also leaves it
            // unmoved.
            if (left > 0)
                Canvas.SetLeft(LbSliderValue, left);
        }

        /// <summary>
        /// Hides the label whichever slider was released, then clears only that slider's flag, so
        /// later value changes from code are ignored again.
        /// </summary>
        private void Slider_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            LbSliderValue.Visibility = Visibility.Hidden;

            if ((Slider)sender == SbSL)
            {
                m_b_SbSL_MouseLeftButtonDown = false;
            }
            else if ((Slider)sender == SbRL)
            {
                m_b_SbRL_MouseLeftButtonDown = false;
            }
            else if ((Slider)sender == SbFL)
            {
                m_b_SbFL_MouseLeftButtonDown = false;
            }
            else if ((Slider)sender == SbCenter)
            {
                m_b_SbCenter_MouseLeftButtonDown = false;
            }
            else if ((Slider)sender == SbSub)
            {
                m_b_SbSub_MouseLeftButtonDown = false;
            }
            else if ((Slider)sender == SbFR)
            {
                m_b_SbFR_MouseLeftButtonDown = false;
            }
            else if ((Slider)sender == SbRR)
            {
                m_b_SbRR_MouseLeftButtonDown = false;
            }
            else if ((Slider)sender == SbSR)
            {
                m_b_SbSR_MouseLeftButtonDown = false;
            }

        }

        /// <summary>
        /// Copies the device's front-left and front-right levels into SbFL and SbFR as rounded
        /// percentages. Channels without device entries are not touched.
        /// </summary>
        public void UpdateUI_ChannelMixer()
        {
            // The thread-pool work item only hands the update back to the control's dispatcher.
            // The slider changes therefore run later on the UI thread, not inside the caller.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (SSDeviceControl.getInstance().PlaybackChannelMixer != null)
                    {
                        // The scalar is scaled and rounded to a whole percentage, e.g. 0.734
                        // becomes 73.4 and then 73. The drag flags are false here, so setting
                        // Value does not write back to the device.
                        SbFL.Value = System.Math.Round(SSDeviceControl.getInstance().PlaybackChannelMixer[0].VolumeLevelScalar * 100);
                        SbFR.Value = System.Math.Round(SSDeviceControl.getInstance().PlaybackChannelMixer[1].VolumeLevelScalar * 100);
                    }
                }));
            });
        }
    }
}
