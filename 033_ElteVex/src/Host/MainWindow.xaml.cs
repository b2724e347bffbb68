using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace ElteVex
{
    // The main window: the device bar (present devices, [Icon] and Display Name), the sub-frame that shows the chosen
    // plug-in's page, and the host pages in their plainest form: language, AcBlock, Sync, Stats and firmware.
    public partial class MainWindow : Window
    {
        private readonly PluginManager manager;
        private readonly Dictionary<string, Define_UI.DeviceInfo> pages = new Dictionary<string, Define_UI.DeviceInfo>();
        private readonly Define.SubFrameInfo subFrame = new Define.SubFrameInfo();
        private readonly DispatcherTimer statsTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        private MessageReceiver receiver;
        private Plugin current;
        private Plugin statsPlugin;
        private DateTime statsStart;

        public MainWindow(PluginManager pluginManager)
        {
            InitializeComponent();
            manager = pluginManager;
            GdSubFrame.Width = subFrame.WIDTH;
            GdSubFrame.Height = subFrame.HEIGHT;
            CbLanguage.ItemsSource = Define.Language.DISPLAY_NAME;
            CbLanguage.SelectedIndex = Math.Max(0, Array.IndexOf(Define.Language.CODE, manager.iLanguage));
            CkAcBlock.IsChecked = manager.bAcBlock;
            ApplyHostStrings();

            // the window the plug-ins send to (CysaToClass / CysaToName)
            receiver = new MessageReceiver(Define.CYSATO_CLASS, Define.CYSATO_NAME);
            receiver.WndProc += OnMessage;
            UsbHotPlug.GetInstance().AddUsbEvent(OnUsbEvent, OnUsbEvent, TimeSpan.FromSeconds(1));
            statsTimer.Tick += OnStatsTick;
            manager.PageCreated = plugin => AddPage(plugin.info.MODEL_NAME, plugin.mainPage);

            manager.Scan();
            ShowDevices();
        }

        private void ShowDevices()
        {
            object selected = LbDevices.SelectedItem is ListBoxItem ? ((ListBoxItem)LbDevices.SelectedItem).Tag : null;
            LbDevices.Items.Clear();
            foreach (Define.DeviceInfo info in manager.Present())
            {
                StackPanel item = new StackPanel { Orientation = Orientation.Horizontal };
                Image icon = LoadImage(info, info.icon.NORMAL);
                if (icon != null)
                    item.Children.Add(icon);
                item.Children.Add(new TextBlock { Text = info.DISPLAY_NAME });
                LbDevices.Items.Add(new ListBoxItem { Content = item, Tag = info.MODEL_NAME, IsSelected = Equals(selected, info.MODEL_NAME) });
            }
        }

        private static Image LoadImage(Define.DeviceInfo info, string strFile)
        {
            string strPath = Path.Combine(Define.MODULE_DIR, info.DEVICE_TYPE, info.MODEL_NAME, strFile);
            if (strFile == "" || !File.Exists(strPath))
                return null;
            return new Image { Source = new BitmapImage(new Uri(strPath)), Width = 32, Height = 32 };
        }

        private void OnDeviceSelected(object sender, SelectionChangedEventArgs e)
        {
            ListBoxItem item = LbDevices.SelectedItem as ListBoxItem;
            Define.DeviceInfo info = item == null ? null : manager.devices.FirstOrDefault(d => d.MODEL_NAME == (string)item.Tag);
            if (info == null || (current != null && current.info.MODEL_NAME == info.MODEL_NAME))
                return;
            StopStats();

            Plugin plugin = manager.Get(info);
            Define_UI.DeviceInfo ui;
            if (!pages.TryGetValue(info.MODEL_NAME, out ui))
                ui = AddPage(info.MODEL_NAME, plugin.CreatePage());
            subFrame.MODULE_DIR = Path.Combine(Define.MODULE_DIR, info.DEVICE_TYPE, info.MODEL_NAME);
            plugin.Open(manager.iLanguage);

            if (info.bAcNotice)
                new Warning("Notice", "This device can also be set by another device program on this computer.",
                            "To leave it to that program", "Leave devices of the other program to it").ShowDialog();

            foreach (UIElement page in GdSubFrame.Children)
                page.Visibility = page == ui.userControl ? Visibility.Visible : Visibility.Hidden;
            current = plugin;
            ShowFirmware();
        }

        // A plug-in's page goes into the sub-frame hidden, when it is chosen or made for Sync.
        private Define_UI.DeviceInfo AddPage(string strModelName, object page)
        {
            Define_UI.DeviceInfo ui = new Define_UI.DeviceInfo();
            ui.userControl = page as UserControl;
            pages[strModelName] = ui;
            if (ui.userControl != null)
            {
                ui.userControl.Visibility = Visibility.Hidden;
                GdSubFrame.Children.Add(ui.userControl);
            }
            return ui;
        }

        private void ApplyHostStrings()
        {
            foreach (ContentControl control in new ContentControl[] { CkAcBlock, CkSync, CkStats, BtnUpdate })
                control.Content = MultiLang.getInstance().GetLanguageString(manager.iLanguage, (string)control.Tag);
        }

        private void OnLanguageChanged(object sender, SelectionChangedEventArgs e)
        {
            if (manager == null || CbLanguage.SelectedIndex < 0)
                return;
            manager.ChangeLanguage(Define.Language.CODE[CbLanguage.SelectedIndex]);
            ApplyHostStrings();
        }

        private void OnAcBlock(object sender, RoutedEventArgs e)
        {
            manager.SetAcBlock(CkAcBlock.IsChecked == true);
            manager.Scan();
            ShowDevices();
        }

        // ===== Sync: every present device whose config.ini has Sync=1 ===== //
        private void OnSync(object sender, RoutedEventArgs e)
        {
            if (CkSync.IsChecked == true)
            {
                int iColor;
                if (!int.TryParse(TbSyncColor.Text, NumberStyles.HexNumber, null, out iColor))
                    return;
                manager.EnterSync(CbSyncEffect.SelectedIndex + Plugin.SYNC_STATIC, (iColor >> 16) & 0xFF, (iColor >> 8) & 0xFF, iColor & 0xFF);
            }
            else
                manager.LeaveSync();
        }

        // ===== Stats: the chosen device, when its config.ini has Stats=1 ===== //
        private void OnStats(object sender, RoutedEventArgs e)
        {
            if (CkStats.IsChecked != true || current == null || !current.info.supportFunction.bStats)
            {
                StopStats();
                return;
            }
            statsPlugin = current;
            Define_UI.StatsDefine stats = pages[current.info.MODEL_NAME].stats;
            SpStats.Children.Clear();
            UgKeyboard.Children.Clear();
            Image icon = LoadImage(current.info, current.info.icon.STATS_ICON);
            if (icon != null)
                SpStats.Children.Add(icon);
            if (current.info.DEVICE_TYPE == "Keyboard")
            {
                string[,] names = current.GetKeyNames();
                for (int iRow = 0; iRow < KeyTable.ROW; iRow++)
                    for (int iCol = 0; iCol < KeyTable.COL; iCol++)
                    {
                        stats.tipKeyboardKey[iCol, iRow] = new ToolTip();
                        stats.btnKeyboard[iCol, iRow] = new Button { Content = names[iCol, iRow], ToolTip = stats.tipKeyboardKey[iCol, iRow] };
                        UgKeyboard.Children.Add(stats.btnKeyboard[iCol, iRow]);
                    }
            }
            else
            {
                stats.TbTitle_MouseKey_LeftClick.Text = "Left Click";
                stats.TbTitle_MouseKey_RightClick.Text = "Right Click";
                stats.TbTitle_MouseKey_Distance.Text = "Distance";
                stats.TbTitle_MouseKey_APM.Text = "APM";
                foreach (TextBlock tb in new[] { stats.TbTitle_MouseKey_LeftClick, stats.TbMouseKey_LeftClick, stats.TbTitle_MouseKey_RightClick, stats.TbMouseKey_RightClick,
                                                 stats.TbTitle_MouseKey_Distance, stats.TbMouseKey_Distance, stats.TbTitle_MouseKey_APM, stats.TbMouseKey_APM })
                    SpStats.Children.Add(tb);
            }
            statsPlugin.Call("EnableStatsMode");
            statsStart = DateTime.Now;
            statsTimer.Start();
        }

        private void OnStatsTick(object sender, EventArgs e)
        {
            int[,] data = statsPlugin.Call("GetKeyStats") as int[,];
            if (data == null)
                return;
            Define_UI.StatsDefine stats = pages[statsPlugin.info.MODEL_NAME].stats;
            if (data.GetLength(0) == 1)
            {
                // mice: {left clicks, right clicks, distance}; the host works out the actions per minute
                stats.iMouseKey_LeftClick = data[0, 0];
                stats.iMouseKey_RightClick = data[0, 1];
                stats.iMouseKey_Distance = data[0, 2];
                double dMinutes = Math.Max((DateTime.Now - statsStart).TotalMinutes, 1.0 / 60);
                stats.iMouseKey_APM = (long)((stats.iMouseKey_LeftClick + stats.iMouseKey_RightClick) / dMinutes);
                stats.TbMouseKey_LeftClick.Text = stats.iMouseKey_LeftClick.ToString();
                stats.TbMouseKey_RightClick.Text = stats.iMouseKey_RightClick.ToString();
                stats.TbMouseKey_Distance.Text = stats.iMouseKey_Distance.ToString();
                stats.TbMouseKey_APM.Text = stats.iMouseKey_APM.ToString();
                return;
            }
            for (int iCol = 0; iCol < Math.Min(KeyTable.COL, data.GetLength(0)); iCol++)
                for (int iRow = 0; iRow < Math.Min(KeyTable.ROW, data.GetLength(1)); iRow++)
                {
                    stats.iStatsKeyboardKey[iCol, iRow] = data[iCol, iRow];
                    if (stats.tipKeyboardKey[iCol, iRow] != null)
                        stats.tipKeyboardKey[iCol, iRow].Content = data[iCol, iRow].ToString();
                }
        }

        private void StopStats()
        {
            statsTimer.Stop();
            if (statsPlugin != null)
                statsPlugin.Call("DisableStatsMode");
            statsPlugin = null;
            CkStats.IsChecked = false;
        }

        // ===== Firmware: fwInfo of the chosen device, and its updater ===== //
        private void ShowFirmware()
        {
            LbFirmware.Items.Clear();
            FwInfo fw = current == null ? null : current.info.fwInfo;
            for (int i = 0; fw != null && i < fw.VERSION.Length; i++)
                LbFirmware.Items.Add(fw.DISPLAY_NAME[i] + ": " + fw.VERSION[i]);
        }

        private void OnUpdate(object sender, RoutedEventArgs e)
        {
            int iIndex = LbFirmware.SelectedIndex;
            if (current == null || iIndex < 0 || current.info.fwInfo.AVAILABLE.ElementAtOrDefault(iIndex) != 1)
                return;
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Updater (*.exe)|*.exe", InitialDirectory = subFrame.MODULE_DIR };
            if (dialog.ShowDialog(this) != true)
                return;
            bool bSuccess = current.UpdateFirmware(dialog.FileName, iIndex);
            new Warning(bSuccess ? "Update completed" : "Update failed").ShowDialog();
            manager.Scan();
            ShowFirmware();
        }

        // ===== Re-scans: plug-in messages and USB hot-plug ===== //
        private void OnMessage(object sender, MessageEventArgs e)
        {
            int iPid;
            // the refresh calls back into the plug-in, so it runs after the sender's SendMessage has returned
            if (PluginManager.TryGetQueryPid(e.Message, e.lParam, out iPid))
                Dispatcher.BeginInvoke(new Action(() => Refresh(manager.OnQuery(iPid))));
        }

        private void OnUsbEvent(object sender, EventArrivedEventArgs e)
        {
            UsbHotPlug.HidInfo hid = UsbHotPlug.GetInstance().GetHidInfo(UsbHotPlug.GetInstance().DetectUsbController(e) ?? "");
            if (manager.devices.Any(d => d.VID != null && d.VID.Contains(hid.iVid) && d.PID.Contains(hid.iPid)))
                Dispatcher.BeginInvoke(new Action(() => { manager.Rescan(); Refresh(null); }));
        }

        private void Refresh(Define.DeviceInfo info)
        {
            ShowDevices();
            Plugin plugin;
            if (info != null && info.bExist && manager.plugins.TryGetValue(info.MODEL_NAME, out plugin))
                plugin.Call("LoadSetting");
            ShowFirmware();
        }

        private void OnClosed(object sender, EventArgs e)
        {
            StopStats();
            manager.LeaveSync();
            UsbHotPlug.GetInstance().RemoveUsbEvent();
            receiver.Close();
        }
    }
}
