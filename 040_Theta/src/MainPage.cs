// The page the host shows (MainPage.getInstance()): the headset's three lighting profiles beside the Lighting page,
// built in code. Choosing a profile applies the effect stored in it; Lighting masks or disables the list while the
// headset's LED switch is off.
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

#if FUSION300
namespace Fusion300
#elif FUSIONWIRELESS
namespace FusionWireless
#elif GHS60
namespace GHS60
#elif DELTA
namespace Delta
#else
namespace Theta
#endif
{
    public class MainPage : UserControl
    {
        public static int LANGUAGE_CODE = 1033;
        // true: Lighting covers the profiles with ShowProfileMask; false: it disables their items
        public static bool mUseProfileMask = true;

        public ListView LvProfile = new ListView();
        private Border ProfileMask = new Border { Background = Brushes.Transparent, Visibility = Visibility.Hidden };

        private static MainPage m_instance = null;

        public static MainPage getInstance()
        {
            if (m_instance == null)
                m_instance = new MainPage();
            return m_instance;
        }

        private MainPage()
        {
            Width = 951;
            Height = 585;
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(150) });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            for (int i = 0; i < 3; i++)
            {
                ListViewItem item = new ListViewItem();
                item.PreviewMouseLeftButtonDown += ProfileItem_PreviewMouseLeftButtonDown;
                LvProfile.Items.Add(item);
            }
            LvProfile.SelectionChanged += LvProfile_SelectionChanged;
            grid.Children.Add(LvProfile);
            grid.Children.Add(ProfileMask);
            Grid.SetColumn(Lighting.getInstance(), 1);
            grid.Children.Add(Lighting.getInstance());
            // lay the page out now: its sliders' templates (RectSlider, which GradientSlider fills) stand before it is shown
            Lighting.getInstance().Measure(new Size(Width - 150, Height));
            Content = grid;
            IsVisibleChanged += MainPage_IsVisibleChanged;
            LoadMultiLanguages(LANGUAGE_CODE);
        }

        public void LoadMultiLanguages(int iLanguageCode)
        {
            LANGUAGE_CODE = iLanguageCode;
            for (int i = 0; i < LvProfile.Items.Count; i++)
                ((ListViewItem)LvProfile.Items[i]).Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Profile") + " " + (i + 1);
            Lighting.getInstance().CreateEffectList(LANGUAGE_CODE);
            Lighting.getInstance().LoadMultiLanguages();
        }

        public void ShowProfileMask(Visibility visibility, Color color)
        {
            ProfileMask.Visibility = visibility;
            LvProfile.Foreground = new SolidColorBrush(color);
        }

        // Whoever selects a profile (the user, or Lighting after reading the device), the ini follows it; with none
        // selected CurrentProfile() is 0 (Lighting's Default and Save test for that).
        private void LvProfile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            IniHelper.getInstance().ChangeConfigIndex(LvProfile.SelectedIndex);
        }

        // The user picks a profile: its stored effect is shown and sent to the headset.
        private void ProfileItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            int index = LvProfile.Items.IndexOf(sender);
            IniHelper.getInstance().ChangeConfigIndex(index);
#if DELTA
            Lighting.getInstance().LoadEffectSettings();
#else
            Lighting.getInstance().LoadEffectSettings(true);
#endif
            Protocol.getInstance().ChangeProfile(index);
        }

        private void MainPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue && !Protocol.getInstance().bUpdating && Protocol.getInstance().CheckLocalFwVersion())
                Protocol.getInstance().UpdateFw(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }
    }
}
