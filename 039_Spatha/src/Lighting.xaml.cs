/*
 * Settings page for the mouse's lighting effects, built as a WPF UserControl. Its constructor
 * fills the labels from MultiLang, wires the colour number boxes, ticks default brightness and
 * area choices, and registers itself as the shared instance that getInstance returns. A separate
 * logo animation runs through InitializeTimer and timer1_Tick. InitializeTimer copies the logo PNG
 * into the pixels buffer and subscribes the tick handler; each tick repaints the non-white pixels
 * in one of six colours and pushes the buffer into logoBitmap for display in aaa, with pixels,
 * stride and count shared between them. Showing the page resets the Save button, and the Default
 * and Save buttons route to LoadDefaultUI and SetEffect.
 */
namespace Spatha
{
    using SPATHALib;
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using System.Windows.Controls;
    /// <summary>
    /// Lighting.xaml 的交互逻辑
    /// </summary>
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        private string strDevicePath;

        public bool m_bColorPicker;
        private static Lighting m_instance;

        
        /// <summary>
        /// Win32 call that sends a string to an attached debugger; every catch block in this
        /// control reports through it instead of rethrowing.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        /// <summary>
        /// Prepares the logo animation: sets the interval, leaves the timer stopped, loads the logo
        /// into pixels and subscribes the tick handler.
        /// </summary>
        private void InitializeTimer()
        {
            // Interval of 300 between ticks; each tick advances the colour by one step, so a full
            // six-colour cycle takes six ticks.
            timer1.Interval = 300;
            timer1.Enabled = false;

            // siteoforigin resolves the path against the folder the application was launched from,
            // so the PNG has to exist on disk there rather than being embedded.
            BitmapImage nbi = new BitmapImage(new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/graphic_logo_color.png"));
            // The buffer and stride only fit an image 155 pixels wide and 131 high at 4 bytes per
            // pixel, which is also the size the loops in timer1_Tick walk.
            nbi.CopyPixels(pixels, stride, 0);
            

            timer1.Tick += new EventHandler(timer1_Tick);


        }

        /// <summary>
        /// Recolours the logo one step per tick. Row i and column j map to byte offset i*620 + j*4;
        /// for example, row 2, column 3 gives 1240 + 12 = 1252. The fourth byte of each pixel is
        /// never written, so the logo's alpha stays as loaded.
        /// </summary>
        private void timer1_Tick(Object sender, EventArgs e)
        {
            for (int i = 0; i < 131; i++)
            {
                for (int j = 0; j < 155; j++)
                {
                    // Pixels whose first three bytes are all 255 are left alone. None of the six
                    // colours below is white, because each sets at least one byte to 0. So once a
                    // pixel is recoloured it keeps cycling, and white pixels stay white on every
                    // later tick.
                    if(pixels[ i * 155 * 4 + j * 4] == 255 && pixels[ i * 155 * 4 + j * 4 + 1] == 255 && pixels[ i * 155 * 4 + j * 4 + 2] == 255)
                    {
                        continue;
                    }
                    // Read through logoBitmap's Bgra32 layout, count 0 through 5 gives blue, cyan,
                    // green, yellow, red and magenta in turn.
                    if (count == 0)
                    {
                        pixels[i * 155 * 4 + j * 4] = 255;
                        pixels[i * 155 * 4 + j * 4 + 1] = 0;
                        pixels[i * 155 * 4 + j * 4 + 2] = 0;
                    }
                    else if (count == 1)
                    {
                        pixels[i * 155 * 4 + j * 4] = 255;
                        pixels[i * 155 * 4 + j * 4 + 1] = 255;
                        pixels[i * 155 * 4 + j * 4 + 2] = 0;
                    }
                    else if (count == 2)
                    {
                        pixels[i * 155 * 4 + j * 4] = 0;
                        pixels[i * 155 * 4 + j * 4 + 1] = 255;
                        pixels[i * 155 * 4 + j * 4 + 2] = 0;
                    }
                    else if (count == 3)
                    {
                        pixels[i * 155 * 4 + j * 4] = 0;
                        pixels[i * 155 * 4 + j * 4 + 1] = 255;
                        pixels[i * 155 * 4 + j * 4 + 2] = 255;
                    }
                    else if (count == 4)
                    {
                        pixels[i * 155 * 4 + j * 4] = 0;
                        pixels[i * 155 * 4 + j * 4 + 1] = 0;
                        pixels[i * 155 * 4 + j * 4 + 2] = 255;
                    }
                    else if (count == 5)
                    {
                        pixels[i * 155 * 4 + j * 4] = 255;
                        pixels[i * 155 * 4 + j * 4 + 1] = 0;
                        pixels[i * 155 * 4 + j * 4 + 2] = 255;
                    }
                }
            }
            // count advances only after the whole image is painted, so every pixel in one tick
            // shares the same colour. Wrapping at 6 keeps count in 0..5, so the tick after magenta
            // returns to blue.
            count++;
            if (count == 6) count = 0;
            // Copies the full 155 by 131 rectangle from pixels into the displayed bitmap, then
            // points aaa at that bitmap so the Image shows it.
            logoBitmap.WritePixels(new Int32Rect(0, 0, 155, 131), pixels, stride, 0);
            aaa.Source = logoBitmap;
           
    
        }

        /// <summary>
        /// Builds a new StackPanel and hands it to canvasBackgroundExample, which paints the logo
        /// onto logolight.
        /// </summary>
        public void ImageBrushExample()
        {
            StackPanel mainPanel = new StackPanel();
            canvasBackgroundExample(mainPanel);
        }

        /// <summary>
        /// Loads the logo PNG and uses it as logolight's background brush.
        /// </summary>
        private void canvasBackgroundExample(Panel mainPanel)
        {
            // Set the canvas background with an Image Brush
            BitmapImage myBitmapImage = new BitmapImage();
            // UriSource has to be set between BeginInit and EndInit; EndInit is what starts
            // loading the image from that URI.
            myBitmapImage.BeginInit();
            myBitmapImage.UriSource = new Uri("pack://siteoforigin:,,,/Mouse/ELVAVEL Spatha/Resource_Spatha/Image/graphic_logo_color.png");
            myBitmapImage.EndInit();
            ImageBrush myImageBrush = new ImageBrush(myBitmapImage);
            logolight.Background = myImageBrush;

        }
        /// <summary>
        /// Returns the shared Lighting, creating one on first use. The constructor also stores
        /// this, so the most recently constructed Lighting replaces any earlier instance, whether
        /// it came from here or from XAML.
        /// </summary>
        public static Lighting getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Lighting();
            }

