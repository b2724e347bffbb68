using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;

using PSoC1_USB_Bootloader_Host;
using CyUSB;
using Microsoft.Win32;
using Common;

namespace MG400.子界面
{
    public class ELVAVELFirmwareUp : Form
    {
        #region 宏定义
        public int ExitCodeSuccess     = 1;
        public int ExitCodeFail        = 17;
        public int ExitCodeFWPathNot   = 18;
        public int ExitCodeHIDNot      = 19;
        public int ExitCodeFindHIDDelay = 20;
        #endregion
        #region 变量定义
        private Common.ImageButton btnDownload;
        private Label labTitle;
        private Label labIcon;
        private Label labtitleone;
        private Label labtitletwo;
        private PictureBox picDelay;
        private Common.ImageButton btnCancel;
        private ProgressBarEx HexPro;
        private ELVAVELHelper MyHelper = new ELVAVELHelper();
        private MyXML myxml = new MyXML();
        private Common.HIDClass _myhid628 = new Common.HIDClass();
        private Label labCount;
        public int TimeCount = 500;
        /// <summary>
        /// 下载文件
        /// </summary>
        private string fName = string.Empty;
        private PSoC1_USB_Bootloader_Host.CUSBBootloader Bootloader;
        private USBDeviceList _cyDevices     = null;
        private USBDeviceList _hidDevices    = null;
        private CyUSBDevice _cyDevice        = null;
        private CyHidDevice _hidDevice       = null;
        private string devicePath                 = string.Empty;
        #endregion
        #region 构造函数
        ~ELVAVELFirmwareUp()
        {
        }
        /// <summary>
        /// 自动升级构造函数
        /// </summary>
        public ELVAVELFirmwareUp()
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            FindHID();
            this.Hide();
        }
        /// <summary>
        /// 随系统重新启动自动升级，需要检测设备
        /// </summary>
        /// <param name="Hidde"></param>
        public ELVAVELFirmwareUp(bool Hidde)
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            
            FindHID();
            this.Hide();
        }
        #endregion
        #region 函数
        /// <summary>
        /// 查找HID设备
        /// </summary>
        private void FindHID()
        {
            //设置句柄
            _myhid628.frmMainHandle = this.Handle;
            //如果没有找到设备再查找设备
            if (_myhid628.endthread)
                _myhid628.ExitfindMyDeviceMouse();
        }
        /// <summary>
        /// 禁用控件显示
        /// </summary>
        private void EnabledControl()
        {
            labIcon.Visible = true;
            labtitleone.Visible = true;
            labtitletwo.Visible = false;
            picDelay.Visible = false;
            HexPro.Visible = false;
            labCount.Visible = false;
            DeviceInfo._628HID.IsAppFW = true;
        }
        #region 升级事件
        /// <summary>
        /// 选择要升级文件，执行升级事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_MouseUp(object sender, MouseEventArgs e)
        {
            ///***********
            ///通过选择固件进行升级
            ///***********
            #region 通过界面选择固件
            if (_myhid628.endthread == false || _myhid628.isMouseUpdate)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Open";
                ofd.Filter = "(*.dld)|*.dld";
                ofd.InitialDirectory = Application.StartupPath.ToString();//指定打开文件的初始目录
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    fName = ofd.FileName;
                    UpdateEvent();
                }
            }
            else
            {
                System.Environment.Exit(ExitCodeHIDNot);
            }
            #endregion
        }

        /// <summary>
        /// 升级事件方法
        /// </summary>
        private void UpdateEvent()
        {
            if (System.IO.File.Exists(fName)) //判断文件名是否存在
            {
                //取消默认情况，自动升级会影响手动升级
                TimeCount = 20;

                System.Threading.Thread thStart = new System.Threading.Thread(SetUpDateMode);
                thStart.Start();
            }
            else
            {
                System.Environment.Exit(ExitCodeFWPathNot);
            }
        }
        /// <summary>
        /// 拖动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ELVAVELFirmwareUp_MouseDown(object sender, MouseEventArgs e)
        {
            CommonClass.ClickMove(e, this.Handle);
        }

        /// <summary>
        /// 退出界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            System.Environment.Exit(0);
        }

        #endregion
        #region 设置升级
        public void SetUpDateMode()
        {
            //进入BootLoader模式
            Debug.WriteLine("进入BootLoader模式");
            byte[] SendData = new byte[65];
            SendData[1] = 0x11;
            SendData[2] = 0xAA;
            SendData[3] = 0xBB;
            bool success = _myhid628.SendToDevice64(SendData);
            System.Threading.Thread.Sleep(10000);
            BooderLoadMode();
        }

        /// <summary>
        /// 进入Bootloader模式
        /// </summary>
        public void BooderLoadMode()
        {
            _cyDevices = new USBDeviceList(CyConst.DEVICES_CYUSB, new App_PnP_Callback(PnPCyUSBEventHandler));
            _hidDevices = new USBDeviceList(CyConst.DEVICES_HID, new App_PnP_Callback(PnPHIDEventHandler));
            bool StartUPdate = false;
            while (TimeCount > 0)
            {
                try
                {
                    SetDevice();
                    TimeCount--;
                    System.Threading.Thread.Sleep(1000);
                    Debug.WriteLine(TimeCount.ToString());
                    if ((!string.IsNullOrEmpty(devicePath)))
                    {
                        Debug.WriteLine("连接成功,准备升级");
                        StartUPdate = true;
                        break;
                    }
                    else
                    {
                        Debug.WriteLine("连接失败！");
                        StartUPdate = false;
                    }
                }
                catch (Exception) //设备重新枚举会发生异常
                {
                    System.Environment.Exit(ExitCodeFail);
                }
            }
            if (StartUPdate == true)
            {
                if (StartUPdate)
                {
                    Bootloader.HexDataCheckSum += UpDateProgreessBarCount;
                    Bootloader.UpdateUIDelegate += UpDateProgreessBarIndex;
                    int retval = Bootloader.UpdateFirmware(fName, devicePath);
                    if (!SUCCEEDED(retval))
                    {
                        this.Invoke((EventHandler)delegate
                        {
                            System.Environment.Exit(ExitCodeFail);
                        });
                    }
                    else
                    {
                        this.Invoke((EventHandler)delegate
                        {
                            System.Environment.Exit(ExitCodeSuccess);
                        });
                    }
                }
            }
            else
            {
                if (TimeCount == 0)
                {
                    System.Environment.Exit(ExitCodeFail);
                }
                else
                {
                    System.Environment.Exit(ExitCodeFail);
                }
            }
        }
        /// <summary>
        /// 捕捉设备改变事件
        /// </summary>
        /// <param name="pnpEvent">设备设备状态</param>
        /// <param name="hRemovedDevice">设备句柄</param>
        private void PnPCyUSBEventHandler(IntPtr pnpEvent, IntPtr hRemovedDevice)
        {
            //接收到移除设备的消息
            if (pnpEvent.Equals(CyConst.DBT_DEVICEREMOVECOMPLETE))
            {
                //从设备列表中删除已经移除的设备
                _cyDevices.Remove(hRemovedDevice);
                SetDevice();
            }
            //接收到添加设备的消息
            if (pnpEvent.Equals(CyConst.DBT_DEVICEARRIVAL))
            {
                _cyDevices.Add();
                SetDevice();
            }
        }
        /// <summary>
        /// 捕捉设备改变事件
        /// </summary>
        /// <param name="pnpEvent">设备设备状态</param>
        /// <param name="hRemovedDevice">设备句柄</param>
        private void PnPHIDEventHandler(IntPtr pnpEvent, IntPtr hRemovedDevice)
        {
            //接收到移除设备的消息
            if (pnpEvent.Equals(CyConst.DBT_DEVICEREMOVECOMPLETE))
            {
                //从设备列表中删除已经移除的设备
                _hidDevices.Remove(hRemovedDevice);
                SetDevice();
            }
            //接收到添加设备的消息
            if (pnpEvent.Equals(CyConst.DBT_DEVICEARRIVAL))
            {
                _hidDevices.Add();
                SetDevice();
            }
        }
        /// <summary>
        /// 设置BootLoader升级设备
        /// </summary>
        private void SetDevice()
        {
            try
            {
                if (_cyDevices.Count > 0)
                    _cyDevice = _cyDevices[Convert.ToInt32("0x0B05", 16), Convert.ToInt32("0x1911", 16)] as CyUSBDevice;
                if (_hidDevices.Count > 0)
                    _hidDevice = _hidDevices[Convert.ToInt32("0x0B05", 16), Convert.ToInt32("0x1911", 16)] as CyHidDevice;
                if (_cyDevice == null)
                    _cyDevice = _cyDevices[Convert.ToInt32("0x0B05", 16), Convert.ToInt32("0x1911", 16)] as CyUSBDevice;
                if (_hidDevice == null)
                {
                    _hidDevice = _hidDevices[Convert.ToInt32("0x0B05", 16), Convert.ToInt32("0x1911", 16)] as CyHidDevice;
                    if (_hidDevices.Count > 0 && _hidDevice == null)
                    {
                        _cyDevices.Dispose();
                        _hidDevices.Dispose();
                        _cyDevices = new USBDeviceList(CyConst.DEVICES_CYUSB, new App_PnP_Callback(PnPCyUSBEventHandler));
                        _hidDevices = new USBDeviceList(CyConst.DEVICES_HID, new App_PnP_Callback(PnPHIDEventHandler));
                    }
                    Debug.WriteLine("_hiddevice:" + _hidDevice + "      hidList:" + _hidDevices.Count);
                }
                //指定设备通讯方式
                if (_hidDevice != null)
                {
                    Bootloader = new CUSB_HID_Bootloader();
                    devicePath = _hidDevice.Path;
                }
                if (_cyDevice != null)
                {
                    Bootloader = new CUSB_CyUSB_Bootloader();
                    devicePath = _cyDevice.Path;

                }
            }
            catch
            {
                _cyDevice = _cyDevices[0, 0] as CyUSBDevice;
                System.Environment.Exit(ExitCodeFail);
            }
        }

        /// <summary>
        /// 判断数据是成功还是失败
        /// </summary>
        /// <param name="hr"></param>
        /// <returns></returns>
        private bool SUCCEEDED(int hr)
        {
            return hr >= 0;
        }
        /// <summary>
        /// CheckSum值进度
        /// </summary>
        /// <param name="Count">增加量</param>
        public void UpDateProgreessBarCount(int Count)
        {
            this.Invoke((EventHandler)delegate
            {
                this.btnCancel.Enabled = false;
                this.btnDownload.Enabled = false;

                labCount.Visible = true;
                HexPro.Visible = true;
                picDelay.Visible = false;
                labtitleone.Visible = false;
                labtitletwo.Visible = true;
                labIcon.Visible = false;
                this.HexPro.Value = 0;
                this.HexPro.Maximum = Count;
                this.HexPro.Visible = true;
                labCount.Text = "0%";
                labCount.Visible = true;
            });

        }
        /// <summary>
        /// 下载进度值
        /// </summary>
        /// <param name="Index">下载进度</param>
        public void UpDateProgreessBarIndex(int Index)
        {
            this.Invoke((EventHandler)delegate
            {
                if (HexPro.Value < HexPro.Maximum)
                {
                    HexPro.Value = Math.Min(HexPro.Value + Index, HexPro.Maximum);
                    float percentage = 100.0F / this.HexPro.Maximum;
                    //获取当前进度
                    float Percent = this.HexPro.Value * percentage;
                    //获取已经完成的百分比
                    int intValue = Convert.ToInt32(Percent);
                    //显示完成的百分比
                    labCount.Text = intValue + "%";
                }
            });
        }
        #endregion

        #region main.cs处理微软消息
        /// <summary>
        /// 窗体加载时开始升级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ELVAVELFirmwareUp_Load(object sender, EventArgs e)
        {
            this.Hide();
            if (_myhid628.endthread == false || _myhid628.isMouseUpdate)
            {
                this.ShowInTaskbar = false;

                fName = MyXML.GT300FW;
                UpdateEvent();
            }
            else
            {
                System.Environment.Exit(ExitCodeHIDNot);
            }
        }
        /// <summary>
        /// 处理设备改变的消息
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            const int WM_DEVICECHANGE = 0x0219; //设备改变的消息
            if (m.Msg == WM_DEVICECHANGE)
            {
                _myhid628.OnDeviceChange(m);
            }
            base.WndProc(ref m);
        }
        #endregion
        #endregion
        #region 窗口代码
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labIcon = new System.Windows.Forms.Label();
            this.labtitleone = new System.Windows.Forms.Label();
            this.labtitletwo = new System.Windows.Forms.Label();
            this.picDelay = new System.Windows.Forms.PictureBox();
            this.HexPro = new ProgressBarEx();
            this.btnDownload = new Common.ImageButton();
            this.btnCancel = new Common.ImageButton();
            this.labCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.BackColor = System.Drawing.Color.Transparent;
            this.labTitle.Font = new System.Drawing.Font("Calibri", 15F);
            this.labTitle.ForeColor = System.Drawing.Color.White;
            this.labTitle.Location = new System.Drawing.Point(25, 28);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(164, 24);
            this.labTitle.TabIndex = 41;
            this.labTitle.Text = "Firmware Upgrade";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labIcon
            // 
            this.labIcon.BackColor = System.Drawing.Color.Transparent;
            this.labIcon.Image = global::MG400.Properties.Resources.NoFindIcon;
            this.labIcon.Location = new System.Drawing.Point(34, 135);
            this.labIcon.Name = "labIcon";
            this.labIcon.Size = new System.Drawing.Size(59, 50);
            this.labIcon.TabIndex = 43;
            // 
            // labtitleone
            // 
            this.labtitleone.BackColor = System.Drawing.Color.Transparent;
            this.labtitleone.Font = new System.Drawing.Font("Calibri", 9F);
            this.labtitleone.ForeColor = System.Drawing.Color.White;
            this.labtitleone.Location = new System.Drawing.Point(97, 139);
            this.labtitleone.Name = "labtitleone";
            this.labtitleone.Size = new System.Drawing.Size(328, 97);
            this.labtitleone.TabIndex = 44;
            this.labtitleone.Text = "Press Firmware to Upgrade Firmware. Do not Power Off PC or Disconnect Mouse While" +
    " Upgrading Firmware.";
            // 
            // labtitletwo
            // 
            this.labtitletwo.BackColor = System.Drawing.Color.Transparent;
            this.labtitletwo.Font = new System.Drawing.Font("Calibri", 9F);
            this.labtitletwo.ForeColor = System.Drawing.Color.White;
            this.labtitletwo.Location = new System.Drawing.Point(20, 174);
            this.labtitletwo.Name = "labtitletwo";
            this.labtitletwo.Size = new System.Drawing.Size(409, 75);
            this.labtitletwo.TabIndex = 45;
            this.labtitletwo.Text = "Do Not Close the Driver. After the Mouse Firmware Is Upgraded, Unplug the Mouse a" +
    "nd Driver Will Be Closed Automatically.";
            this.labtitletwo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picDelay
            // 
            this.picDelay.BackColor = System.Drawing.Color.Transparent;
            this.picDelay.Image = global::MG400.Properties.Resources.Process;
            this.picDelay.Location = new System.Drawing.Point(207, 142);
            this.picDelay.Name = "picDelay";
            this.picDelay.Size = new System.Drawing.Size(37, 37);
            this.picDelay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picDelay.TabIndex = 46;
            this.picDelay.TabStop = false;
            // 
            // HexPro
            // 
            this.HexPro.BackColor = System.Drawing.Color.Transparent;
            this.HexPro.BoxColor = System.Drawing.Color.Empty;
            this.HexPro.Color = System.Drawing.Color.Empty;
            this.HexPro.IsDraw = false;
            this.HexPro.Location = new System.Drawing.Point(47, 149);
            this.HexPro.Name = "HexPro";
            this.HexPro.Size = new System.Drawing.Size(357, 23);
            this.HexPro.TabIndex = 154;
            this.HexPro.Value = 5;
            // 
            // btnDownload
            // 
            this.btnDownload.action = 0;
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.DefaultName = null;
            this.btnDownload.DefaultValue = 0;
            this.btnDownload.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDownload.DownImage = global::MG400.Properties.Resources.btnMacroAppyDown;
            this.btnDownload.flag = 0;
            this.btnDownload.Font = new System.Drawing.Font("Calibri", 9F);
            this.btnDownload.ForeColor = System.Drawing.Color.White;
            this.btnDownload.HoverImage = global::MG400.Properties.Resources.btnMacroAppyHover;
            this.btnDownload.id = 0;
            this.btnDownload.IsSmall = false;
            this.btnDownload.Location = new System.Drawing.Point(215, 252);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.NormalImage = global::MG400.Properties.Resources.btnMacroAppyNoraml;
            this.btnDownload.Size = new System.Drawing.Size(89, 31);
            this.btnDownload.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnDownload.TabIndex = 155;
            this.btnDownload.TabStop = false;
            this.btnDownload.temptag = ((byte)(0));
            this.btnDownload.Text = "Download";
            this.btnDownload.ToolTipText = null;
            this.btnDownload.value = 0;
            this.btnDownload.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDownload_MouseUp);
            // 
            // btnCancel
            // 
            this.btnCancel.action = 0;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DefaultName = null;
            this.btnCancel.DefaultValue = 0;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.DownImage = global::MG400.Properties.Resources.btnMacroAppyDown;
            this.btnCancel.flag = 0;
            this.btnCancel.Font = new System.Drawing.Font("Calibri", 9F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.HoverImage = global::MG400.Properties.Resources.btnMacroAppyHover;
            this.btnCancel.id = 0;
            this.btnCancel.IsSmall = false;
            this.btnCancel.Location = new System.Drawing.Point(320, 252);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = global::MG400.Properties.Resources.btnMacroAppyNoraml;
            this.btnCancel.Size = new System.Drawing.Size(89, 31);
            this.btnCancel.TabIndex = 156;
            this.btnCancel.TabStop = false;
            this.btnCancel.temptag = ((byte)(0));
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.value = 0;
            this.btnCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseUp);
            // 
            // labCount
            // 
            this.labCount.AutoSize = true;
            this.labCount.BackColor = System.Drawing.Color.Transparent;
            this.labCount.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold);
            this.labCount.ForeColor = System.Drawing.Color.White;
            this.labCount.Location = new System.Drawing.Point(204, 111);
            this.labCount.Name = "labCount";
            this.labCount.Size = new System.Drawing.Size(34, 23);
            this.labCount.TabIndex = 157;
            this.labCount.Text = "0%";
            // 
            // ELVAVELFirmwareUp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackgroundImage = global::MG400.Properties.Resources.ELVAVELInstruction;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(450, 320);
            this.Controls.Add(this.labCount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.labtitleone);
            this.Controls.Add(this.labIcon);
            this.Controls.Add(this.HexPro);
            this.Controls.Add(this.picDelay);
            this.Controls.Add(this.labtitletwo);
            this.Controls.Add(this.labTitle);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(450, 320);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 320);
            this.Name = "ELVAVELFirmwareUp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ELVAVELFirmwareUp";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.ELVAVELFirmwareUp_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ELVAVELFirmwareUp_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.picDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
