/*
 * Drives the key customization page: an invisible button over each key of a keyboard picture, a
 * tooltip per key showing its current assignment, the assignment dialog on click, and sending
 * saved assignments to the device. Per-key state is shared through KeyAssignment's arrays, indexed
 * by matrix column and row. m_keyAssignmentInfo holds the profile as last read from or written to
 * XML, as strings in a flat list at 8 * column + row. LoadProfile fills the arrays, and MakeLayout
 * places the buttons each time the page becomes visible. Save and Default run on a worker thread
 * that calls Interface, writes the profile, notifies the agent and posts UI cleanup back through
 * the dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Runtime.InteropServices;
using System.Windows.Media.Effects;
using System.Threading;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.IO;
using System.Xml.Serialization;

namespace XA02
{
    /// <summary>
    /// Customize.xaml 的互動邏輯
    /// </summary>
    public partial class Customize : UserControl
    {
        /// <summary>
        /// COL and ROW describe the key matrix, 16 columns by 8 rows, so there are 128 cells and
        /// the flat profile list needs at least 8 * 15 + 7 + 1 = 128 entries. Most loops here use
        /// the literal 8 as the row count, so it has to match ROW.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;
        /// <summary>
        /// Number of macro slots per profile. Windows shortcuts take slots counted down from the
        /// top, SIZE_MACRO_EACH_PROFILE - 1 - shortcut index, and LoadDefaultThread cancels slots 0
        /// to SIZE_MACRO_EACH_PROFILE - 1. It starts at 0 here and is public, so it can be set from
        /// outside.
        /// </summary>
        public int SIZE_MACRO_EACH_PROFILE = 0;
        /// <summary>
        /// The shared instance; the first constructor run or getInstance sets it, and
        /// emptyKeyAssignment reads it through getInstance().
        /// </summary>
        private static Customize m_instance = null;
        private static Customize instance;
        /// <summary>
        /// One invisible button and one tooltip per matrix cell, indexed [column, row] as in the
        /// KeyTable arrays, so a button's indexes are also its lookup into names, codes and
        /// KeyAssignment.
        /// </summary>
        private Button[,] btnKey = new Button[COL, 8];
        private ToolTip[,] tipKey = new ToolTip[COL, 8];

        /// <summary>
        /// Two bytes read from the device through Interface. Element 0 is compared with the
        /// MainReport ids ID_RGB and ID_RGB_H to pick the 104 or 105 key picture and tables, and
        /// element 1 with CybeLioLayout values to pick the language. It must hold at least two
        /// elements before ConvertKeyName, ConvertVirtualKeyCode or MakeLayout run.
        /// </summary>
        private byte[] m_bLayoutType;
        private string m_strLayout = string.Empty;
        private int m_iLayoutType = 0;

        /// <summary>
        /// Flags cleared by the Default button, which also sends "0" for the matching agent
        /// messages; the Save path reads the check boxes, not these fields.
        /// </summary>
        public bool bAltTab = false;
        public bool bAltF4 = false;
        public bool bWin = false;
        public bool bFan = false;
        /// <summary>
        /// Per-key flag: 1 when the key's multimedia index is 7, otherwise 0. LoadProfile rebuilds
        /// it and execueChange updates it when a multimedia key is applied.
        /// </summary>
        public int[,] Mic_Mute = new int[COL, 8];
        /// <summary>
        /// Overlay shown while SaveThread or LoadDefaultThread works, and hidden again from the
        /// dispatcher when they finish.
        /// </summary>
        public LoadingAnimation Loadinganimation = new LoadingAnimation();
        /// <summary>
        /// Profile as last read from or written to XML, one string entry per key at 8 * column +
        /// row. SaveThread reads it to learn what the device held before, so it is only updated
        /// after the device calls for a cell.
        /// </summary>
        private KeyAssignmentInfo m_keyAssignmentInfo = null;

        /// <summary>
        /// The profile is loaded before any button exists, and the buttons are created hidden;
        /// MakeLayout places and shows them only once IsVisibleChanged reports the page visible.
        /// All steps share one try. An exception in LoadProfile, such as a FormatException from
        /// Convert.ToInt32 on non-numeric profile text, therefore skips MakeKey, the layout read
        /// and the overlay setup, and the btnKey cells stay null.
        /// </summary>
        public Customize()
        {
            try
            {
                InitializeComponent();




                // The first instance built, whether by getInstance or from XAML, becomes the
                // shared one; later instances do not replace it.
                if (m_instance == null)
                    m_instance = this;

                // Button placement waits for visibility, so the device is asked for its layout
                // each time the page is shown.
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                

                // LoadProfile sets ckAltF4 and ckAltTab, so it has to run after
                // InitializeComponent has created them.
                LoadProfile();
                MakeKey();

                // Read here as well as in MakeLayout, so ConvertKeyName has layout bytes to work
                // with before the page is first shown.
                m_bLayoutType = Interface.getInstance().getCybeLioLayout();

                ProtocolInfo Pri = new ProtocolInfo();

                

                // Z-index 98 for the assignment dialog and 115 for the overlay keep the loading
                // overlay above the dialog when both are on the canvas.
                Canvas.SetZIndex(Customize_KeyAssignment.getInstance(), 98);
                MainCanvas.Children.Add(Loadinganimation);
                // The negative offsets place the overlay's origin above and to the left of
                // MainCanvas's origin. It starts hidden and only the Save and Default paths toggle
                // it.
                Canvas.SetLeft(Loadinganimation, -73);
                Canvas.SetTop(Loadinganimation, -143);   
                Loadinganimation.Visibility = Visibility.Hidden;
                Canvas.SetZIndex(Loadinganimation, 115);

            }
            catch(Exception ex)
            {
                // The exception only goes to the debugger output; construction still returns an
                // object, which may be only partly set up.
                OutputDebugString("[CybeLio][Customize] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Creates the instance on first use. Because the constructor also records itself, a
        /// control first built from XAML is returned here instead of a new one.
        /// </summary>
        public static Customize getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize();

            return m_instance;
        }

        /// <summary>
        /// Win32 OutputDebugString sends text to an attached debugger or debug-output viewer; every
        /// catch block in this class uses it.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        /// <summary>
        /// Returns the display name of the key at matrix cell (iCol, iRow). Language tables are
        /// used only when the device reports ID_RGB_H. For any other report id, and for ID_RGB_H
        /// languages whose branch has no return, control reaches the last line and KEY_NAME is
        /// used. For example, ID_RGB_H with German returns KEY_NAME_DE[iCol, iRow], while ID_RGB_H
        /// with Greek returns KEY_NAME[iCol, iRow].
        /// </summary>
        public string ConvertKeyName(int iCol, int iRow)
        {
            // The report id is tested first, so ID_RGB devices skip every language branch and get
            // KEY_NAME.
            if (m_bLayoutType[0] == (byte)ProtocolInfo.MainReport.ID_RGB_H)
            {               

                if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Default)
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Saudi_rabia)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Bulgaria)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Czech)
                {
                    return KeyTable.KEY_NAME_CZ[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Denmark)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.France)
                {
                    return KeyTable.KEY_NAME_FR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Finland)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.German)
                {
                    return KeyTable.KEY_NAME_DE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Greek)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.International)
                {
                    // Element 0 is already ID_RGB_H inside this block, so International resolves
                    // to KEY_NAME_UK.
                    if (m_bLayoutType[0] == (byte)ProtocolInfo.MainReport.ID_RGB_H)
                        return KeyTable.KEY_NAME_UK[iCol, iRow];
                    else
                        return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.HK)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Hebrew)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Hungary)
                {
                    return KeyTable.KEY_NAME_HU[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Italy)
                {
                    return KeyTable.KEY_NAME_IT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Korean)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Netherlands)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Norway)
                {
                    return KeyTable.KEY_NAME_NO[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Portugal)
                {
                    return KeyTable.KEY_NAME_PT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Russia)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Spain)
                {
                    return KeyTable.KEY_NAME_ES[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Sweden)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Thailand)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Turkey)
                {
                    return KeyTable.KEY_NAME_TR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Ukraine)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.UK)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Belgium)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Iceland)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.WesternBalkan)
                {
                    return KeyTable.KEY_NAME_WB[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Swiss)
                {
                    return KeyTable.KEY_NAME_SW[iCol, iRow];
                }
            }
            // Fallback for report ids other than ID_RGB_H and for every language branch above
            // without its own return.
            return KeyTable.KEY_NAME[iCol, iRow];
        }
        /// <summary>
        /// Returns the virtual key code for a matrix cell, chosen the same way as in
        /// ConvertKeyName, but the set of languages differs. Saudi_rabia, Bulgaria and Finland
        /// return the default table explicitly, Czech falls through to it, and HK and Hebrew have
        /// no branch here, so they reach the default too. A language added to one of the two
        /// methods does not change the other.
        /// </summary>
        public int ConvertVirtualKeyCode(int iCol, int iRow)
        {
            if (m_bLayoutType[0] == (byte)ProtocolInfo.MainReport.ID_RGB_H)
            {
                if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Default)
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Saudi_rabia)
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Bulgaria)
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Czech)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Denmark)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.France)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_FR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Finland)
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.German)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_DE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Greek)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.International)
                {
                    // Element 0 is ID_RGB_H inside this block, so International always yields
                    // VIRTUAL_KEY_CODE_UK.
                    if (m_bLayoutType[0] == (byte)ProtocolInfo.MainReport.ID_RGB_H)
                        return KeyTable.VIRTUAL_KEY_CODE_UK[iCol, iRow];
                    else
                        return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Hungary)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_HU[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Italy)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_IT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Korean)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Netherlands)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Norway)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_NO[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Portugal)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_PT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Russia)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Spain)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_ES[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Sweden)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Thailand)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Turkey)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_TR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Ukraine)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.UK)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Belgium)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Iceland)
                {
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.WesternBalkan)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_WB[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Swiss)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_SW[iCol, iRow];
                }
            }
            // Fallback for non-ID_RGB_H devices and for any language above without a return.
            return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
        }

        /// <summary>
        /// Rebuilds the keyboard picture and button grid for the connected device. Every layout
        /// image is hidden first, so at most one is visible afterwards. The layout is then read
        /// again: ID_RGB selects a 104-key picture and coordinates, and ID_RGB_H a 105-key picture
        /// and coordinates. Any other report id shows no picture and moves no button. Finally every
        /// cell's tooltip is rebuilt, because key names depend on the layout just read.
        /// </summary>
        private void MakeLayout()
        {
            Img_Layout_Default_104.Visibility = Visibility.Hidden;
            Img_Layout_Default_105.Visibility = Visibility.Hidden;
            Img_Layout_104_AR.Visibility = Visibility.Hidden;
            Img_Layout_104_EN.Visibility = Visibility.Hidden;
            Img_Layout_104_HE.Visibility = Visibility.Hidden;
            Img_Layout_104_KR.Visibility = Visibility.Hidden;
            Img_Layout_104_RU.Visibility = Visibility.Hidden;
            Img_Layout_104_TH.Visibility = Visibility.Hidden;
            Img_Layout_104_TW.Visibility = Visibility.Hidden;
            Img_Layout_104_UA.Visibility = Visibility.Hidden;
            Img_Layout_105_CZ.Visibility = Visibility.Hidden;
            Img_Layout_105_ES.Visibility = Visibility.Hidden;
            Img_Layout_105_FR.Visibility = Visibility.Hidden;
            Img_Layout_105_GR.Visibility = Visibility.Hidden;
            Img_Layout_105_HU.Visibility = Visibility.Hidden;
            Img_Layout_105_IT.Visibility = Visibility.Hidden;
            Img_Layout_105_NO.Visibility = Visibility.Hidden;
            Img_Layout_105_PT.Visibility = Visibility.Hidden;
            Img_Layout_105_SW.Visibility = Visibility.Hidden;
            Img_Layout_105_TR.Visibility = Visibility.Hidden;
            Img_Layout_105_UK.Visibility = Visibility.Hidden;
            Img_Layout_105_WB.Visibility = Visibility.Hidden;
            Img_Layout_105_BE.Visibility = Visibility.Hidden;
            Img_Layout_105_IS.Visibility = Visibility.Hidden;
            // Read again here, so a layout change on the device is picked up each time the page is
            // rebuilt.
            m_bLayoutType = Interface.getInstance().getCybeLioLayout();
            

            // 104 family: each listed language has its own picture; Bulgaria and any unlisted
            // value use Img_Layout_Default_104.
            if (m_bLayoutType[0] == (byte)ProtocolInfo.MainReport.ID_RGB)
            {

                if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Default)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Saudi_rabia)
                {
                    Img_Layout_104_AR.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Bulgaria)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.HK)
                {
                    Img_Layout_104_TW.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Hebrew)
                {
                    Img_Layout_104_HE.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Korean)
                {
                    Img_Layout_104_KR.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Russia)
                {
                    Img_Layout_104_RU.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Thailand)
                {
                    Img_Layout_104_TH.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Ukraine)
                {
                    Img_Layout_104_UA.Visibility = Visibility.Visible;
                }

                else
                    Img_Layout_Default_104.Visibility = Visibility.Visible;

                // The six row methods and the keypad method set position, width and visibility.
                // They only ever set buttons Visible, apart from the Alt Gr cell [8,5], which they
                // set Hidden, so nothing here hides a button that an earlier layout showed.
                SetKeyCoordinates_Row1_104();
                SetKeyCoordinates_Row2_104();
                SetKeyCoordinates_Row3_104();
                SetKeyCoordinates_Row4_104();
                SetKeyCoordinates_Row5_104();
                SetKeyCoordinates_Row6_104();
                ShowKeyPad_104();
            }

            else if (m_bLayoutType[0] == (byte)ProtocolInfo.MainReport.ID_RGB_H)
            {
                if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.German)
                {
                    Img_Layout_105_GR.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.France)
                {
                    Img_Layout_105_FR.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Hungary)
                {
                    Img_Layout_105_HU.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Italy)
                {
                    Img_Layout_105_IT.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Norway)
                {
                    Img_Layout_105_NO.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Portugal)
                {
                    Img_Layout_105_PT.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Spain)
                {
                    Img_Layout_105_ES.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Turkey)
                {
                    Img_Layout_105_TR.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Czech)
                {
                    Img_Layout_105_CZ.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Swiss)
                {
                    Img_Layout_105_SW.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.WesternBalkan)
                {
                    Img_Layout_105_WB.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Belgium)
                {
                    Img_Layout_105_BE.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)ProtocolInfo.CybeLioLayout.Iceland)
                {
                    Img_Layout_105_IS.Visibility = Visibility.Visible;
                }

                else
                {
                    Img_Layout_Default_105.Visibility = Visibility.Visible;
                }

                SetKeyCoordinates_Row1_105();
                SetKeyCoordinates_Row2_105();
                SetKeyCoordinates_Row3_105();
                SetKeyCoordinates_Row4_105();
                SetKeyCoordinates_Row5_105();
                SetKeyCoordinates_Row6_105();
                ShowKeyPad_105();
            }

            // Tooltips are refreshed for all 128 cells, including cells whose button stays hidden
            // on this layout.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    updateSelectedMode(i, j);

                }
            }

        }
        /// <summary>
        /// When the page becomes visible, refreshes m_bLayoutType from the device and rebuilds
        /// pictures, buttons and tooltips through MakeLayout. Becoming hidden does nothing. Any
        /// exception is logged to the debugger and the page keeps whatever state it had reached.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    ProtocolInfo Pri = new ProtocolInfo();
                    m_bLayoutType = Interface.getInstance().getCybeLioLayout();

                    MakeLayout();
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize][_IsVisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Copies the current profile into the shared KeyAssignment arrays. MainPage's profile
        /// index is first raised to at least 1, so 0 or a negative index loads profile 1. The
        /// gaming mode boxes come from the INI section "GAMING MODE": exactly 1 checks a box and
        /// anything else unchecks it. Convert.ToInt32 gives 0 for null but throws on non-numeric
        /// text, and nothing here catches that.
        /// </summary>
        public void LoadProfile()
        {
            if (MainPage.getInstance().iProfileIndex < 1)
                MainPage.getInstance().iProfileIndex = 1;

            int iALTF4 = Convert.ToInt32(IniHelper.getInstance().getProfile("GAMING MODE", "AltF4"));
            int iALTTAB = Convert.ToInt32(IniHelper.getInstance().getProfile("GAMING MODE", "AltTab"));

            if (iALTF4 == 1)
                ckAltF4.IsChecked = true;
            else
                ckAltF4.IsChecked = false;

            if (iALTTAB == 1)
                ckAltTab.IsChecked = true;
            else
                ckAltTab.IsChecked = false;

            // Entries arrive as strings and each numeric field is parsed below, so a blank or
            // non-numeric value throws a FormatException and ends the load, leaving the caller to
            // catch it.
            m_keyAssignmentInfo = XmlHelper.getInstance().ReadProfile(MainPage.getInstance().iProfileIndex);

            // initial the mic status when loading profile.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Cleared before the copy, so any cell the copy loop never reaches keeps 0.
                    Mic_Mute[i, j] = 0;
                }
            }

            // The copy stops at the first null entry. That cell and every later one in 8 * i + j
            // order keep whatever KeyAssignment already held, and their Mic_Mute stays 0. For
            // example, a null at entry 20 stops the load at column 2, row 4.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if (m_keyAssignmentInfo.keyAssignmentList[8 * i + j] == null)
                        return;

                    // strKeyboardFuncKeyLocation is parsed into iKbFuncKeyCode, the value
                    // execueChange passes to changeKey as the target.
                    KeyAssignment.getInstance().strKbFunc[i, j] = m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strKeyboardFunc;
                    KeyAssignment.getInstance().iKbFuncKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strKeyboardFuncKeyLocation);
                    KeyAssignment.getInstance().iMsFunc[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMouseFunc);
                    KeyAssignment.getInstance().iMsFuncKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMouseFuncKey);
                    KeyAssignment.getInstance().iAssignedMacro[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strAssignedMacro);
                    KeyAssignment.getInstance().strAssignedMacroName[i, j] = m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strAssignedMacroName;
                    KeyAssignment.getInstance().iLaunch[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunch);
                    KeyAssignment.getInstance().strLaunchProgram[i, j] = m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunchProgram;
                    KeyAssignment.getInstance().strLaunchWebsite[i, j] = m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunchWebsite;
                    KeyAssignment.getInstance().iMultimedia[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMultimedia);
                    KeyAssignment.getInstance().iMultimediaKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMultimediaKeyCode);
                    KeyAssignment.getInstance().iWindowsShortcuts[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strWindowsShortcuts);
                    KeyAssignment.getInstance().iDisable[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strDisable);
                    // iSelectedMode decides both the tooltip content in updateSelectedMode and
                    // which device call execueChange makes.
                    KeyAssignment.getInstance().iSelectedMode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strSelectedMode);

                    // Sync the mic status with the key mode when opening the program.
                    if (KeyAssignment.getInstance().iMultimedia[i, j] == 7)
                        Mic_Mute[i, j] = 1;
                    else
                        Mic_Mute[i, j] = 0;                    
                    
                }
            }
        }

        /// <summary>
        /// Creates the 128 overlay buttons once. Each is 20 by 20, hidden and fully transparent, so
        /// only the picture beneath shows; the row methods later move, widen and reveal them. All
        /// buttons share OnClick and the cursor handlers, and OnClick finds the pressed key by
        /// comparing the sender with btnKey.
        /// </summary>
        private void MakeKey()
        {
            int index = 0;
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    btnKey[i, j] = new Button();
                    tipKey[i, j] = new ToolTip();

                    btnKey[i, j].Opacity = 0; //remove the "effect on select key"

                    // FindResource throws if the style key is missing. This first tooltip is
                    // replaced by the one updateSelectedMode builds when the layout is made.
                    tipKey[i, j].Style = this.FindResource("TooltipStyle_101x100_Up_Black") as Style;
                    btnKey[i, j].Visibility = Visibility.Hidden;
                    btnKey[i, j].ToolTip = tipKey[i, j];
                    btnKey[i, j].Width = 20;
                    btnKey[i, j].Height = 20;

                    btnKey[i, j].Click += new RoutedEventHandler(OnClick);
                    btnKey[i, j].MouseEnter += new MouseEventHandler(OnMouseEnter);
                    btnKey[i, j].MouseLeave += new MouseEventHandler(OnMouseLeave);

                    MainCanvas.Children.Add(btnKey[i, j]);
                    index++;
                }
            }
        }
        /// <summary>
        /// Places the function row for the 104-key picture in canvas pixels: one fixed top for the
        /// row and a left value per key. Indexes are matrix cells from KeyTable, not screen order.
        /// The buttons here keep MakeKey's 20 pixel width.
        /// </summary>
        private void SetKeyCoordinates_Row1_104() //setting keys position
        {
            int line1 = 105;
            Canvas.SetLeft(btnKey[0, 0], 246); Canvas.SetTop(btnKey[0, 0], line1); btnKey[0, 0].Visibility = Visibility.Visible; //ESC-return = col 0 row 0
            Canvas.SetLeft(btnKey[1, 0], 302); Canvas.SetTop(btnKey[1, 0], line1); btnKey[1, 0].Visibility = Visibility.Visible; //F1-return = col 1 row 0
            Canvas.SetLeft(btnKey[2, 0], 329); Canvas.SetTop(btnKey[2, 0], line1); btnKey[2, 0].Visibility = Visibility.Visible; //F2-return = col 2 row 0
            Canvas.SetLeft(btnKey[3, 0], 356); Canvas.SetTop(btnKey[3, 0], line1); btnKey[3, 0].Visibility = Visibility.Visible; //F3-return = col 3 row 0
            Canvas.SetLeft(btnKey[4, 0], 383); Canvas.SetTop(btnKey[4, 0], line1); btnKey[4, 0].Visibility = Visibility.Visible; //F4-return = col 4 row 0
            Canvas.SetLeft(btnKey[5, 0], 426); Canvas.SetTop(btnKey[5, 0], line1); btnKey[5, 0].Visibility = Visibility.Visible; //F5-return = col 5 row 0
            Canvas.SetLeft(btnKey[6, 0], 453); Canvas.SetTop(btnKey[6, 0], line1); btnKey[6, 0].Visibility = Visibility.Visible; //F6-return = col 6 row 0
            Canvas.SetLeft(btnKey[7, 0], 480); Canvas.SetTop(btnKey[7, 0], line1); btnKey[7, 0].Visibility = Visibility.Visible; //F7-return = col 7 row 0
            Canvas.SetLeft(btnKey[8, 0], 507); Canvas.SetTop(btnKey[8, 0], line1); btnKey[8, 0].Visibility = Visibility.Visible; //F8-return = col 8 row 0
            Canvas.SetLeft(btnKey[9, 0], 549); Canvas.SetTop(btnKey[9, 0], line1); btnKey[9, 0].Visibility = Visibility.Visible; //F9-return = col 9 row 0
            Canvas.SetLeft(btnKey[10, 0], 577); Canvas.SetTop(btnKey[10, 0], line1); btnKey[10, 0].Visibility = Visibility.Visible; //F10-return = col 10 row 0
            
            // F11 and F12 continue the function row on screen but belong to matrix column 5, rows
            // 6 and 7.
            Canvas.SetLeft(btnKey[5, 6], 606); Canvas.SetTop(btnKey[5, 6], line1); btnKey[5, 6].Visibility = Visibility.Visible; // F11 -return = col 5 row 6
            Canvas.SetLeft(btnKey[5, 7], 634); Canvas.SetTop(btnKey[5, 7], line1); btnKey[5, 7].Visibility = Visibility.Visible; //F12-return = col 5 row 7

            // Print Screen, Scroll Lock and Pause start a separate block at 670, 700 and 728; the
            // navigation keys on the next rows use the same three left values.
            Canvas.SetLeft(btnKey[11, 0], 670); Canvas.SetTop(btnKey[11, 0], line1); btnKey[11, 0].Visibility = Visibility.Visible; //P_S-return = col 11 row 0
            Canvas.SetLeft(btnKey[11, 1], 700); Canvas.SetTop(btnKey[11, 1], line1); btnKey[11, 1].Visibility = Visibility.Visible; //S_L-return = col 11 row 1
            Canvas.SetLeft(btnKey[11, 2], 728); Canvas.SetTop(btnKey[11, 2], line1); btnKey[11, 2].Visibility = Visibility.Visible; //Pause_B-return = col 11 row 2
        }

        /// <summary>
        /// Number row at top 145, 40 pixels below the function row; keys step about 28 pixels, for
        /// example 3 at 329 and 4 at 356.
        /// </summary>
        private void SetKeyCoordinates_Row2_104()
        {
            int line2 = 145;
            Canvas.SetLeft(btnKey[0, 1], 247); Canvas.SetTop(btnKey[0, 1], line2); btnKey[0, 1].Visibility = Visibility.Visible; // ~-return = col 0 row 1
            Canvas.SetLeft(btnKey[0, 6], 275); Canvas.SetTop(btnKey[0, 6], line2); btnKey[0, 6].Visibility = Visibility.Visible; // 1-return = col 0 row 6
            Canvas.SetLeft(btnKey[0, 7], 302); Canvas.SetTop(btnKey[0, 7], line2); btnKey[0, 7].Visibility = Visibility.Visible; // 2-return = col 0 row 7
            Canvas.SetLeft(btnKey[1, 1], 329); Canvas.SetTop(btnKey[1, 1], line2); btnKey[1, 1].Visibility = Visibility.Visible; // 3-return = col 1 row 1
            Canvas.SetLeft(btnKey[2, 1], 356); Canvas.SetTop(btnKey[2, 1], line2); btnKey[2, 1].Visibility = Visibility.Visible; // 4-return = col 2 row 1
            Canvas.SetLeft(btnKey[3, 1], 384); Canvas.SetTop(btnKey[3, 1], line2); btnKey[3, 1].Visibility = Visibility.Visible; // 5-return = col 3 row 1
            Canvas.SetLeft(btnKey[4, 1], 412); Canvas.SetTop(btnKey[4, 1], line2); btnKey[4, 1].Visibility = Visibility.Visible; // 6-return = col 4 row 1
            Canvas.SetLeft(btnKey[5, 1], 440); Canvas.SetTop(btnKey[5, 1], line2); btnKey[5, 1].Visibility = Visibility.Visible; // 7-return = col 5 row 1
            Canvas.SetLeft(btnKey[6, 1], 468); Canvas.SetTop(btnKey[6, 1], line2); btnKey[6, 1].Visibility = Visibility.Visible; // 8-return = col 6 row 1
            Canvas.SetLeft(btnKey[7, 1], 496); Canvas.SetTop(btnKey[7, 1], line2); btnKey[7, 1].Visibility = Visibility.Visible; // 9-return = col 7 row 1
            Canvas.SetLeft(btnKey[8, 1], 524); Canvas.SetTop(btnKey[8, 1], line2); btnKey[8, 1].Visibility = Visibility.Visible; // 0-return = col 8 row 1
            Canvas.SetLeft(btnKey[9, 1], 552); Canvas.SetTop(btnKey[9, 1], line2); btnKey[9, 1].Visibility = Visibility.Visible; // Minus-return = col 9 row 1
            Canvas.SetLeft(btnKey[10, 1], 580); Canvas.SetTop(btnKey[10, 1], line2); btnKey[10, 1].Visibility = Visibility.Visible; // Equal-return = col 10 row 1
            // Width is set before placing: Backspace is 49 wide from 608 to 657, which ends before
            // the navigation block at 670.
            btnKey[6, 7].Width = 49;
            Canvas.SetLeft(btnKey[6, 7], 608); Canvas.SetTop(btnKey[6, 7], line2); btnKey[6, 7].Visibility = Visibility.Visible; // Backspace-return = col 6 row 7
            
            Canvas.SetLeft(btnKey[8, 6], 670); Canvas.SetTop(btnKey[8, 6], line2); btnKey[8, 6].Visibility = Visibility.Visible; // Insert-return = col 8 row 6
            Canvas.SetLeft(btnKey[9, 6], 700); Canvas.SetTop(btnKey[9, 6], line2); btnKey[9, 6].Visibility = Visibility.Visible; // Home-return = col 9 row 6
            Canvas.SetLeft(btnKey[11, 6], 728); Canvas.SetTop(btnKey[11, 6], line2); btnKey[11, 6].Visibility = Visibility.Visible; // Delete-return = col 11 row 6
        }

        /// <summary>
        /// Letter row at top 173. Tab is 36 wide from 247 to 283, just before Q at 288.
        /// </summary>
        private void SetKeyCoordinates_Row3_104()
        {
            int line3 = 173;
            btnKey[0, 2].Width = 36;
            Canvas.SetLeft(btnKey[0, 2], 247); Canvas.SetTop(btnKey[0, 2], line3); btnKey[0, 2].Visibility = Visibility.Visible; // Tab-return = col 0 row 2
            
            Canvas.SetLeft(btnKey[1, 6], 288); Canvas.SetTop(btnKey[1, 6], line3); btnKey[1, 6].Visibility = Visibility.Visible; // Q-return = col 1 row 6
            Canvas.SetLeft(btnKey[1, 7], 317); Canvas.SetTop(btnKey[1, 7], line3); btnKey[1, 7].Visibility = Visibility.Visible; // W-return = col 1 row 7
            Canvas.SetLeft(btnKey[1, 2], 346); Canvas.SetTop(btnKey[1, 2], line3); btnKey[1, 2].Visibility = Visibility.Visible; // E-return = col 1 row 2
            Canvas.SetLeft(btnKey[2, 2], 373); Canvas.SetTop(btnKey[2, 2], line3); btnKey[2, 2].Visibility = Visibility.Visible; // R-return = col 2 row 2
            Canvas.SetLeft(btnKey[3, 2], 402); Canvas.SetTop(btnKey[3, 2], line3); btnKey[3, 2].Visibility = Visibility.Visible; // T-return = col 3 row 2
            Canvas.SetLeft(btnKey[4, 2], 429); Canvas.SetTop(btnKey[4, 2], line3); btnKey[4, 2].Visibility = Visibility.Visible; // Y-return = col 4 row 2
            Canvas.SetLeft(btnKey[5, 2], 457); Canvas.SetTop(btnKey[5, 2], line3); btnKey[5, 2].Visibility = Visibility.Visible; // U-return = col 5 row 2
            Canvas.SetLeft(btnKey[6, 2], 484); Canvas.SetTop(btnKey[6, 2], line3); btnKey[6, 2].Visibility = Visibility.Visible; // I-return = col 6 row 2
            Canvas.SetLeft(btnKey[7, 2], 512); Canvas.SetTop(btnKey[7, 2], line3); btnKey[7, 2].Visibility = Visibility.Visible; // O-return = col 7 row 2
            Canvas.SetLeft(btnKey[8, 2], 539); Canvas.SetTop(btnKey[8, 2], line3); btnKey[8, 2].Visibility = Visibility.Visible; // P-return = col 8 row 2
            Canvas.SetLeft(btnKey[9, 2], 567); Canvas.SetTop(btnKey[9, 2], line3); btnKey[9, 2].Visibility = Visibility.Visible; // [-return = col 9 row 2
            Canvas.SetLeft(btnKey[10, 2], 594); Canvas.SetTop(btnKey[10, 2], line3); btnKey[10, 2].Visibility = Visibility.Visible; // ]-return = col 10 row 2
            // Cell [7,6] is 32 wide here, from 621 to 653.
            btnKey[7, 6].Width = 32;
            Canvas.SetLeft(btnKey[7, 6], 621); Canvas.SetTop(btnKey[7, 6], line3); btnKey[7, 6].Visibility = Visibility.Visible; // \-return = col 7 row 6
            
            Canvas.SetLeft(btnKey[8, 7], 670); Canvas.SetTop(btnKey[8, 7], line3); btnKey[8, 7].Visibility = Visibility.Visible; // Page Up-return = col 8 row 7
            Canvas.SetLeft(btnKey[9, 7], 700); Canvas.SetTop(btnKey[9, 7], line3); btnKey[9, 7].Visibility = Visibility.Visible; // Page Down-return = col 9 row 7
            Canvas.SetLeft(btnKey[11, 7], 728); Canvas.SetTop(btnKey[11, 7], line3); btnKey[11, 7].Visibility = Visibility.Visible; // End-return = col 11 row 7
        }

        /// <summary>
        /// Home row at top 200. Caps Lock is 40 wide from 247 to 287, before A at 296. Cell [7,7]
        /// is 53 wide from 601 to 654. No navigation key sits on this row.
        /// </summary>
        private void SetKeyCoordinates_Row4_104()
        {
            int line4 = 200;
            btnKey[0, 3].Width = 40;
            Canvas.SetLeft(btnKey[0, 3], 247); Canvas.SetTop(btnKey[0, 3], line4); btnKey[0, 3].Visibility = Visibility.Visible; // CapsLock-return  = col 0 row 3
            
            Canvas.SetLeft(btnKey[2, 6], 296); Canvas.SetTop(btnKey[2, 6], line4); btnKey[2, 6].Visibility = Visibility.Visible; // A-return = col 2  row 6
            Canvas.SetLeft(btnKey[2, 7], 325); Canvas.SetTop(btnKey[2, 7], line4); btnKey[2, 7].Visibility = Visibility.Visible; // S-return = col 2 row 7
            Canvas.SetLeft(btnKey[1, 3], 352); Canvas.SetTop(btnKey[1, 3], line4); btnKey[1, 3].Visibility = Visibility.Visible; // D-return = col 1 row 3
            Canvas.SetLeft(btnKey[2, 3], 379); Canvas.SetTop(btnKey[2, 3], line4); btnKey[2, 3].Visibility = Visibility.Visible; // F-return = col 2 row 3
            Canvas.SetLeft(btnKey[3, 3], 407); Canvas.SetTop(btnKey[3, 3], line4); btnKey[3, 3].Visibility = Visibility.Visible; // G-return = col 3 row 3
            Canvas.SetLeft(btnKey[4, 3], 434); Canvas.SetTop(btnKey[4, 3], line4); btnKey[4, 3].Visibility = Visibility.Visible; // H-return = col 4 row 3
            Canvas.SetLeft(btnKey[5, 3], 462); Canvas.SetTop(btnKey[5, 3], line4); btnKey[5, 3].Visibility = Visibility.Visible; // J-return = col 5 row 3
            Canvas.SetLeft(btnKey[6, 3], 489); Canvas.SetTop(btnKey[6, 3], line4); btnKey[6, 3].Visibility = Visibility.Visible; // K-return = col 6 row 3
            Canvas.SetLeft(btnKey[7, 3], 517); Canvas.SetTop(btnKey[7, 3], line4); btnKey[7, 3].Visibility = Visibility.Visible; // L-return = col 7 row 3
            Canvas.SetLeft(btnKey[8, 3], 545); Canvas.SetTop(btnKey[8, 3], line4); btnKey[8, 3].Visibility = Visibility.Visible; // ;-return = col 8 row 3
            Canvas.SetLeft(btnKey[9, 3], 572); Canvas.SetTop(btnKey[9, 3], line4); btnKey[9, 3].Visibility = Visibility.Visible; // @-return = col 9 row 3
            btnKey[7, 7].Width = 53;
            Canvas.SetLeft(btnKey[7, 7], 601); Canvas.SetTop(btnKey[7, 7], line4); btnKey[7, 7].Visibility = Visibility.Visible; // Enter-return = col 7 row 7
            
        }

        /// <summary>
        /// Lower letter row at top 226. Left Shift is 55 wide from 247 to 302, before Z at 311.
        /// Right Shift is 66 wide from 588 to 654. Only Up Arrow sits in the navigation block, in
        /// its middle column at 700.
        /// </summary>
        private void SetKeyCoordinates_Row5_104()
        {
            int line5 = 226;
            btnKey[0, 4].Width = 55;
            Canvas.SetLeft(btnKey[0, 4], 247); Canvas.SetTop(btnKey[0, 4], line5); btnKey[0, 4].Visibility = Visibility.Visible; // Shift-return = col 0 row 4
            
            Canvas.SetLeft(btnKey[3, 7], 311); Canvas.SetTop(btnKey[3, 7], line5); btnKey[3, 7].Visibility = Visibility.Visible; // Z-return = col 3 row 7
            Canvas.SetLeft(btnKey[1, 4], 338); Canvas.SetTop(btnKey[1, 4], line5); btnKey[1, 4].Visibility = Visibility.Visible; // X-return = col 1 row 4
            Canvas.SetLeft(btnKey[1, 5], 366); Canvas.SetTop(btnKey[1, 5], line5); btnKey[1, 5].Visibility = Visibility.Visible; // C-return = col 1 row 5
            Canvas.SetLeft(btnKey[2, 4], 394); Canvas.SetTop(btnKey[2, 4], line5); btnKey[2, 4].Visibility = Visibility.Visible; // V-return = col 2 row 4
            Canvas.SetLeft(btnKey[3, 4], 421); Canvas.SetTop(btnKey[3, 4], line5); btnKey[3, 4].Visibility = Visibility.Visible; // B-return = col 3 row 4
            Canvas.SetLeft(btnKey[4, 4], 449); Canvas.SetTop(btnKey[4, 4], line5); btnKey[4, 4].Visibility = Visibility.Visible; // N-return = col 4 row 4
            Canvas.SetLeft(btnKey[5, 4], 476); Canvas.SetTop(btnKey[5, 4], line5); btnKey[5, 4].Visibility = Visibility.Visible; // M-return = col 5 row 4
            Canvas.SetLeft(btnKey[6, 4], 503); Canvas.SetTop(btnKey[6, 4], line5); btnKey[6, 4].Visibility = Visibility.Visible; // ,-return = col 6 row 4
            Canvas.SetLeft(btnKey[7, 4], 531); Canvas.SetTop(btnKey[7, 4], line5); btnKey[7, 4].Visibility = Visibility.Visible; // .-return = col 7 row 4
            Canvas.SetLeft(btnKey[8, 4], 558); Canvas.SetTop(btnKey[8, 4], line5); btnKey[8, 4].Visibility = Visibility.Visible; // /-return = col 8 row 4
            btnKey[10, 4].Width = 66;
            Canvas.SetLeft(btnKey[10, 4], 588); Canvas.SetTop(btnKey[10, 4], line5); btnKey[10, 4].Visibility = Visibility.Visible; // Right Shift-return = col 10 row 4
            
            Canvas.SetLeft(btnKey[10, 7], 700); Canvas.SetTop(btnKey[10, 7], line5); btnKey[10, 7].Visibility = Visibility.Visible; // Up Arrow-return = col 10 row 7
        }

        /// <summary>
        /// Modifier row at top 254. Space is 144 wide from 370 to 514, just before Alt at 522.
        /// </summary>
        private void SetKeyCoordinates_Row6_104()
        {
            int line6 = 254;
            btnKey[0, 5].Width = 55;
            Canvas.SetLeft(btnKey[0, 5], 247); Canvas.SetTop(btnKey[0, 5], line6); btnKey[0, 5].Visibility = Visibility.Visible; // Ctrl-return = col 0 row 5

            Canvas.SetLeft(btnKey[4, 6], 311); Canvas.SetTop(btnKey[4, 6], line6); btnKey[4, 6].Visibility = Visibility.Visible; // Fn-return = col 4 row 6
                       
            btnKey[4, 7].Width = 29;
            Canvas.SetLeft(btnKey[4, 7], 338); Canvas.SetTop(btnKey[4, 7], line6); btnKey[4, 7].Visibility = Visibility.Visible; // Win-return = col 4 row 7

            btnKey[3, 5].Width = 144;
            Canvas.SetLeft(btnKey[3, 5], 370); Canvas.SetTop(btnKey[3, 5], line6); btnKey[3, 5].Visibility = Visibility.Visible; // Space-return = col 3 row 5

            btnKey[7, 5].Width = 28;
            Canvas.SetLeft(btnKey[7, 5], 522); Canvas.SetTop(btnKey[7, 5], line6); btnKey[7, 5].Visibility = Visibility.Visible; // Alt-return = col 7 row 5

            // Alt Gr is placed and sized but set Hidden, the only button a row method hides, so it
            // gets no clickable button on this layout.
            btnKey[8, 5].Width = 30;
            Canvas.SetLeft(btnKey[8, 5], 556); Canvas.SetTop(btnKey[8, 5], line6); btnKey[8, 5].Visibility = Visibility.Hidden; // Alt Gr-return = col 8 row 5

            btnKey[9, 5].Width = 30;
            Canvas.SetLeft(btnKey[9, 5], 591); Canvas.SetTop(btnKey[9, 5], line6); btnKey[9, 5].Visibility = Visibility.Visible; // Context Menu-return = col 9 row 5
            
            btnKey[10, 5].Width = 30;
            Canvas.SetLeft(btnKey[10, 5], 625); Canvas.SetTop(btnKey[10, 5], line6); btnKey[10, 5].Visibility = Visibility.Visible; // Ctrl-return = col 10 row 5

            // Left, Down and Right sit at 670, 700 and 728, which puts Down directly under Up
            // Arrow at 700 on the row above.
            Canvas.SetLeft(btnKey[10, 6], 670); Canvas.SetTop(btnKey[10, 6], line6); btnKey[10, 6].Visibility = Visibility.Visible; // Left Arrow-return = col 10 row 6

            Canvas.SetLeft(btnKey[11, 5], 700); Canvas.SetTop(btnKey[11, 5], line6); btnKey[11, 5].Visibility = Visibility.Visible; // Down Arrow-return = col 11 row 5

            Canvas.SetLeft(btnKey[11, 4], 728); Canvas.SetTop(btnKey[11, 4], line6); btnKey[11, 4].Visibility = Visibility.Visible; // Right Arrow-return = col 11 row 4
        }

        /// <summary>
        /// Function row for the 105-key picture: the same matrix cells and top as Row1_104, with
        /// left values shifted a few pixels, for example F1 at 300 instead of 302.
        /// </summary>
        private void SetKeyCoordinates_Row1_105()
        {
            int line1 = 105;
            Canvas.SetLeft(btnKey[0, 0], 245); Canvas.SetTop(btnKey[0, 0], line1); btnKey[0, 0].Visibility = Visibility.Visible; //ESC-return = col 0 row 0
            Canvas.SetLeft(btnKey[1, 0], 300); Canvas.SetTop(btnKey[1, 0], line1); btnKey[1, 0].Visibility = Visibility.Visible; //F1-return = col 1 row 0
            Canvas.SetLeft(btnKey[2, 0], 328); Canvas.SetTop(btnKey[2, 0], line1); btnKey[2, 0].Visibility = Visibility.Visible; //F2-return = col 2 row 0
            Canvas.SetLeft(btnKey[3, 0], 357); Canvas.SetTop(btnKey[3, 0], line1); btnKey[3, 0].Visibility = Visibility.Visible; //F3-return = col 3 row 0
            Canvas.SetLeft(btnKey[4, 0], 387); Canvas.SetTop(btnKey[4, 0], line1); btnKey[4, 0].Visibility = Visibility.Visible; //F4-return = col 4 row 0
            Canvas.SetLeft(btnKey[5, 0], 427); Canvas.SetTop(btnKey[5, 0], line1); btnKey[5, 0].Visibility = Visibility.Visible; //F5-return = col 5 row 0
            Canvas.SetLeft(btnKey[6, 0], 455); Canvas.SetTop(btnKey[6, 0], line1); btnKey[6, 0].Visibility = Visibility.Visible; //F6-return = col 6 row 0
            Canvas.SetLeft(btnKey[7, 0], 485); Canvas.SetTop(btnKey[7, 0], line1); btnKey[7, 0].Visibility = Visibility.Visible; //F7-return = col 7 row 0
            Canvas.SetLeft(btnKey[8, 0], 512); Canvas.SetTop(btnKey[8, 0], line1); btnKey[8, 0].Visibility = Visibility.Visible; //F8-return = col 8 row 0
            Canvas.SetLeft(btnKey[9, 0], 554); Canvas.SetTop(btnKey[9, 0], line1); btnKey[9, 0].Visibility = Visibility.Visible; //F9-return = col 9 row 0
            Canvas.SetLeft(btnKey[10, 0], 582); Canvas.SetTop(btnKey[10, 0], line1); btnKey[10, 0].Visibility = Visibility.Visible; //F10-return = col 10 row 0

            Canvas.SetLeft(btnKey[5, 6], 611); Canvas.SetTop(btnKey[5, 6], line1); btnKey[5, 6].Visibility = Visibility.Visible; // F11 -return = col 5 row 6
            Canvas.SetLeft(btnKey[5, 7], 639); Canvas.SetTop(btnKey[5, 7], line1); btnKey[5, 7].Visibility = Visibility.Visible; //F12-return = col 5 row 7

            Canvas.SetLeft(btnKey[11, 0], 676); Canvas.SetTop(btnKey[11, 0], line1); btnKey[11, 0].Visibility = Visibility.Visible; //P_S-return = col 11 row 0
            Canvas.SetLeft(btnKey[11, 1], 705); Canvas.SetTop(btnKey[11, 1], line1); btnKey[11, 1].Visibility = Visibility.Visible; //S_L-return = col 11 row 1
            Canvas.SetLeft(btnKey[11, 2], 733); Canvas.SetTop(btnKey[11, 2], line1); btnKey[11, 2].Visibility = Visibility.Visible; //Pause_B-return = col 11 row 2
        }
        /// <summary>
        /// Number row for the 105-key picture. Backspace is 50 wide from 620 to 670, before Insert
        /// at 675.
        /// </summary>
        private void SetKeyCoordinates_Row2_105()
        {
            int line2 = 145;
            Canvas.SetLeft(btnKey[0, 1], 244); Canvas.SetTop(btnKey[0, 1], line2); btnKey[0, 1].Visibility = Visibility.Visible; // ~-return = col 0 row 1
            Canvas.SetLeft(btnKey[0, 6], 272); Canvas.SetTop(btnKey[0, 6], line2); btnKey[0, 6].Visibility = Visibility.Visible; // 1-return = col 0 row 6
            Canvas.SetLeft(btnKey[0, 7], 300); Canvas.SetTop(btnKey[0, 7], line2); btnKey[0, 7].Visibility = Visibility.Visible; // 2-return = col 0 row 7
            Canvas.SetLeft(btnKey[1, 1], 328); Canvas.SetTop(btnKey[1, 1], line2); btnKey[1, 1].Visibility = Visibility.Visible; // 3-return = col 1 row 1
            Canvas.SetLeft(btnKey[2, 1], 356); Canvas.SetTop(btnKey[2, 1], line2); btnKey[2, 1].Visibility = Visibility.Visible; // 4-return = col 2 row 1
            Canvas.SetLeft(btnKey[3, 1], 384); Canvas.SetTop(btnKey[3, 1], line2); btnKey[3, 1].Visibility = Visibility.Visible; // 5-return = col 3 row 1
            Canvas.SetLeft(btnKey[4, 1], 412); Canvas.SetTop(btnKey[4, 1], line2); btnKey[4, 1].Visibility = Visibility.Visible; // 6-return = col 4 row 1
            Canvas.SetLeft(btnKey[5, 1], 440); Canvas.SetTop(btnKey[5, 1], line2); btnKey[5, 1].Visibility = Visibility.Visible; // 7-return = col 5 row 1
            Canvas.SetLeft(btnKey[6, 1], 468); Canvas.SetTop(btnKey[6, 1], line2); btnKey[6, 1].Visibility = Visibility.Visible; // 8-return = col 6 row 1
            Canvas.SetLeft(btnKey[7, 1], 496); Canvas.SetTop(btnKey[7, 1], line2); btnKey[7, 1].Visibility = Visibility.Visible; // 9-return = col 7 row 1
            Canvas.SetLeft(btnKey[8, 1], 524); Canvas.SetTop(btnKey[8, 1], line2); btnKey[8, 1].Visibility = Visibility.Visible; // 0-return = col 8 row 1
            Canvas.SetLeft(btnKey[9, 1], 552); Canvas.SetTop(btnKey[9, 1], line2); btnKey[9, 1].Visibility = Visibility.Visible; // Minus-return = col 9 row 1
            Canvas.SetLeft(btnKey[10, 1], 580); Canvas.SetTop(btnKey[10, 1], line2); btnKey[10, 1].Visibility = Visibility.Visible; // Equal-return = col 10 row 1
            btnKey[6, 7].Width = 50;
            Canvas.SetLeft(btnKey[6, 7], 620); Canvas.SetTop(btnKey[6, 7], line2); btnKey[6, 7].Visibility = Visibility.Visible; // Backspace-return = col 6 row 7

            Canvas.SetLeft(btnKey[8, 6], 675); Canvas.SetTop(btnKey[8, 6], line2); btnKey[8, 6].Visibility = Visibility.Visible; // Insert-return = col 8 row 6
            Canvas.SetLeft(btnKey[9, 6], 704); Canvas.SetTop(btnKey[9, 6], line2); btnKey[9, 6].Visibility = Visibility.Visible; // Home-return = col 9 row 6
            Canvas.SetLeft(btnKey[11, 6], 732); Canvas.SetTop(btnKey[11, 6], line2); btnKey[11, 6].Visibility = Visibility.Visible; // Delete-return = col 11 row 6
        }
        /// <summary>
        /// Letter row for the 105-key picture. Tab is 38 wide from 250 to 288. Cell [7,7] is placed
        /// at the end of this row, 30 wide from 632 to 662, while Row4_104 puts the same cell on
        /// the home row. Cell [7,6] is not placed here.
        /// </summary>
        private void SetKeyCoordinates_Row3_105()
        {
            int line3 = 173;
            btnKey[0, 2].Width = 38;
            Canvas.SetLeft(btnKey[0, 2], 250); Canvas.SetTop(btnKey[0, 2], line3); btnKey[0, 2].Visibility = Visibility.Visible; // Tab-return = col 0 row 2
            
            Canvas.SetLeft(btnKey[1, 6], 287); Canvas.SetTop(btnKey[1, 6], line3); btnKey[1, 6].Visibility = Visibility.Visible; // Q-return = col 1 row 6
            Canvas.SetLeft(btnKey[1, 7], 315); Canvas.SetTop(btnKey[1, 7], line3); btnKey[1, 7].Visibility = Visibility.Visible; // W-return = col 1 row 7
            Canvas.SetLeft(btnKey[1, 2], 343); Canvas.SetTop(btnKey[1, 2], line3); btnKey[1, 2].Visibility = Visibility.Visible; // E-return = col 1 row 2
            Canvas.SetLeft(btnKey[2, 2], 371); Canvas.SetTop(btnKey[2, 2], line3); btnKey[2, 2].Visibility = Visibility.Visible; // R-return = col 2 row 2
            Canvas.SetLeft(btnKey[3, 2], 399); Canvas.SetTop(btnKey[3, 2], line3); btnKey[3, 2].Visibility = Visibility.Visible; // T-return = col 3 row 2
            Canvas.SetLeft(btnKey[4, 2], 427); Canvas.SetTop(btnKey[4, 2], line3); btnKey[4, 2].Visibility = Visibility.Visible; // Y-return = col 4 row 2
            Canvas.SetLeft(btnKey[5, 2], 455); Canvas.SetTop(btnKey[5, 2], line3); btnKey[5, 2].Visibility = Visibility.Visible; // U-return = col 5 row 2
            Canvas.SetLeft(btnKey[6, 2], 483); Canvas.SetTop(btnKey[6, 2], line3); btnKey[6, 2].Visibility = Visibility.Visible; // I-return = col 6 row 2
            Canvas.SetLeft(btnKey[7, 2], 511); Canvas.SetTop(btnKey[7, 2], line3); btnKey[7, 2].Visibility = Visibility.Visible; // O-return = col 7 row 2
            Canvas.SetLeft(btnKey[8, 2], 539); Canvas.SetTop(btnKey[8, 2], line3); btnKey[8, 2].Visibility = Visibility.Visible; // P-return = col 8 row 2
            Canvas.SetLeft(btnKey[9, 2], 567); Canvas.SetTop(btnKey[9, 2], line3); btnKey[9, 2].Visibility = Visibility.Visible; // [-return = col 9 row 2
            Canvas.SetLeft(btnKey[10, 2], 595); Canvas.SetTop(btnKey[10, 2], line3); btnKey[10, 2].Visibility = Visibility.Visible; // ]-return = col 10 row 2

            btnKey[7, 7].Width = 30;
            Canvas.SetLeft(btnKey[7, 7], 632); Canvas.SetTop(btnKey[7, 7], line3); btnKey[7, 7].Visibility = Visibility.Visible; // \-return = col 7 row 7
            
            Canvas.SetLeft(btnKey[8, 7], 675); Canvas.SetTop(btnKey[8, 7], line3); btnKey[8, 7].Visibility = Visibility.Visible; // Page Up-return = col 8 row 7
            Canvas.SetLeft(btnKey[9, 7], 704); Canvas.SetTop(btnKey[9, 7], line3); btnKey[9, 7].Visibility = Visibility.Visible; // Page Down-return = col 9 row 7
            Canvas.SetLeft(btnKey[11, 7], 732); Canvas.SetTop(btnKey[11, 7], line3); btnKey[11, 7].Visibility = Visibility.Visible; // End-return = col 11 row 7
        }
        /// <summary>
        /// Home row for the 105-key picture. Caps Lock is 47 wide from 245 to 292. An extra cell,
        /// [10,3], is placed at 599 after [9,3]. Cell [7,7] is not placed on this row.
        /// </summary>
        private void SetKeyCoordinates_Row4_105()
        {
            int line4 = 200;
            btnKey[0, 3].Width = 47;
           
            Canvas.SetLeft(btnKey[0, 3], 245); Canvas.SetTop(btnKey[0, 3], line4); btnKey[0, 3].Visibility = Visibility.Visible; // CapsLock-return  = col 0 row 3
            
            Canvas.SetLeft(btnKey[2, 6], 299); Canvas.SetTop(btnKey[2, 6], line4); btnKey[2, 6].Visibility = Visibility.Visible; // A-return = col 2  row 6
            Canvas.SetLeft(btnKey[2, 7], 323); Canvas.SetTop(btnKey[2, 7], line4); btnKey[2, 7].Visibility = Visibility.Visible; // S-return = col 2 row 7
            Canvas.SetLeft(btnKey[1, 3], 350); Canvas.SetTop(btnKey[1, 3], line4); btnKey[1, 3].Visibility = Visibility.Visible; // D-return = col 1 row 3
            Canvas.SetLeft(btnKey[2, 3], 376); Canvas.SetTop(btnKey[2, 3], line4); btnKey[2, 3].Visibility = Visibility.Visible; // F-return = col 2 row 3
            Canvas.SetLeft(btnKey[3, 3], 408); Canvas.SetTop(btnKey[3, 3], line4); btnKey[3, 3].Visibility = Visibility.Visible; // G-return = col 3 row 3
            Canvas.SetLeft(btnKey[4, 3], 439); Canvas.SetTop(btnKey[4, 3], line4); btnKey[4, 3].Visibility = Visibility.Visible; // H-return = col 4 row 3
            Canvas.SetLeft(btnKey[5, 3], 466); Canvas.SetTop(btnKey[5, 3], line4); btnKey[5, 3].Visibility = Visibility.Visible; // J-return = col 5 row 3
            Canvas.SetLeft(btnKey[6, 3], 493); Canvas.SetTop(btnKey[6, 3], line4); btnKey[6, 3].Visibility = Visibility.Visible; // K-return = col 6 row 3
            Canvas.SetLeft(btnKey[7, 3], 519); Canvas.SetTop(btnKey[7, 3], line4); btnKey[7, 3].Visibility = Visibility.Visible; // L-return = col 7 row 3
            Canvas.SetLeft(btnKey[8, 3], 545); Canvas.SetTop(btnKey[8, 3], line4); btnKey[8, 3].Visibility = Visibility.Visible; // ;-return = col 8 row 3
            Canvas.SetLeft(btnKey[9, 3], 573); Canvas.SetTop(btnKey[9, 3], line4); btnKey[9, 3].Visibility = Visibility.Visible; // '-return = col 9 row 3
            Canvas.SetLeft(btnKey[10, 3], 599); Canvas.SetTop(btnKey[10, 3], line4); btnKey[10, 3].Visibility = Visibility.Visible; // #-return = col 10 row 3
        }
        /// <summary>
        /// Lower letter row for the 105-key picture. Left Shift is narrowed to 30, from 245 to 275,
        /// which leaves room for the extra cell [3,6] at 280 before Z. Right Shift is widened to
        /// 76, from 589 to 665.
        /// </summary>
        private void SetKeyCoordinates_Row5_105()
        {
            int line5 = 226;
            btnKey[0, 4].Width = 30;
            Canvas.SetLeft(btnKey[0, 4], 245); Canvas.SetTop(btnKey[0, 4], line5); btnKey[0, 4].Visibility = Visibility.Visible; // Shift-return = col 0 row 4
            
            Canvas.SetLeft(btnKey[3, 6], 280); Canvas.SetTop(btnKey[3, 6], line5); btnKey[3, 6].Visibility = Visibility.Visible; // \-return = col 3 row 6
            Canvas.SetLeft(btnKey[3, 7], 310); Canvas.SetTop(btnKey[3, 7], line5); btnKey[3, 7].Visibility = Visibility.Visible; // Z-return = col 3 row 7
            Canvas.SetLeft(btnKey[1, 4], 339); Canvas.SetTop(btnKey[1, 4], line5); btnKey[1, 4].Visibility = Visibility.Visible; // X-return = col 1 row 4
            Canvas.SetLeft(btnKey[1, 5], 365); Canvas.SetTop(btnKey[1, 5], line5); btnKey[1, 5].Visibility = Visibility.Visible; // C-return = col 1 row 5
            Canvas.SetLeft(btnKey[2, 4], 392); Canvas.SetTop(btnKey[2, 4], line5); btnKey[2, 4].Visibility = Visibility.Visible; // V-return = col 2 row 4
            Canvas.SetLeft(btnKey[3, 4], 418); Canvas.SetTop(btnKey[3, 4], line5); btnKey[3, 4].Visibility = Visibility.Visible; // B-return = col 3 row 4
            Canvas.SetLeft(btnKey[4, 4], 445); Canvas.SetTop(btnKey[4, 4], line5); btnKey[4, 4].Visibility = Visibility.Visible; // N-return = col 4 row 4
            Canvas.SetLeft(btnKey[5, 4], 477); Canvas.SetTop(btnKey[5, 4], line5); btnKey[5, 4].Visibility = Visibility.Visible; // M-return = col 5 row 4
            Canvas.SetLeft(btnKey[6, 4], 508); Canvas.SetTop(btnKey[6, 4], line5); btnKey[6, 4].Visibility = Visibility.Visible; // ,-return = col 6 row 4
            Canvas.SetLeft(btnKey[7, 4], 535); Canvas.SetTop(btnKey[7, 4], line5); btnKey[7, 4].Visibility = Visibility.Visible; // .-return = col 7 row 4
            Canvas.SetLeft(btnKey[8, 4], 562); Canvas.SetTop(btnKey[8, 4], line5); btnKey[8, 4].Visibility = Visibility.Visible; // /-return = col 8 row 4
            btnKey[10, 4].Width = 76;
            Canvas.SetLeft(btnKey[10, 4], 589); Canvas.SetTop(btnKey[10, 4], line5); btnKey[10, 4].Visibility = Visibility.Visible; // Right Shift-return = col 10 row 4
           
            Canvas.SetLeft(btnKey[10, 7], 704); Canvas.SetTop(btnKey[10, 7], line5); btnKey[10, 7].Visibility = Visibility.Visible; // Up Arrow-return = col 10 row 7
        }

        /// <summary>
        /// Modifier row for the 105-key picture. Fn gets its own width of 27, and Space is 150 wide
        /// from 373 to 523, just before Alt at 525.
        /// </summary>
        private void SetKeyCoordinates_Row6_105()
        {
            int line6 = 254;
            btnKey[0, 5].Width = 64;
            Canvas.SetLeft(btnKey[0, 5], 245); Canvas.SetTop(btnKey[0, 5], line6); btnKey[0, 5].Visibility = Visibility.Visible; // Ctrl-return = col 0 row 5
                        
            btnKey[4, 6].Width = 27;
            Canvas.SetLeft(btnKey[4, 6], 312); Canvas.SetTop(btnKey[4, 6], line6); btnKey[4, 6].Visibility = Visibility.Visible; // Fn-return = col 4 row 6

            btnKey[4, 7].Width = 29;
            Canvas.SetLeft(btnKey[4, 7], 344); Canvas.SetTop(btnKey[4, 7], line6); btnKey[4, 7].Visibility = Visibility.Visible; // Win-return = col 4 row 7

            btnKey[3, 5].Width = 150;
            Canvas.SetLeft(btnKey[3, 5], 373); Canvas.SetTop(btnKey[3, 5], line6); btnKey[3, 5].Visibility = Visibility.Visible; // Space-return = col 3 row 5

            btnKey[7, 5].Width = 28;
            Canvas.SetLeft(btnKey[7, 5], 525); Canvas.SetTop(btnKey[7, 5], line6); btnKey[7, 5].Visibility = Visibility.Visible; // Alt-return = col 7 row 5

            // Placed but set Hidden, as on the 104 layout.
            btnKey[8, 5].Width = 30;
            Canvas.SetLeft(btnKey[8, 5], 565); Canvas.SetTop(btnKey[8, 5], line6); btnKey[8, 5].Visibility = Visibility.Hidden; // Alt-return = col 8 row 5

            btnKey[9, 5].Width = 30;
            Canvas.SetLeft(btnKey[9, 5], 595); Canvas.SetTop(btnKey[9, 5], line6); btnKey[9, 5].Visibility = Visibility.Visible; // Context Menu-return = col 9 row 5

            btnKey[10, 5].Width = 30;
            Canvas.SetLeft(btnKey[10, 5], 630); Canvas.SetTop(btnKey[10, 5], line6); btnKey[10, 5].Visibility = Visibility.Visible; // Ctrl-return = col 10 row 5

            Canvas.SetLeft(btnKey[10, 6], 675); Canvas.SetTop(btnKey[10, 6], line6); btnKey[10, 6].Visibility = Visibility.Visible; // Left Arrow-return = col 10 row 6

            Canvas.SetLeft(btnKey[11, 5], 704); Canvas.SetTop(btnKey[11, 5], line6); btnKey[11, 5].Visibility = Visibility.Visible; // Down Arrow-return = col 11 row 5

            Canvas.SetLeft(btnKey[11, 4], 732); Canvas.SetTop(btnKey[11, 4], line6); btnKey[11, 4].Visibility = Visibility.Visible; // Right Arrow-return = col 11 row 4
        }

        /// <summary>
        /// Numeric keypad for the 104-key picture, in four columns at 765, 794, 823 and 849. Plus
        /// and keypad Enter are 50 tall so each covers two rows. Plus runs from 173 to 223, over
        /// the 7-8-9 and 4-5-6 rows; Enter runs from 226 to 276, over the 1-2-3 and 0 rows. Keypad
        /// 0 is 52 wide, from 765 to 817, filling two columns before the decimal key at 823.
        /// </summary>
        private void ShowKeyPad_104()
        {
            //NumLock
            int Numline1 = 145;
            Canvas.SetLeft(btnKey[12, 4], 765); Canvas.SetTop(btnKey[12, 4], Numline1); btnKey[12, 4].Visibility = Visibility.Visible; //keypad=---return= col 12 row 4
            Canvas.SetLeft(btnKey[13, 4], 794); Canvas.SetTop(btnKey[13, 4], Numline1); btnKey[13, 4].Visibility = Visibility.Visible; // keypad/-return= col 13 row 4
            Canvas.SetLeft(btnKey[14, 4], 823); Canvas.SetTop(btnKey[14, 4], Numline1); btnKey[14, 4].Visibility = Visibility.Visible; // keypad*-return= col 14 row 4
            Canvas.SetLeft(btnKey[15, 4], 849); Canvas.SetTop(btnKey[15, 4], Numline1); btnKey[15, 4].Visibility = Visibility.Visible; // keypad--return= col 15 row 4

            int Numline2 = 173;
            Canvas.SetLeft(btnKey[12, 0], 765); Canvas.SetTop(btnKey[12, 0], Numline2); btnKey[12, 0].Visibility = Visibility.Visible; // keypad7-return= col 12 row 0
            Canvas.SetLeft(btnKey[13, 0], 794); Canvas.SetTop(btnKey[13, 0], Numline2); btnKey[13, 0].Visibility = Visibility.Visible; // keypad8-return= col 13 row 0
            Canvas.SetLeft(btnKey[14, 0], 823); Canvas.SetTop(btnKey[14, 0], Numline2); btnKey[14, 0].Visibility = Visibility.Visible; // keypad9-return= col 14 row 0
            btnKey[15,0].Height=50;
            Canvas.SetLeft(btnKey[15, 0], 849); Canvas.SetTop(btnKey[15, 0], Numline2); btnKey[15, 0].Visibility = Visibility.Visible; // keypad+-return= col 15 row 0

            int Numline3 = 200;
            Canvas.SetLeft(btnKey[12, 1], 765); Canvas.SetTop(btnKey[12, 1], Numline3); btnKey[12, 1].Visibility = Visibility.Visible; // keypad4-return= col 12 row 1
            Canvas.SetLeft(btnKey[13, 1], 794); Canvas.SetTop(btnKey[13, 1], Numline3); btnKey[13, 1].Visibility = Visibility.Visible; // keypad5-return= col 13 row 1
            Canvas.SetLeft(btnKey[14, 1], 823); Canvas.SetTop(btnKey[14, 1], Numline3); btnKey[14, 1].Visibility = Visibility.Visible; // keypad6-return= col 14 row 1

            int Numline4 = 226;
            Canvas.SetLeft(btnKey[12, 2], 765); Canvas.SetTop(btnKey[12, 2], Numline4); btnKey[12, 2].Visibility = Visibility.Visible; // keypad1-return= col 12 row 2
            Canvas.SetLeft(btnKey[13, 2], 794); Canvas.SetTop(btnKey[13, 2], Numline4); btnKey[13, 2].Visibility = Visibility.Visible; // keypad2-return= col 13 row 2
            Canvas.SetLeft(btnKey[14, 2], 823); Canvas.SetTop(btnKey[14, 2], Numline4); btnKey[14, 2].Visibility = Visibility.Visible; // keypad3-return= col 14 row 2
            btnKey[15, 2].Height = 50;
            Canvas.SetLeft(btnKey[15, 2], 849); Canvas.SetTop(btnKey[15, 2], Numline4); btnKey[15, 2].Visibility = Visibility.Visible; // keypad ENTER-return= col 15 row 2

            int Numline5 = 254;
            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 765); Canvas.SetTop(btnKey[13, 3], Numline5); btnKey[13, 3].Visibility = Visibility.Visible; // keypad0-return= col 13 row 3
            Canvas.SetLeft(btnKey[14, 3], 823); Canvas.SetTop(btnKey[14, 3], Numline5); btnKey[14, 3].Visibility = Visibility.Visible; // keypad.-return= col 14 row 3
        }
        /// <summary>
        /// Same cells as ShowKeyPad_104, with columns at 765, 790, 820 and 845. The two tall keys
        /// are 54 high here, so Plus spans 173 to 227 and Enter 226 to 280.
        /// </summary>
        private void ShowKeyPad_105()
        {
            //NumLock
            int Numline1 = 145;
            Canvas.SetLeft(btnKey[12, 4], 765); Canvas.SetTop(btnKey[12, 4], Numline1); btnKey[12, 4].Visibility = Visibility.Visible; //keypad=---return= col 12 row 4
            Canvas.SetLeft(btnKey[13, 4], 790); Canvas.SetTop(btnKey[13, 4], Numline1); btnKey[13, 4].Visibility = Visibility.Visible; // keypad/-return= col 13 row 4
            Canvas.SetLeft(btnKey[14, 4], 820); Canvas.SetTop(btnKey[14, 4], Numline1); btnKey[14, 4].Visibility = Visibility.Visible; // keypad*-return= col 14 row 4
            Canvas.SetLeft(btnKey[15, 4], 845); Canvas.SetTop(btnKey[15, 4], Numline1); btnKey[15, 4].Visibility = Visibility.Visible; // keypad--return= col 15 row 4

            int Numline2 = 173;
            Canvas.SetLeft(btnKey[12, 0], 765); Canvas.SetTop(btnKey[12, 0], Numline2); btnKey[12, 0].Visibility = Visibility.Visible; // keypad7-return= col 12 row 0
            Canvas.SetLeft(btnKey[13, 0], 790); Canvas.SetTop(btnKey[13, 0], Numline2); btnKey[13, 0].Visibility = Visibility.Visible; // keypad8-return= col 13 row 0
            Canvas.SetLeft(btnKey[14, 0], 820); Canvas.SetTop(btnKey[14, 0], Numline2); btnKey[14, 0].Visibility = Visibility.Visible; // keypad9-return= col 14 row 0
            btnKey[15, 0].Height = 54;
            Canvas.SetLeft(btnKey[15, 0], 845); Canvas.SetTop(btnKey[15, 0], Numline2); btnKey[15, 0].Visibility = Visibility.Visible; // keypad+-return= col 15 row 0

            int Numline3 = 200;
            Canvas.SetLeft(btnKey[12, 1], 765); Canvas.SetTop(btnKey[12, 1], Numline3); btnKey[12, 1].Visibility = Visibility.Visible; // keypad4-return= col 12 row 1
            Canvas.SetLeft(btnKey[13, 1], 790); Canvas.SetTop(btnKey[13, 1], Numline3); btnKey[13, 1].Visibility = Visibility.Visible; // keypad5-return= col 13 row 1
            Canvas.SetLeft(btnKey[14, 1], 820); Canvas.SetTop(btnKey[14, 1], Numline3); btnKey[14, 1].Visibility = Visibility.Visible; // keypad6-return= col 14 row 1

            int Numline4 = 226;
            Canvas.SetLeft(btnKey[12, 2], 765); Canvas.SetTop(btnKey[12, 2], Numline4); btnKey[12, 2].Visibility = Visibility.Visible; // keypad1-return= col 12 row 2
            Canvas.SetLeft(btnKey[13, 2], 790); Canvas.SetTop(btnKey[13, 2], Numline4); btnKey[13, 2].Visibility = Visibility.Visible; // keypad2-return= col 13 row 2
            Canvas.SetLeft(btnKey[14, 2], 820); Canvas.SetTop(btnKey[14, 2], Numline4); btnKey[14, 2].Visibility = Visibility.Visible; // keypad3-return= col 14 row 2
            btnKey[15, 2].Height = 54;
            Canvas.SetLeft(btnKey[15, 2], 845); Canvas.SetTop(btnKey[15, 2], Numline4); btnKey[15, 2].Visibility = Visibility.Visible; // keypad ENTER-return= col 15 row 2

            int Numline5 = 254;
            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 765); Canvas.SetTop(btnKey[13, 3], Numline5); btnKey[13, 3].Visibility = Visibility.Visible; // keypad0-return= col 13 row 3
            Canvas.SetLeft(btnKey[14, 3], 820); Canvas.SetTop(btnKey[14, 3], Numline5); btnKey[14, 3].Visibility = Visibility.Visible; // keypad.-return= col 14 row 3
        }

        /// <summary>
        /// Builds a new tooltip for one cell and attaches it to that cell's button. The title is
        /// the layout's key name and the content describes the assignment chosen by iSelectedMode.
        /// A column of 16 or more or a row of 8 or more returns without doing anything; negative
        /// values are not checked and end in the catch. Any exception is logged and the button
        /// keeps its earlier tooltip.
        /// </summary>
        public void updateSelectedMode(int iCol, int iRow)
        {
            try
            {
                if (iCol >= COL || iRow >= 8)
                    return;

                ToolTip _toolTip = new ToolTip();
                _toolTip.Style = this.FindResource("TooltipStyle_101x100_Up_Black") as Style;
                // ApplyTemplate builds the template's visual tree now, so FindName can return the
                // named TextBlocks before the tooltip is ever shown.
                _toolTip.ApplyTemplate();

                TextBlock keyTitle = _toolTip.Template.FindName("Title", _toolTip) as TextBlock;
                keyTitle.Text = ConvertKeyName(iCol, iRow);

                TextBlock keyContent = _toolTip.Template.FindName("Content", _toolTip) as TextBlock;
                // Mode 0 repeats the key name, 1 shows the keyboard function text and 3 the macro
                // name. Modes 2, 5 and 6 look up MOUSE_NAME, MULTIMEDIA and WINDOWS_SHORTCUTS by
                // the stored index, and 4 and 7 show a fixed KEY_ASSIGNMENT_MODE label. Any other
                // mode leaves the Content text as the template sets it. For modes 2, 5 and 6 a
                // stored index of -1 throws IndexOutOfRangeException, which the catch logs.
                switch (KeyAssignment.getInstance().iSelectedMode[iCol, iRow])
                {
                    case 0: keyContent.Text = ConvertKeyName(iCol, iRow);
                        break;

                    case 1: keyContent.Text = KeyAssignment.getInstance().strKbFunc[iCol, iRow];
                        break;

                    case 2: keyContent.Text = KeyTable.MOUSE_NAME[KeyAssignment.getInstance().iMsFunc[iCol, iRow]];
                        break;

                    case 3: keyContent.Text = KeyAssignment.getInstance().strAssignedMacroName[iCol, iRow];
                        break;

                    case 4: keyContent.Text = KeyTable.KEY_ASSIGNMENT_MODE[4];
                        break;

                    case 5: keyContent.Text = KeyTable.MULTIMEDIA[KeyAssignment.getInstance().iMultimedia[iCol, iRow]];
                        break;

                    case 6: keyContent.Text = KeyTable.WINDOWS_SHORTCUTS[KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow]];
                        break;

                    case 7: keyContent.Text = KeyTable.KEY_ASSIGNMENT_MODE[7];
                        break;
                }
                // Assigned even when no case matched, replacing the tooltip MakeKey created.
                btnKey[iCol, iRow].ToolTip = _toolTip;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize][updateSelectedMode] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Writes one cell of the edited KeyAssignment arrays back into m_keyAssignmentInfo as
        /// strings at entry 8 * i + j; cell (5, 7), for example, goes to entry 47. It is the
        /// reverse of reloadProfile. SaveThread calls it after execueChange for the same cell,
        /// because execueChange still reads the earlier macro index from this entry.
        /// </summary>
        private void saveChange(int i, int j)
        {
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strKeyboardFunc = KeyAssignment.getInstance().strKbFunc[i, j];
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strKeyboardFuncKeyLocation = KeyAssignment.getInstance().iKbFuncKeyCode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMouseFunc = KeyAssignment.getInstance().iMsFunc[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMouseFuncKey = KeyAssignment.getInstance().iMsFuncKeyCode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strAssignedMacro = KeyAssignment.getInstance().iAssignedMacro[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strAssignedMacroName = KeyAssignment.getInstance().strAssignedMacroName[i, j];
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunch = KeyAssignment.getInstance().iLaunch[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunchProgram = KeyAssignment.getInstance().strLaunchProgram[i, j];
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMultimediaKeyCode = KeyAssignment.getInstance().iMultimediaKeyCode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strWindowsShortcuts = KeyAssignment.getInstance().iWindowsShortcuts[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strDisable = KeyAssignment.getInstance().iDisable[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strSelectedMode = KeyAssignment.getInstance().iSelectedMode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunchWebsite = KeyAssignment.getInstance().strLaunchWebsite[i, j];
            
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMultimedia = KeyAssignment.getInstance().iMultimedia[i, j].ToString();
        }
        /// <summary>
        /// Prepares cell (i, j) for the mode iKeyMode by undoing device state and clearing every
        /// KeyAssignment field of the other modes. A move to None, MACRO or WINDOWS_SHORTCUTS sends
        /// 0xff for the key if it held a keyboard, mouse or multimedia code or was disabled. A move
        /// to None, KB_FUNCTION, Mouse_mapping, MULTIMEDIA or DISABLE cancels the assigned macro
        /// and the shortcut's macro slot. ACTION triggers neither device step and only clears
        /// fields.
        /// </summary>
        private void emptyKeyAssignment(int iKeyMode, int i, int j)
        {
            if (((iKeyMode == (int)ProtocolInfo.KeyName.None) || (iKeyMode == (int)ProtocolInfo.KeyName.MACRO)
                || (iKeyMode == (int)ProtocolInfo.KeyName.WINDOWS_SHORTCUTS)) == true)
            {
                if ((KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1) || (KeyAssignment.getInstance().iMsFuncKeyCode[i, j] != -1)
                    || (KeyAssignment.getInstance().iMultimediaKeyCode[i, j] != -1) || (KeyAssignment.getInstance().iDisable[i, j] > 0))
                    Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xff);
            }

            if (((iKeyMode == (int)ProtocolInfo.KeyName.None) || (iKeyMode == (int)ProtocolInfo.KeyName.KB_FUNCTION)
                || (iKeyMode == (int)ProtocolInfo.KeyName.Mouse_mapping) || (iKeyMode == (int)ProtocolInfo.KeyName.MULTIMEDIA)
                || (iKeyMode == (int)ProtocolInfo.KeyName.DISABLE)) == true)
            {
                //cancel macro
                if (KeyAssignment.getInstance().iAssignedMacro[i, j] != -1)
                    Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[i, j]);
                // Shortcuts take slots counted down from the top. With SIZE_MACRO_EACH_PROFILE at
                // 40 and shortcut index 2, the slot is 40 - 1 - 2 = 37, the same slot execueChange
                // passes to setMacro.
                if (KeyAssignment.getInstance().iWindowsShortcuts[i, j] != -1)
                    Interface.getInstance().cancelMacro(getInstance().SIZE_MACRO_EACH_PROFILE - 1 - KeyAssignment.getInstance().iWindowsShortcuts[i, j]);
            }

            // Fields of the chosen mode are kept; every other mode's fields go back to their empty
            // markers: -1 for indexes and codes, empty strings for text and 0 for disable. For
            // MULTIMEDIA, for example, iMultimedia and iMultimediaKeyCode stay and the rest are
            // reset.
            if (iKeyMode != (int)ProtocolInfo.KeyName.KB_FUNCTION)
            {
                KeyAssignment.getInstance().strKbFunc[i, j] = string.Empty;
                KeyAssignment.getInstance().iKbFuncKeyCode[i, j] = -1;
            }
            if (iKeyMode != (int)ProtocolInfo.KeyName.Mouse_mapping)
            {
                KeyAssignment.getInstance().iMsFunc[i, j] = -1;
                KeyAssignment.getInstance().iMsFuncKeyCode[i, j] = -1;
            }
            if (iKeyMode != (int)ProtocolInfo.KeyName.MACRO)
            {
                KeyAssignment.getInstance().iAssignedMacro[i, j] = -1;
                KeyAssignment.getInstance().strAssignedMacroName[i, j] = string.Empty;
            }
            if (iKeyMode != (int)ProtocolInfo.KeyName.ACTION)
            {
                KeyAssignment.getInstance().iLaunch[i, j] = -1;
                KeyAssignment.getInstance().strLaunchProgram[i, j] = string.Empty;
                KeyAssignment.getInstance().strLaunchWebsite[i, j] = string.Empty;
            }
            if (iKeyMode != (int)ProtocolInfo.KeyName.MULTIMEDIA)
            {
                KeyAssignment.getInstance().iMultimedia[i, j] = -1;
                KeyAssignment.getInstance().iMultimediaKeyCode[i, j] = -1;
            }
            if (iKeyMode != (int)ProtocolInfo.KeyName.WINDOWS_SHORTCUTS)
            {
                KeyAssignment.getInstance().iWindowsShortcuts[i, j] = -1;
            }
            if (iKeyMode != (int)ProtocolInfo.KeyName.DISABLE)
            {
                KeyAssignment.getInstance().iDisable[i, j] = 0;
            }
        }
        /// <summary>
        /// Sends one cell's edited assignment to the device according to iSelectedMode; it writes
        /// nothing to the profile. Modes 0 and 4 send nothing. Each other mode first checks that
        /// its field holds a real value, so a key in mode 1 whose iKbFuncKeyCode is -1 gets no
        /// call. Cells outside the matrix return at once.
        /// </summary>
        private void execueChange(int i, int j)
        {
            //map Key
            if ((i >= COL) || (j >= ROW))
                return;

            switch (KeyAssignment.getInstance().iSelectedMode[i, j])
            {
                case 0: //empty
                    break;

                case 1: //key mapping
                    if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1)
                    {
                        // The key's own code comes from KeyTable.KEY_CODE and the target from the
                        // edited keyboard function code.
                        int _assignedKey = KeyTable.KEY_CODE[i, j];
                        int _targetKey = KeyAssignment.getInstance().iKbFuncKeyCode[i, j];
                        Interface.getInstance().changeKey(_assignedKey, _targetKey);
                    }                    
                    break;

                case 2: //mouse assignment
                    // The guard tests the mouse function index, but the value sent is the stored
                    // mouse key code.
                    if (KeyAssignment.getInstance().iMsFunc[i, j] >= 0)
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], KeyAssignment.getInstance().iMsFuncKeyCode[i, j]);
                    }
                    break;

                case 3: //macro
                    if (KeyAssignment.getInstance().iAssignedMacro[i, j] >= 0)
                    {
                        // Macros are read from a text file named after the macro, with a .GMAC
                        // extension, in a fixed folder under the user's Documents directory. If
                        // that file does not exist, no macro is set for the key.
                        if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro\\" + KeyAssignment.getInstance().strAssignedMacroName[i, j] + ".GMAC"))
                        {
                            // Carriage returns become spaces, the text is trimmed and then split
                            // on line feeds, one step per line. With CRLF line endings every line
                            // but the last keeps a trailing space from its carriage return.
                            string[] _macroSetting = File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro\\" + KeyAssignment.getInstance().strAssignedMacroName[i, j] + ".GMAC").Replace('\r', ' ').Trim().Split('\n');
                            int _macroIndex = KeyAssignment.getInstance().iAssignedMacro[i, j];
                            // Cancels the macro index still recorded in the profile entry, the one
                            // set at the previous save, before the new one is set. This relies on
                            // saveChange for this cell running after execueChange.
                            Interface.getInstance().cancelMacro(Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strAssignedMacro));
                            Interface.getInstance().setMacro(_macroIndex, i, j, _macroSetting);
                        }
                    }
                    break;

                case 4:
                break;

                case 5: //multimedia
                    if (KeyAssignment.getInstance().iMultimedia[i, j] >= 0)
                    {
                        // The key is remapped to the multimedia key code, and Mic_Mute is updated
                        // for this cell, set only for multimedia index 7.
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], KeyAssignment.getInstance().iMultimediaKeyCode[i, j]);

                        // Sync the mic status with the key mode when opening the program.
                        if (KeyAssignment.getInstance().iMultimedia[i, j] == 7)
                            Mic_Mute[i, j] = 1;
                        else
                            Mic_Mute[i, j] = 0;
                    }
                    break;

                case 6: //shortcut
                    if (KeyAssignment.getInstance().iWindowsShortcuts[i, j] >= 0)
                    {

                        // Each shortcut becomes a seven-line script: press the modifier, wait 10,
                        // press and release the key, wait 10, release the modifier, then a final
                        // line "1". Alt+Tab differs by keeping Tab held across the first delay
                        // before releasing it. Only the six listed shortcuts build a script; any
                        // other index reaches setMacro with a null array.
                        string[] macroWinShortcut = null;
                        switch (KeyAssignment.getInstance().iWindowsShortcuts[i, j])
                        {
                            case (int)ProtocolInfo.WindowsShortcuts.WIN_D://Show the desktop.
                                macroWinShortcut = new string[7];
                                macroWinShortcut[0] = "Press,L-Win,91";
                                macroWinShortcut[1] = "Delay,10 ";
                                macroWinShortcut[2] = "Press,D,68";
                                macroWinShortcut[3] = "Release,D,68";
                                macroWinShortcut[4] = "Delay,10 ";
                                macroWinShortcut[5] = "Release,L-Win,91";
                                macroWinShortcut[6] = "1";
                                break;

                            case (int)ProtocolInfo.WindowsShortcuts.ALT_TAB:
                                macroWinShortcut = new string[7];
                                macroWinShortcut[0] = "Press,L-Alt,164";
                                macroWinShortcut[1] = "Delay,10 ";
                                macroWinShortcut[2] = "Press,Tab,9";
                                macroWinShortcut[3] = "Delay,10 ";
                                macroWinShortcut[4] = "Release,Tab,9";
                                macroWinShortcut[5] = "Release,L-Alt,164";
                                macroWinShortcut[6] = "1";
                                break;

                            case (int)ProtocolInfo.WindowsShortcuts.ALT_F4:
                                macroWinShortcut = new string[7];
                                macroWinShortcut[0] = "Press,L-Alt,164";
                                macroWinShortcut[1] = "Delay,10 ";
                                macroWinShortcut[2] = "Press,F4,115";
                                macroWinShortcut[3] = "Release,F4,115";
                                macroWinShortcut[4] = "Delay,10 ";
                                macroWinShortcut[5] = "Release,L-Alt,164";
                                macroWinShortcut[6] = "1";
                                break;

                            case (int)ProtocolInfo.WindowsShortcuts.CTRL_X:
                                macroWinShortcut = new string[7];
                                macroWinShortcut[0] = "Press,L-Ctrl,162";
                                macroWinShortcut[1] = "Delay,10 ";
                                macroWinShortcut[2] = "Press,X,88";
                                macroWinShortcut[3] = "Release,X,88";
                                macroWinShortcut[4] = "Delay,10 ";
                                macroWinShortcut[5] = "Release,L-Ctrl,162";
                                macroWinShortcut[6] = "1";
                                break;

                            case (int)ProtocolInfo.WindowsShortcuts.CTRL_C:
                                macroWinShortcut = new string[7];
                                macroWinShortcut[0] = "Press,L-Ctrl,162";
                                macroWinShortcut[1] = "Delay,10 ";
                                macroWinShortcut[2] = "Press,C,67";
                                macroWinShortcut[3] = "Release,C,67";
                                macroWinShortcut[4] = "Delay,10 ";
                                macroWinShortcut[5] = "Release,L-Ctrl,162";
                                macroWinShortcut[6] = "1";
                                break;

                            case (int)ProtocolInfo.WindowsShortcuts.CTRL_V:
                                macroWinShortcut = new string[7];
                                macroWinShortcut[0] = "Press,L-Ctrl,162";
                                macroWinShortcut[1] = "Delay,10 ";
                                macroWinShortcut[2] = "Press,V,86";
                                macroWinShortcut[3] = "Release,V,86";
                                macroWinShortcut[4] = "Delay,10 ";
                                macroWinShortcut[5] = "Release,L-Ctrl,162";
                                macroWinShortcut[6] = "1";
                                break;
                        }
                        // Slot SIZE_MACRO_EACH_PROFILE - 1 - shortcut index, the same one
                        // emptyKeyAssignment cancels.
                        Interface.getInstance().setMacro(SIZE_MACRO_EACH_PROFILE - 1 - KeyAssignment.getInstance().iWindowsShortcuts[i, j], i, j, macroWinShortcut);
                    }
                    break;
                    
                // Disable sends target 0 for the key's code.
                case 7: //disable
                    if (KeyAssignment.getInstance().iSelectedMode[i, j] == 7)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0);
                    break;
            }

        }

        /// <summary>
        /// Resets profile entry 8 * i + j to the empty assignment: empty strings for text fields,
        /// "-1" for indexes and codes, "0" for disable and selected mode. Running reloadProfile
        /// right after copies those values into KeyAssignment; LoadDefaultThread uses this pairing
        /// to reset both copies of the state.
        /// </summary>
        private void rewriteProfile(int i, int j)
        {
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strKeyboardFunc = "";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strKeyboardFuncKeyLocation = "-1";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMouseFunc = "-1";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMouseFuncKey = "-1";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strAssignedMacro = "-1";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strAssignedMacroName = "";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunch = "-1";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunchProgram = "";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunchWebsite = "";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMultimedia = "-1";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMultimediaKeyCode = "-1";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strWindowsShortcuts = "-1";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strDisable = "0";
            m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strSelectedMode = "0";
        }
        /// <summary>
        /// Parses profile entry 8 * i + j into KeyAssignment, using the same field mapping as
        /// LoadProfile but for one cell and without touching Mic_Mute. A non-numeric value in a
        /// numeric field throws FormatException.
        /// </summary>
        private void reloadProfile(int i, int j)
        {
            KeyAssignment.getInstance().strKbFunc[i, j] = m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strKeyboardFunc;
            KeyAssignment.getInstance().iKbFuncKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strKeyboardFuncKeyLocation);
            KeyAssignment.getInstance().iMsFunc[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMouseFunc);
            KeyAssignment.getInstance().iMsFuncKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMouseFuncKey);
            KeyAssignment.getInstance().iAssignedMacro[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strAssignedMacro);
            KeyAssignment.getInstance().strAssignedMacroName[i, j] = m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strAssignedMacroName;
            KeyAssignment.getInstance().iLaunch[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunch);
            KeyAssignment.getInstance().strLaunchProgram[i, j] = m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunchProgram;
            KeyAssignment.getInstance().strLaunchWebsite[i, j] = m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunchWebsite;
            KeyAssignment.getInstance().iMultimedia[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMultimedia);
            KeyAssignment.getInstance().iMultimediaKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strMultimediaKeyCode);
            KeyAssignment.getInstance().iWindowsShortcuts[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strWindowsShortcuts);
            KeyAssignment.getInstance().iDisable[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strDisable);
            KeyAssignment.getInstance().iSelectedMode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strSelectedMode);
        }

        /// <summary>
        /// Shared by every key button. The cursor is set on the whole control, so it is a hand
        /// while over any key and returns to an arrow on leave.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Hand;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize][OnMouseEnter] Exception: " + ex.Message.ToString());
            }
        }
        private void OnMouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize][OnMouseLeave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs on its own thread after Default is clicked. It cancels every macro slot, sends 0xff
        /// for each real key code, resets every profile entry and the KeyAssignment arrays to
        /// empty, writes the profile and sends the agent the profile switch message. UI changes are
        /// posted back through the dispatcher, because WPF controls may only be touched on the
        /// thread that owns them.
        /// </summary>
        private void LoadDefaultThread()
        {
            // Covers the whole macro range, including the top slots used by Windows shortcuts;
            // with SIZE_MACRO_EACH_PROFILE at 0 this loop does nothing.
            for (int i = 0; i < SIZE_MACRO_EACH_PROFILE; i++){
                Interface.getInstance().cancelMacro(i); // macro cancel loop      
            }

            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Matrix cells without a physical key hold KeyNull and get no device call, but
                    // their profile entries are still reset below.
                    if (KeyTable.KEY_CODE[i, j] != (int)ProtocolInfo.KeyValue.KeyNull)
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xff);
                    }
                    // rewriteProfile has to run first, so reloadProfile copies the emptied values
                    // into KeyAssignment.
                    rewriteProfile(i, j);
                    reloadProfile(i, j);
                }
            }
            // Written only after all 128 cells are reset, so the stored profile is fully the
            // default one.
            XmlHelper.getInstance().WriteProfile(MainPage.getInstance().iProfileIndex, m_keyAssignmentInfo);
            SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_PROFILE_SWITCH, "");
            // The pool work item only queues the UI reset on the control's dispatcher with
            // BeginInvoke. It runs after the Default click handler has returned, so the overlay it
            // hides has already been made visible.
            ThreadPool.QueueUserWorkItem(new WaitCallback((o) =>
            {
                this.Dispatcher.BeginInvoke(new Action(delegate()
                {
                    for (int i = 0; i < COL; i++)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            updateSelectedMode(i, j);
                        }
                    }
                    // Clears the assignment dialog's inputs so they show no selection left over
                    // from before the reset.
                    Customize_KeyAssignment.getInstance().tbKeyboardFunc.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().cbMouseFunc.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().rbLaunchPro.IsChecked = false;
                    Customize_KeyAssignment.getInstance().rbLaunchWeb.IsChecked = false;
                    Customize_KeyAssignment.getInstance().cbAssignMacro.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().tbProgramPath.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().tbWebUrl.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().cbMultimedia.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().cbWinShortcut.SelectedIndex = -1;
                    btnSave.IsEnabled = false; // button set diable after "Default" button click
                    Loadinganimation.Visibility = Visibility.Hidden; // Hide the loading animation	
                }));
            }));
        }

        /// <summary>
        /// Runs on its own thread after Save. The first pass clears on the device every key that
        /// has something to undo. The second pass applies each cell with execueChange and copies it
        /// into the profile with saveChange. Then the profile is written, the agent is notified,
        /// and Save is disabled and the overlay hidden through the dispatcher. The passes run in
        /// this order so the first pass's 0xff calls come before the mappings the second pass sets.
        /// </summary>
        private void SaveThread()
        {
            // Set when any key's selected mode is ACTION; the profile switch message is then sent
            // a second time after writing.
            bool isCheckControlCenter = false;
            for (int i = 0; i < COL; i++)
            {
                // For each cell, notes ACTION mode and sends 0xff if the edited state holds a
                // keyboard code, mouse code, launch or disable value, or if the saved entry
                // records a launch.
                for (int j = 0; j < 8; j++)
                {
                    // Check current key is control center key.
                    if (KeyAssignment.getInstance().iSelectedMode[i, j] == (int)ProtocolInfo.KeyName.ACTION)
                        isCheckControlCenter = true;

                    //cancel all non-empty keys before set the assignment.
                    if ((KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1) || (KeyAssignment.getInstance().iMsFuncKeyCode[i, j] != -1)
                        || (KeyAssignment.getInstance().iLaunch[i, j] != -1) || (m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunch != "-1")
                        || (KeyAssignment.getInstance().iDisable[i, j] > 0))
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xff);

                    // Macro and shortcut are checked against the saved entry, not the edited
                    // arrays, so a key that held a macro on the device is cleared even after the
                    // dialog removed it. A key that matches several checks gets the same 0xff call
                    // more than once.
                    int _macroIndex = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strAssignedMacro);
                    if (_macroIndex != -1)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xff);

                    int _winShortCut = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[8 * i + j].strWindowsShortcuts);
                    if (_winShortCut != -1)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xff);   
                }
            }
            
            // execueChange runs before saveChange for each cell, because execueChange cancels the
            // macro index still stored in that cell's profile entry.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                        execueChange(i, j);
                    saveChange(i, j);
                }
            }
            
            // Written once after all cells are applied; the agent message that follows carries an
            // empty string.
            XmlHelper.getInstance().WriteProfile(MainPage.getInstance().iProfileIndex, m_keyAssignmentInfo);
            SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_PROFILE_SWITCH, "");
            if (isCheckControlCenter)
                SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_PROFILE_SWITCH, "");

            // Same hand-off as in LoadDefaultThread: the UI updates are queued on the dispatcher,
            // so they run on the control's own thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback((o) =>
            {
                this.Dispatcher.BeginInvoke(new Action(delegate()
                {
                    btnSave.IsEnabled = false;
                    Loadinganimation.Visibility = Visibility.Hidden;// Hide the loading animation	
                }));
            }));
        }
        
        /// <summary>
        /// One click handler for Save, Default and every key button, told apart by comparing the
        /// sender's reference. Any exception is logged and the click otherwise does nothing.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                // Save: each gaming mode box sends "1" or "0" to the agent and stores the same
                // value in the INI, where LoadProfile reads it back. An unchecked or indeterminate
                // box counts as "0".
                if (sender == btnSave)
                {
                    if (ckAltF4.IsChecked == true)
                    {
                        SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_DISABLE_ALT4, "1");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "1");
                    }
                    else
                    {
                        SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_DISABLE_ALT4, "0");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "0");
                    }

                    if (ckAltTab.IsChecked == true)
                    {
                        SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_DISABLE_ALTTAB, "1");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "1");
                    }
                    else
                    {
                        SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_DISABLE_ALTTAB, "0");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "0");
                    }

                    // Shown before the thread starts, so SaveThread's dispatcher callback finds it
                    // visible when it hides it.
                    Loadinganimation.Visibility = Visibility.Visible;// show the loading animation	
                    Thread th = new Thread(new ThreadStart(SaveThread));
                    th.Start();
                }
                else if (sender == btnDefault)
                {

                    // Default: the check boxes and four flags are cleared, and the agent gets "0"
                    // for each of the four messages below before the profile reset starts. The INI
                    // values are not changed on this path.
                    ckAltF4.IsChecked = false;
                    ckAltTab.IsChecked = false;
                    bAltF4 = false;
                    bAltTab = false;
                    bFan = false;
                    bWin = false;

                    SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_DISABLE_ALT4, "0");
                    SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_DISABLE_ALTTAB, "0");
                    SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_FAN_TURBO, "0");
                    SendDataToAgent.getInstance().SendCopyData((int)ProtocolInfo.COPYDATA.CYBELIO_DISABLE_WIN, "0");

                    Thread th = new Thread(new ThreadStart(LoadDefaultThread));
                    th.Start();
                    // Set after the thread starts. The worker's hide is queued on this same
                    // dispatcher and cannot run before this handler returns, so the overlay still
                    // ends up hidden.
                    Loadinganimation.Visibility = Visibility.Visible;// show the loading animation	
                }
                else
                {
                    // Any other sender is treated as a key button: the popup mask is shown first
                    // and then the matching cell is searched.
                    ImPopup_mask.Visibility = Visibility.Visible;
                    int index = 0;
                    for (int i = 0; i < COL; i++)  //i pointed to column number
                    {
                        // All 128 cells are compared by reference. break leaves only the row loop,
                        // so the column loop keeps scanning, but no second button matches.
                        for (int j = 0; j < ROW; j++) //j pointed to the row number
                        {
                            if (sender == btnKey[i, j]) //when the assigned button was clicked
                            {
                                // Listed names get a fixed label, some split over two lines with
                                // \n and leading spaces, and a length of 15. Names kept as they
                                // are, such as Scroll lock, Page Down, Num Lock, Num Enter,
                                // Backspace and Caps Lock, also get 15. Any name not listed passes
                                // through unchanged with 20. For example, "Pause/Break" becomes
                                // "Pause\nBreak" with 15.
                                string itemContent = ConvertKeyName(i, j);
                                // Length used for every listed name; only the final else changes
                                // it to 20.
                                int iContentLength = 15;

                                string ContentShow;

                                if (itemContent == "SysRq/PrtSc")
                                    ContentShow = "SysRq\n PrtSc";
                                
                                else if (itemContent == "Scroll lock")
                                    ContentShow = "Scroll lock";
                                
                                else if (itemContent == "Pause/Break")
                                    ContentShow = "Pause\nBreak";

                                else if (itemContent == "Page Down")
                                    ContentShow = "Page Down";

                                else if (itemContent == "Up Arrow")
                                    ContentShow = "   Up\nArrow";

                                else if (itemContent == "Left Arrow")
                                    ContentShow = "  Left\nArrow";

                                else if (itemContent == "Down Arrow")
                                    ContentShow = "Down\nArrow";

                                else if (itemContent == "Right Arrow")
                                    ContentShow = " Right\nArrow";

                                else if (itemContent == "Num Lock")
                                    ContentShow = "Num Lock";

                                else if (itemContent == "Num Enter")
                                    ContentShow = "Num Enter";

                                else if (itemContent == "Volume Up")
                                    ContentShow = "Volume\n     Up";

                                else if (itemContent == "Volume Down")
                                    ContentShow = "Volume\n  Down";

                                else if (itemContent == "Volume Mute")
                                    ContentShow = "Volume\n   Mute";

                                else if (itemContent == "Next Track")
                                    ContentShow = "Next\nTrack";

                                else if (itemContent == "Previous Track")
                                    ContentShow = "Previous\n   Track";

                                else if (itemContent == "Play/Pause")
                                    ContentShow = "  Play\nPause";

                                else if (itemContent == "Backspace")
                                    ContentShow = "Backspace";

                                else if (itemContent == "Caps Lock")
                                    ContentShow = "Caps Lock";

                                else
                                {
                                    ContentShow = itemContent;
                                    iContentLength = 20;
                                }

                                // Passes the key name, the cell, the display label and its length
                                // to the dialog, then shows it.
                                Customize_KeyAssignment.getInstance().SetKeyInfo(ConvertKeyName(i, j), i, j, ContentShow, iContentLength);
                                Customize_KeyAssignment.getInstance().ShowDialog();
                                break;

                            }
                            index++;
                        }
                    }

                }
            }
            catch(Exception ex)
            {
                OutputDebugString("[CybeLio][Customize][OnClick] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Enables Save when either gaming mode check box raises this event; other senders change
        /// nothing.
        /// </summary>
        private void OnCheck(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((sender == ckAltF4) || (sender == ckAltTab))
                {
                    btnSave.IsEnabled = true;
                }

                return;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize][OnCheck] Exception: " + ex.Message.ToString());
            }
        }
    }
}