            return m_instance;
            
        }
        /// <summary>
        /// Field initialisers run before the constructor body, so every new Lighting enumerates HID
        /// devices through HIDFunction before InitializeComponent is called.
        /// </summary>
        ArrayList[] DeviceTemp = HIDFunction.ListForHidDevice();

        byte[] Logo = new byte[64];
        byte[] Scroll = new byte[64];
        byte[] Side = new byte[64];

        public TextBlock TbAreaBase = new TextBlock();
        public TextBlock TbAreaScroll = new TextBlock();
        public TextBlock TbAreaLogo = new TextBlock();
        private int SelectIndex = -1;
        private bool m_bUsingStaticColorPicker = false;
        private bool m_bUsingBreathingColorPicker = false;
        private bool m_bUsingColorCycleColorPicker = false;
        private bool m_bUsingReactiveColorPicker = false;
        private bool m_sliderS_LMouseDown = false;
        private bool m_sliderB_LMouseDown = false;
        private bool m_sliderS_LMouseDown_Breathing = false;         
        private bool m_sliderB_LMouseDown_Breathing = false;
        private bool m_sliderS_LMouseDown_Reactive = false;
        private bool m_sliderB_LMouseDown_Reactive = false;
        private int m_iLastStaticColorR = 0;
        private int m_iLastStaticColorG = 0;
        private int m_iLastStaticColorB = 0;
        private int m_iLastBreathingColorR = 0;
        private int m_iLastBreathingColorG = 0;
        private int m_iLastBreathingColorB = 0;
        private int m_iLasColorCycleColorR = 0;
        private int m_iLasColorCycleColorG = 0;
        private int m_iLasColorCycleColorB = 0;
        private int m_iLastReactiveColorR = 0;
        private int m_iLastReactiveColorG = 0;
        private int m_iLastReactiveColorB = 0;

        private byte Brightness_Wire = 0;
        private byte Brightness_Wireless = 0;
        private byte LastStaticColor_R = 0;
        private byte LastStaticColor_G = 0;
        private byte LastStaticColor_B = 0;
        private byte LastBreathingColor1_R = 0;
        private byte LastBreathingColor1_G = 0;
        private byte LastBreathingColor1_B = 0;
        private byte LastBreathingColor2_R = 0;
        private byte LastBreathingColor2_G = 0;
        private byte LastBreathingColor2_B = 0;
        private byte LastReactiveColor_R = 0;
        private byte LastReactiveColor_G = 0;
        private byte LastReactiveColor_B = 0;
        /// <summary>
        /// Three parallel arrays of twelve entries each, one channel per array, indexed together.
        /// </summary>
        private byte[] LastColorCycleColor_R = new byte[12];
        private byte[] LastColorCycleColor_G = new byte[12];
        private byte[] LastColorCycleColor_B = new byte[12];

        private bool m_bProcessingEffect = false;
        private bool m_bLoadDefault = false;

        private bool color_mode = false;

        int count = 0;
        private int stride = 155 * 4; // 寬 * 位元組
        private byte[] pixels = new byte[81220]; // 寬*4*高, 為bitmapImage大小
        /// <summary>
        /// Bgra32 means each 4-byte group in pixels is read as blue, green, red, alpha, which
        /// decides the colours timer1_Tick produces.
        /// </summary>
        private WriteableBitmap logoBitmap = new WriteableBitmap(155, 131, 96, 96, PixelFormats.Bgra32, null); // 寬155,高131
        /// <summary>
        /// The steps run in a fixed order: InitializeComponent must come first because every later
        /// call reads named XAML elements. Any exception stops the remaining steps and is only
        /// logged. A failure in CreateAreaEffect, for example, leaves the brightness radio buttons
        /// and the Sync box at their XAML state.
        /// </summary>
        public Lighting()
        {
            try
            {
                InitializeComponent();
                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                m_instance = this;
                CreateColorNumUpDown();
                // CreateAreaEffect runs here and again at the end of LoadMultiLanguages, so the
                // area captions are looked up twice during construction.
                CreateAreaEffect();
                LoadMultiLanguages();
                CkLogoArea.IsChecked = true;
                // Each of the six effects has a wired and a wireless brightness group; every group
                // starts at its 100 option.
                RBtnStaticBrightness_Wire_100.IsChecked = true;
                RBtnStaticBrightness_Wireless_100.IsChecked = true;
                RBtnBreathingBrightness_Wire_100.IsChecked = true;
                RBtnBreathingBrightness_Wireless_100.IsChecked = true;
                RBtnColorCycleBrightness_Wire_100.IsChecked = true;
                RBtnColorCycleBrightness_Wireless_100.IsChecked = true;
                RBtnReactiveBrightness_Wire_100.IsChecked = true;
                RBtnReactiveBrightness_Wireless_100.IsChecked = true;
                RBtnRandomBrightness_Wire_100.IsChecked = true;
                RBtnRandomBrightness_Wireless_100.IsChecked = true;
                RBtnPowerBrightness_Wire_100.IsChecked = true;
                RBtnPowerBrightness_Wireless_100.IsChecked = true;
                CkSync.IsChecked = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// The area captions live inside the check boxes' control templates, so they are found with
        /// Template.FindName rather than through generated fields.
        /// </summary>
        public void CreateAreaEffect()
        {
            // ApplyTemplate forces each template to be built now; before that, FindName has no
            // visual tree to search.
            CkBaseArea.ApplyTemplate();
            CkLogoArea.ApplyTemplate();
            CkWheelArea.ApplyTemplate();
            // The public fields are replaced by the template's TextBlocks. If a template has no
            // TextBlock of that name, the as-cast yields null and setting Text below throws, which
            // the caller's catch logs.
            TbAreaBase = CkBaseArea.Template.FindName("TbAreaBase", CkBaseArea) as TextBlock;
            TbAreaScroll = CkWheelArea.Template.FindName("TbAreaScroll", CkWheelArea) as TextBlock;
            TbAreaLogo = CkLogoArea.Template.FindName("TbAreaLogo", CkLogoArea) as TextBlock;
            TbAreaBase.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Base");
            TbAreaScroll.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Scroll Wheel");
            TbAreaLogo.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Logo");
        }

        /// <summary>
        /// Labels each colour number box R, G or B. The Breathing, Color Cycle and Reactive boxes
        /// also forward every text edit to their mode's handler; the Static boxes only get labels
        /// here.
        /// </summary>
        private void CreateColorNumUpDown()
        {
            try
            {
                UcStaticColorR.setColorName("R");
                UcStaticColorG.setColorName("G");
                UcStaticColorB.setColorName("B");
                UcBreathingColorR.setColorName("R");
                UcBreathingColorG.setColorName("G");
                UcBreathingColorB.setColorName("B");
                UcBreathingColorR.tbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
                UcBreathingColorG.tbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
                UcBreathingColorB.tbColor.TextChanged += new TextChangedEventHandler(BreathingColorNumUpDown_TextChanged);
                UcColorCycleColorR.setColorName("R");
                UcColorCycleColorG.setColorName("G");
                UcColorCycleColorB.setColorName("B");
                UcColorCycleColorR.tbColor.TextChanged += new TextChangedEventHandler(ColorCycleColorNumUpDown_TextChanged);
                UcColorCycleColorG.tbColor.TextChanged += new TextChangedEventHandler(ColorCycleColorNumUpDown_TextChanged);
                UcColorCycleColorB.tbColor.TextChanged += new TextChangedEventHandler(ColorCycleColorNumUpDown_TextChanged);
                UcReactiveColorR.setColorName("R");
                UcReactiveColorG.setColorName("G");
                UcReactiveColorB.setColorName("B");
                UcReactiveColorR.tbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
                UcReactiveColorG.tbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
                UcReactiveColorB.tbColor.TextChanged += new TextChangedEventHandler(ReactiveColorNumUpDown_TextChanged);
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][CreateColorNumUpDown] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fills the effect captions, brightness and saturation labels and button texts from
        /// MultiLang for MainPage.LANGUAGE_CODE. Every call sets them all again, so calling it
        /// after the code changes relabels the page.
        /// </summary>
        public void LoadMultiLanguages()
        {
            ciStatic.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Static");
            ciBreathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Breathing");
            ciColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Color Cycle");
            ciReactive.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Reactive");
            ciRandom.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Random");
            ciPower.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Battery mode");
            TbSync.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Sync all areas");
            TbBrightness.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED Brightness");
            TbBrightness_wireless.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "LED Brightness");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            #region multi language
            color.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            color2.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            color3.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            color4.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "COLOR LEVEL");
            LblSaturation_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblSaturation_Reactive.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Saturation");
            LblBrightness_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            LblBrightness_Reactive.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Brightness");
            customize_color.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CUSTOMIZE PATTERN");
            power.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "BATTERY MODE");
            #endregion

            // The area captions are refreshed through CreateAreaEffect, so a language change
            // updates them too.
            CreateAreaEffect();
        }

        /// <summary>
        /// Fires on both show and hide; both paths keep timer1 stopped, so a visibility change
        /// never leaves the logo animation running.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    // Each showing starts with Save disabled and m_bLoadDefault false; in this
                    // file, only the Default branch of Button_Click enables Save again.
                    BtnSave.IsEnabled = false;
                    m_bLoadDefault = false;

                    timer1.Enabled = false;
                }
                else
                {
                    timer1.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shared click handler for the Default and Save buttons, told apart by reference. A sender
        /// that is not a Button makes the cast throw, which is caught and logged.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                if ((System.Windows.Controls.Button)sender == BtnDefault)
                {
                    System.Object thisLock = new System.Object();
                    lock (thisLock)
                    {
                        // After the default UI is restored, the current profile's tab is renamed
                        // with its 1-based number; for example, profile index 0 becomes "Profile
                        // 1".
                        LoadDefaultUI();
                        MainPage.getInstance().m_tbProfileName[MainPage.getInstance().profile].Text
                            = "Profile " + (MainPage.getInstance().profile + 1);

                    }
                    // Enabling Save lets the restored defaults be applied through SetEffect on the
                    // next Save click.
                    BtnSave.IsEnabled = true;
                }
                else if ((System.Windows.Controls.Button)sender == BtnSave)
                {
                    System.Object thislock2 = new System.Object();
                    lock (thislock2)
                    {
                        
                        SetEffect();
                    }
                    // Save is disabled only after SetEffect returns without throwing; if it
                    // throws, the catch skips this line and Save stays enabled.
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Spatha][Lighting][Button_Click] Exception: " + ex.Message.ToString());
            }
        }
    }
}
