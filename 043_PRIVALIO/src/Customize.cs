/*
 * Shows the key remapping page: a layout image with transparent buttons laid over it, one for each
 * cell of a 16-column by 8-row key matrix. It also turns each cell's stored assignment into
 * Interface commands and saved profile data. Construction loads the current profile from XML into
 * the shared KeyAssignment cache, creates the buttons, and reads the layout bytes and the
 * macro-slot count. Each time the page becomes visible, MakeLayout picks an image, positions the
 * buttons for the 104 or 105 layout family and rebuilds every tooltip from the cache. Clicking a
 * key button passes its name and matrix position to the Customize_KeyAssignment panel. Save starts
 * SaveThread, which resets earlier mappings, applies each cell through execueChange and copies the
 * cache back with saveChange before writing the profile; Default starts LoadDefaultThread, which
 * clears every macro and mapping, and both threads end by posting UI updates to the dispatcher.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Threading;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Threading;

using System.IO;

namespace PRIVALIO
{
    /// <summary>
    /// Customize.xaml 的互動邏輯
    /// </summary>
    public partial class Customize : UserControl
    {
        #region constant variable
        /// <summary>
        /// COL and ROW size the key matrix: 16 columns by 8 rows gives 128 cells. Every per-key
        /// array here and in KeyAssignment is indexed [column, row], and the flat profile list uses
        /// column*8+row, so column 3, row 5 is entry 29. The literal 8 in those index expressions
        /// has to stay equal to ROW, or cells would map onto the wrong profile entries.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;
        #endregion

        #region private variable

        /// <summary>
        /// Set by the constructor to the first Customize that is built; getInstance keeps its own
        /// reference in m_instance, which it creates on its first call.
        /// </summary>
        private static Customize instance;
        private static Customize m_instance = null;

        /// <summary>
        /// Win32 call that writes a string to an attached debugger; every catch block in this class
        /// logs its exception message through it.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// One transparent button per matrix cell. MakeKey creates all 128, and the layout methods
        /// give each visible key its position and size; a cell that no layout method places stays
        /// collapsed and cannot be clicked.
        /// </summary>
        private Button[,] btnKey = new System.Windows.Controls.Button[COL, ROW];
		/// <summary>
		/// Tooltips created by MakeKey; updateSelectedMode later gives each button a newly built
		/// ToolTip, so these first objects are only shown until the first layout pass.
		/// </summary>
		private ToolTip[,] tipKey = new System.Windows.Controls.ToolTip[COL, ROW];
		/// <summary>
		/// Number of macro slots per profile, read through Protocol in the constructor; it stays 0
		/// if that query returns false or an earlier step throws. Windows shortcut macros use slots
		/// counted down from the top, slot = SIZE_MACRO_EACH_PROFILE - 1 - shortcutIndex, so with
		/// 32 slots shortcut 0 lands in slot 31 and shortcut 5 in slot 26.
		/// </summary>
		public int SIZE_MACRO_EACH_PROFILE = 0;
        /// <summary>
        /// Two layout bytes: index 0 selects the layout family (1 and 2 are handled) and index 1 a
        /// regional variant. They are re-read in the constructor, in MakeLayout and on each show,
        /// and ConvertKeyName and ConvertVirtualKeyCode look only at the copy held here.
        /// </summary>
        private byte[] m_bLayoutType;
        private string m_strLayout = string.Empty;
        private int m_iLayoutType = 0;

        /// <summary>
        /// Gaming-mode flags; the Default button sets all four back to false together with the
        /// checkboxes.
        /// </summary>
        public bool bAltTab = false;
        public bool bAltF4 = false;
        public bool bWin = false;
        public bool bFan = false;

        #endregion public variable

        /// <summary>
        /// Loading overlay added to MainCanvas by the constructor; OnClick makes it visible when a
        /// save or reset starts, and the worker thread's dispatched callback collapses it again.
        /// </summary>
        public LoadingAnimation Loadinganimation = new LoadingAnimation();

        /// <summary>
        /// Profile read from XML for the current profile index. Between saves it also holds the
        /// last saved state: SaveThread and execueChange read its old macro, launch and shortcut
        /// values to undo them before saveChange overwrites each entry with the cache.
        /// </summary>
        private KeyAssignmentInfo m_keyAssignmentInfo = null;

        #region public static variable
        /// <summary>
        /// Returns one shared Customize, creating it on the first call; because the constructor
        /// builds WPF controls, that first call has to be made on the UI thread.
        /// </summary>
        public static Customize getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize();

            return m_instance;
        }
        #endregion public static variable

        #region init
        /// <summary>
        /// The order of steps matters: InitializeComponent must run before anything touches named
        /// elements, LoadProfile fills the KeyAssignment cache and checkboxes, MakeKey creates the
        /// buttons that MakeLayout later positions, and the layout bytes must be set before any
        /// tooltip calls ConvertKeyName. An exception at any step is logged and skips every step
        /// after it; for example, SIZE_MACRO_EACH_PROFILE then stays 0.
        /// </summary>
        public Customize()
        {
            try
            {
                InitializeComponent();

                // Only the first constructed instance is stored in this static field; later
                // constructions leave it unchanged.
                if (instance == null)
                    instance = this;

                // The layout is not built here; buttons stay collapsed until the control first
                // becomes visible and the handler calls MakeLayout.
                IsVisibleChanged += _IsVisibleChanged;

                LoadProfile();

                MakeKey();

                // Read here so that ConvertKeyName already works before the first visibility
                // change.
                m_bLayoutType = Interface.getInstance().getPRIVALIOLayout();

                // Only a holder for the out argument below; getConstantValue replaces its starting
                // value.
                ProtocolInfo _info = new ProtocolInfo();
                
                // Gives the key assignment panel z-order 98; the loading overlay below uses 115,
                // so when both share a canvas the overlay draws above the panel.
                Canvas.SetZIndex(Customize_KeyAssignment.getInstance(), 98);

                // Negative offsets shift the overlay up and left of MainCanvas's origin. It starts
                // collapsed and is shown only while a save or reset thread runs.
                Canvas.SetLeft(Loadinganimation, -73);
                Canvas.SetTop(Loadinganimation, -160);
                MainCanvas.Children.Add(Loadinganimation);
                Canvas.SetZIndex(Loadinganimation, 115);
                Loadinganimation.Visibility = Visibility.Collapsed;

                // The macro slots of a profile: the last ones hold the Windows shortcuts (execueChange).
                if (Protocol.getInstance().getConstantValue((int)Command.GetConstantValue_All, out _info))
                    SIZE_MACRO_EACH_PROFILE = _info.constantValue.byteSizeMacroEachProfile;
            }
            catch (Exception exError)
            {
                // Only the message is logged; the control stays in whatever partly built state the
                // failed step left, and later calls such as ConvertKeyName may then throw in their
                // own handlers.
                OutputDebugString("[PRIVALIO][Customize] Exception: " + exError.Message.ToString());
            }
        }
        #endregion init

        /// <summary>
        /// Returns the display name for a matrix cell from one of the KeyTable name tables. Only
        /// layout family 2 can pick a regional table: variants 3, 4, 5, 7, 8, 11, 12, 15 and 18 use
        /// their own tables, and every other variant falls through to KEY_NAME, including 9, whose
        /// branch is empty. Any other family always gets KEY_NAME. For example, bytes {2, 5} give
        /// KEY_NAME_FR[col, row], while {1, 5} give KEY_NAME[col, row].
        /// </summary>
        public string ConvertKeyName(int iCol, int iRow)
        {
            #region TUF Keyboard
            // When the family byte is not 2, index 1 is never read, so one byte is enough in that
            // case; a null or empty array throws here.
            if (m_bLayoutType[0] == 2)//TUF Keyboard
            {
                if (m_bLayoutType[1] == 1)//Arabic
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 2)//Brazil
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 6)//Canada
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 9)//japan
                {
                }
                else if (m_bLayoutType[1] == 10)//Ukrainian
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 13)//Hebrew
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 14)//Russian
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 16)//Taiwan
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 17)//Thai
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 22)//Korean
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 23)//South korean
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 3)//GK
                {
                    return KeyTable.KEY_NAME_DE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 4)//UK
                {
                    if (m_bLayoutType[0] == 2)
                        return KeyTable.KEY_NAME_UK[iCol, iRow];
                    else
                        return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 5)//France
                {
                    return KeyTable.KEY_NAME_FR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 7)//Hungary
                {
                    return KeyTable.KEY_NAME_HU[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 8)//Italy
                {
                    return KeyTable.KEY_NAME_IT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 11)//Nordic
                {
                    return KeyTable.KEY_NAME_NO[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 12)//Portugal
                {
                    return KeyTable.KEY_NAME_PT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 15)//Spaish
                {
                    return KeyTable.KEY_NAME_ES[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 18)//Turkey
                {
                    return KeyTable.KEY_NAME_TR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 25)//Hong Kong
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 24)//Iceland
                {
                    return KeyTable.KEY_NAME[iCol, iRow];
                }
            }
            #endregion TUF Keyboard
            // Result for family 1, unknown families and every variant without its own table.
            return KeyTable.KEY_NAME[iCol, iRow];
        }

        /// <summary>
        /// Uses the same selection as ConvertKeyName but reads the VIRTUAL_KEY_CODE tables and
        /// returns the numeric code for a cell. Variants 9, 10, 24 and 25 have empty branches here
        /// and fall through to the default table, which gives the same result as the branches that
        /// return VIRTUAL_KEY_CODE explicitly. For example, {2, 8} returns VIRTUAL_KEY_CODE_IT[col,
        /// row].
        /// </summary>
        public int ConvertVirtualKeyCode(int iCol, int iRow)
        {
            #region TUF Keyboard
            if (m_bLayoutType[0] == 2)//TUF Keyboard
            {
                if (m_bLayoutType[1] == 1)//Arabic
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 2)//Brazil
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 6)//Canada
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 9)//Thai
                {
                }
                else if (m_bLayoutType[1] == 10)//Ukrainian
                {
                }
                else if (m_bLayoutType[1] == 13)//Hebrew
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 14)//Russian
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 16)//Taiwan
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 17)//Thai
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 22)//Korean
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 23)//South korean
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 3)//GK
                {
                    return KeyTable.VIRTUAL_KEY_CODE_DE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 4)//UK
                {
                    if (m_bLayoutType[0] == 2)
                        return KeyTable.VIRTUAL_KEY_CODE_UK[iCol, iRow];
                    else
                        return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 5)//France
                {
                    return KeyTable.VIRTUAL_KEY_CODE_FR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 7)//Hungary
                {
                    return KeyTable.VIRTUAL_KEY_CODE_HU[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 8)//Italy
                {
                    return KeyTable.VIRTUAL_KEY_CODE_IT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 11)//Nordic
                {
                    return KeyTable.VIRTUAL_KEY_CODE_NO[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 12)//Portugal
                {
                    return KeyTable.VIRTUAL_KEY_CODE_PT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 15)//Spaish
                {
                    return KeyTable.VIRTUAL_KEY_CODE_ES[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 18)//Turkey
                {
                    return KeyTable.VIRTUAL_KEY_CODE_TR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 25)//Hong Kong
                {
                }
                else if (m_bLayoutType[1] == 24)//Iceland
                {
                }
            }
            #endregion TUF Keyboard

            // Default table for every case not returned above.
            return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
        }

        #region Make Layout
        /// <summary>
        /// Rebuilds the visual layout in four steps. It collapses all 23 layout images, re-reads
        /// the layout bytes, shows one image for the detected family and variant, and positions and
        /// shows the key buttons for that family; it then refreshes every cell's tooltip. Families
        /// other than 1 and 2 leave all images collapsed and move no button, but the tooltip loop
        /// still runs.
        /// </summary>
        private void MakeLayout()
        {
            //hide all images, then show required layout image
            Img_Layout_Default_104.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_Default_105.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_104_AR.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_104_CA.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_104_HE.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_104_KR.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_104_RU.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_104_TH.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_104_TW.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_104_UA.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_CZ.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_ES.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_FR.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_DE.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_HU.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_IT.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_NO.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_PT.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_CH.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_TR.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_UK.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_WB.Visibility = System.Windows.Visibility.Collapsed;
            Img_Layout_105_IS.Visibility = System.Windows.Visibility.Collapsed;

            // Read again so that a layout change since construction is picked up before the image
            // is chosen.
            m_bLayoutType = Interface.getInstance().getPRIVALIOLayout();

            // Family 1 uses the 104-key image set and coordinates; any variant not listed below
            // falls to the default 104 image.
            if (m_bLayoutType[0] == 1)
            {
                #region 1. TUF Keyboard 104 Layout
                if (m_bLayoutType[1] == 1)//Arabic
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 2)//Brazil
                {
                    Img_Layout_104_AR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 6)//Canada
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 9)//Thai
                {
                    Img_Layout_104_TH.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 10)//Ukrainian
                {
                    Img_Layout_104_UA.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 13)//Hebrew
                {
                    Img_Layout_104_HE.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 14)//Russian
                {
                    Img_Layout_104_RU.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 16)//Taiwan
                {
                    Img_Layout_104_TW.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 17)//Thai
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 22)//Korean
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 23)//South korean
                {
                    Img_Layout_104_KR.Visibility = Visibility.Visible;
                }   
                else
                    Img_Layout_Default_104.Visibility = Visibility.Visible;

                // Six row methods and then the keypad. Each only sets the position, size and
                // visibility of the cells it lists, so a cell that none of them lists keeps its
                // earlier state.
                SetKeyCoordinates_Row1_104();
                SetKeyCoordinates_Row2_104();
                SetKeyCoordinates_Row3_104();
                SetKeyCoordinates_Row4_104();
                SetKeyCoordinates_Row5_104();
                SetKeyCoordinates_Row6_104();
                ShowKeyPad_104();
                #endregion 1. TUF Keyboard 104 Layout
            }
            else if (m_bLayoutType[0] == 2)
            {
                #region 2. TUF Keyboard 105 Layout
                // Family 2 uses the 105-key image set; a variant without a listed image, 4 for
                // example, shows the default 105 image.
                if (m_bLayoutType[1] == 3)//GK
                {
                    Img_Layout_105_DE.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 5)//France
                {
                    Img_Layout_105_FR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 7)//Hungary
                {
                    Img_Layout_105_HU.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 8)//Italy
                {
                    Img_Layout_105_IT.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 11)//Nordic
                {
                    Img_Layout_105_NO.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 12)//Portugal
                {
                    Img_Layout_105_PT.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 15)//Spaish
                {
                    Img_Layout_105_ES.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 18)//Turkey
                {
                    Img_Layout_105_TR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 21)//CZE
                {
                    Img_Layout_105_CZ.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 20)//SW/GE
                {
                    Img_Layout_105_CH.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 19)//UK Wireless
                {
                    Img_Layout_105_WB.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 24)//Iceland
                {
                    Img_Layout_105_IS.Visibility = Visibility.Visible;
                }
                else//UK
                {
                    Img_Layout_Default_105.Visibility = Visibility.Visible;
                }

                // The 105 row methods differ from the 104 ones in a few cells: a tall [7,7] at the
                // end of row 3, [10,3] in row 4, an extra [3,6] in row 5, and shifted positions
                // for the bottom-row cells right of the Space cell.
                SetKeyCoordinates_Row1_105();
                SetKeyCoordinates_Row2_105();
                SetKeyCoordinates_Row3_105();
                SetKeyCoordinates_Row4_105();
                SetKeyCoordinates_Row5_105();
                SetKeyCoordinates_Row6_105();
                ShowKeyPad_105();
                #endregion 2. TUF Keyboard 105 Layout
            }

            // Tooltips are rebuilt for all 128 cells, collapsed ones included, so each reflects
            // the current cache and the layout's key names.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    updateSelectedMode(i, j);
                }
            }
        }
        #endregion Make Layout

        #region Form Events
        /// <summary>
        /// Fires on every show and hide, and only a show rebuilds the layout. Cache edits and
        /// layout-byte changes therefore appear the next time the page is shown. Any exception, for
        /// example from a template without the named parts, is logged and leaves the previous
        /// layout as it was.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue carries the new IsVisible value, boxed as a bool.
                if ((bool)e.NewValue)
                {
                    ProtocolInfo _info = new ProtocolInfo();
                    m_bLayoutType = Interface.getInstance().getPRIVALIOLayout();
                    MakeLayout();
                }
                else
                {
                }
            }
            catch (Exception exError)
            {
                OutputDebugString("[PRIVALIO][Customize][_IsVisibleChanged] Exception: " + exError.Message.ToString());
            }
        }
        #endregion Form Events

        #region Private Method

        /// <summary>
        /// Sets the checkboxes from the INI file and fills the KeyAssignment cache from the XML
        /// profile of the current profile index. Entries are copied column by column (column i,
        /// rows 0 to 7, entry i*8+j), and the first null entry ends the method, leaving that cell
        /// and every later one with whatever the cache held before. Numeric fields go through
        /// Convert.ToInt32, which turns a null string into 0 and throws FormatException for text
        /// that is not a number, such as an empty string.
        /// </summary>
        public void LoadProfile()
        {         
            // Profile indexes start at 1; 0 or a negative index is raised to 1 before it is used
            // for the XML read.
            if (MainPage.getInstance().iProfileIndex < 1)
                MainPage.getInstance().iProfileIndex = 1;
            // Only a stored value of 1 checks a box; 0 or any other number unchecks it, and an
            // empty value throws FormatException out of this method.
            int iAltF4 = Convert.ToInt32(IniHelper.getInstance().getProfile("GAMING MODE", "AltF4"));
            int iAltTab = Convert.ToInt32(IniHelper.getInstance().getProfile("GAMING MODE", "AltTab"));

            if (iAltF4 == 1)
                ckAltF4.IsChecked = true;
            else
                ckAltF4.IsChecked = false;
            if (iAltTab == 1)
                ckAltTab.IsChecked = true;
            else
                ckAltTab.IsChecked = false;

            // The same object is kept in m_keyAssignmentInfo and later written back by SaveThread
            // and LoadDefaultThread, so its entries double as the last saved state.
            m_keyAssignmentInfo = XmlHelper.getInstance().ReadProfile(MainPage.getInstance().iProfileIndex);

            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    // The list is indexed up to COL*ROW-1 until the first null entry; a list
                    // shorter than that makes the indexer throw.
                    if (m_keyAssignmentInfo.keyAssignmentList[i * 8 + j] == null)
                        return;
                    else
                    {
                        // Fourteen fields per cell are copied. strKeyboardFuncKeyLocation becomes
                        // the keyboard function's key code, and strSelectedMode picks which group
                        // of fields is active, 0 to 7 as updateSelectedMode reads them.
                        KeyAssignment.getInstance().strKbFunc[i, j] = m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strKeyboardFunc;
                        KeyAssignment.getInstance().iKbFuncKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strKeyboardFuncKeyLocation);
                        KeyAssignment.getInstance().iMsFunc[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMouseFunc);
                        KeyAssignment.getInstance().iMsFuncKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMouseFuncKey);
                        KeyAssignment.getInstance().iAssignedMacro[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strAssignedMacro);
                        KeyAssignment.getInstance().strAssignedMacroName[i, j] = m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strAssignedMacroName;
                        KeyAssignment.getInstance().iLaunch[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunch);
                        KeyAssignment.getInstance().strLaunchProgram[i, j] = m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunchProgram;
                        KeyAssignment.getInstance().strLaunchWebsite[i, j] = m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunchWebsite;
                        KeyAssignment.getInstance().iMultimedia[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMultimedia);
                        KeyAssignment.getInstance().iMultimediaKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMultimediaKeyCode);
                        KeyAssignment.getInstance().iWindowsShortcuts[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strWindowsShortcuts);
                        KeyAssignment.getInstance().iDisable[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strDisable);
                        KeyAssignment.getInstance().iSelectedMode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strSelectedMode);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the 128 buttons and their tooltips once. They stay transparent so the layout
        /// image beneath shows the keys, and collapsed until a layout method places them.
        /// </summary>
        private void MakeKey()
        {
            int iIndex = 0;
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    btnKey[i, j] = new System.Windows.Controls.Button();
                    tipKey[i, j] = new System.Windows.Controls.ToolTip();
                    // Opacity 0 keeps the button unseen but still clickable and hit-testable,
                    // unlike Hidden or Collapsed.
                    btnKey[i, j].Opacity = 0;
                    // FindResource throws if no resource has this key; the constructor's catch
                    // then logs it, and the remaining buttons and constructor steps are skipped.
                    tipKey[i, j].Style = this.FindResource("TooltipStyle_101x100_Up_Black") as Style;
                    btnKey[i, j].Visibility = System.Windows.Visibility.Collapsed;
                    btnKey[i, j].ToolTip = tipKey[i, j];
                    // 20 by 20 is the starting size; the layout methods widen or heighten
                    // particular cells to match larger keys in the image.
                    btnKey[i, j].Width = 20;
                    btnKey[i, j].Height = 20;
                    // Key buttons share OnClick with Save and Default; OnClick tells them apart by
                    // comparing sender references.
                    btnKey[i, j].Click += new RoutedEventHandler(OnClick);
                    btnKey[i, j].MouseEnter += OnMouseEnter;
                    btnKey[i, j].MouseLeave += OnMouseLeave;
                    // Children are added in column-major order, so where two buttons overlap, the
                    // later cell draws above and takes the click.
                    MainCanvas.Children.Add(btnKey[i, j]);
                    iIndex++;
                }
            }
        }

        /// <summary>
        /// Places the top row at y = 125. Matrix cells do not follow screen rows: cells from matrix
        /// rows 6 and 7 and from column 11 sit in this row. The F-key cells step 32 px within a
        /// group (263, 295, 327, 359), with wider gaps between groups (359 to 413).
        /// </summary>
        private void SetKeyCoordinates_Row1_104()
        {
            int iTop = 125;
            //ESC
            Canvas.SetLeft(btnKey[0, 0], 208);      
            Canvas.SetTop(btnKey[0, 0], iTop);
            btnKey[0, 0].Visibility = Visibility.Visible;
            //F1
            Canvas.SetLeft(btnKey[1, 0], 263);      
            Canvas.SetTop(btnKey[1, 0], iTop); 
            btnKey[1, 0].Visibility = Visibility.Visible;
            //F2
            Canvas.SetLeft(btnKey[2, 0], 295);      
            Canvas.SetTop(btnKey[2, 0], iTop);
            btnKey[2, 0].Visibility = Visibility.Visible;
            //F3
            Canvas.SetLeft(btnKey[3, 0], 327);      
            Canvas.SetTop(btnKey[3, 0], iTop);    
            btnKey[3, 0].Visibility = Visibility.Visible;
            //F4
            Canvas.SetLeft(btnKey[4, 0], 359);      
            Canvas.SetTop(btnKey[4, 0], iTop);
            btnKey[4, 0].Visibility = Visibility.Visible;
            //F5
            Canvas.SetLeft(btnKey[5, 0], 413);      
            Canvas.SetTop(btnKey[5, 0], iTop);  
            btnKey[5, 0].Visibility = Visibility.Visible;
            //F6
            Canvas.SetLeft(btnKey[6, 0], 445);      
            Canvas.SetTop(btnKey[6, 0], iTop);
            btnKey[6, 0].Visibility = Visibility.Visible;
            //F7
            Canvas.SetLeft(btnKey[7, 0], 477);      
            Canvas.SetTop(btnKey[7, 0], iTop);
            btnKey[7, 0].Visibility = Visibility.Visible;
            //F8
            Canvas.SetLeft(btnKey[8, 0], 509);      
            Canvas.SetTop(btnKey[8, 0], iTop);           
            btnKey[8, 0].Visibility = Visibility.Visible;
            //F9
            Canvas.SetLeft(btnKey[9, 0], 565);      
            Canvas.SetTop(btnKey[9, 0], iTop);
            btnKey[9, 0].Visibility = Visibility.Visible;
            //F10
            Canvas.SetLeft(btnKey[10, 0], 597);      
            Canvas.SetTop(btnKey[10, 0], iTop);        
            btnKey[10, 0].Visibility = Visibility.Visible;
            //R-Ctrl
            Canvas.SetLeft(btnKey[5, 6], 629);      
            Canvas.SetTop(btnKey[5, 6], iTop);
            btnKey[5, 6].Visibility = Visibility.Visible;
            //R-Alt
            Canvas.SetLeft(btnKey[5, 7], 661);         
            Canvas.SetTop(btnKey[5, 7], iTop);
            btnKey[5, 7].Visibility = Visibility.Visible;
            //F11
            Canvas.SetLeft(btnKey[11, 0], 700);      
            Canvas.SetTop(btnKey[11, 0], iTop);            
            btnKey[11, 0].Visibility = Visibility.Visible;
            //F12
            Canvas.SetLeft(btnKey[11, 1], 732);      
            Canvas.SetTop(btnKey[11, 1], iTop);
            btnKey[11, 1].Visibility = Visibility.Visible;
            //Del
            Canvas.SetLeft(btnKey[11, 2], 764);      
            Canvas.SetTop(btnKey[11, 2], iTop);        
            btnKey[11, 2].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Second row at y = 170. Cells [0,6] and [0,7] sit between the first cell and the digit
        /// cells, and the digit cells step about 32 px from x 307 to 596.
        /// </summary>
        private void SetKeyCoordinates_Row2_104()
        {
            int iTop = 170;
            //~
            Canvas.SetLeft(btnKey[0, 1], 208);               
            Canvas.SetTop(btnKey[0, 1], iTop);   
            btnKey[0, 1].Visibility = Visibility.Visible;    
            //R-Win
            Canvas.SetLeft(btnKey[0, 6], 241);      
            Canvas.SetTop(btnKey[0, 6], iTop);
            btnKey[0, 6].Visibility = Visibility.Visible;   
            //Menu
            Canvas.SetLeft(btnKey[0, 7], 275);
            Canvas.SetTop(btnKey[0, 7], iTop);
            btnKey[0, 7].Visibility = Visibility.Visible;   
            //1
            Canvas.SetLeft(btnKey[1, 1], 307);               
            Canvas.SetTop(btnKey[1, 1], iTop);
            btnKey[1, 1].Visibility = Visibility.Visible;
            //2
            Canvas.SetLeft(btnKey[2, 1], 340);      
            Canvas.SetTop(btnKey[2, 1], iTop);
            btnKey[2, 1].Visibility = Visibility.Visible;
            //3
            Canvas.SetLeft(btnKey[3, 1], 373);      
            Canvas.SetTop(btnKey[3, 1], iTop);
            btnKey[3, 1].Visibility = Visibility.Visible;
            //4
            Canvas.SetLeft(btnKey[4, 1], 404);      
            Canvas.SetTop(btnKey[4, 1], iTop);    
            btnKey[4, 1].Visibility = Visibility.Visible;
            //5
            Canvas.SetLeft(btnKey[5, 1], 436);      
            Canvas.SetTop(btnKey[5, 1], iTop);     
            btnKey[5, 1].Visibility = Visibility.Visible;
            //6
            Canvas.SetLeft(btnKey[6, 1], 468);      
            Canvas.SetTop(btnKey[6, 1], iTop);  
            btnKey[6, 1].Visibility = Visibility.Visible;
            //7
            Canvas.SetLeft(btnKey[7, 1], 500);
            Canvas.SetTop(btnKey[7, 1], iTop);                
            btnKey[7, 1].Visibility = Visibility.Visible;
            //8
            Canvas.SetLeft(btnKey[8, 1], 532);      
            Canvas.SetTop(btnKey[8, 1], iTop);                  
            btnKey[8, 1].Visibility = Visibility.Visible;
            //9
            Canvas.SetLeft(btnKey[9, 1], 564);      
            Canvas.SetTop(btnKey[9, 1], iTop);    
            btnKey[9, 1].Visibility = Visibility.Visible;
            //0
            Canvas.SetLeft(btnKey[10, 1], 596);      
            Canvas.SetTop(btnKey[10, 1], iTop);                     
            btnKey[10, 1].Visibility = Visibility.Visible;

            //=
            btnKey[6, 7].Width = 50;
            // Cell [6,7] is widened to 50 px so that it covers x 630 to 680, the wider key drawn
            // there.
            Canvas.SetLeft(btnKey[6, 7], 630);      
            Canvas.SetTop(btnKey[6, 7], iTop);
            btnKey[6, 7].Visibility = Visibility.Visible;
            //Backspace
            Canvas.SetLeft(btnKey[8, 6], 700);      
            Canvas.SetTop(btnKey[8, 6], iTop);
            btnKey[8, 6].Visibility = Visibility.Visible;
            //INS
            Canvas.SetLeft(btnKey[9, 6], 732);      
            Canvas.SetTop(btnKey[9, 6], iTop);               
            btnKey[9, 6].Visibility = Visibility.Visible;
            //HOME
            Canvas.SetLeft(btnKey[11, 6], 764);      
            Canvas.SetTop(btnKey[11, 6], iTop);
            btnKey[11, 6].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Third row at y = 203, starting with a 40 px cell [0,2]; the letter cells then step about
        /// 32 px from x 258.
        /// </summary>
        private void SetKeyCoordinates_Row3_104()
        {
            int iTop = 203;
            //TAB
            btnKey[0, 2].Width = 40;  
            Canvas.SetLeft(btnKey[0, 2], 208); 
            Canvas.SetTop(btnKey[0, 2], iTop);
            btnKey[0, 2].Visibility = Visibility.Visible;
            //Q
            Canvas.SetLeft(btnKey[1, 6], 258);      
            Canvas.SetTop(btnKey[1, 6], iTop);   
            btnKey[1, 6].Visibility = Visibility.Visible;
            //W
            Canvas.SetLeft(btnKey[1, 7], 290);      
            Canvas.SetTop(btnKey[1, 7], iTop);  
            btnKey[1, 7].Visibility = Visibility.Visible;
            //E
            Canvas.SetLeft(btnKey[1, 2], 322);      
            Canvas.SetTop(btnKey[1, 2], iTop);    
            btnKey[1, 2].Visibility = Visibility.Visible;
            //R
            Canvas.SetLeft(btnKey[2, 2], 354);      
            Canvas.SetTop(btnKey[2, 2], iTop); 
            btnKey[2, 2].Visibility = Visibility.Visible;
            //T
            Canvas.SetLeft(btnKey[3, 2], 387);      
            Canvas.SetTop(btnKey[3, 2], iTop);            
            btnKey[3, 2].Visibility = Visibility.Visible;
            //Y
            Canvas.SetLeft(btnKey[4, 2], 419);      
            Canvas.SetTop(btnKey[4, 2], iTop);    
            btnKey[4, 2].Visibility = Visibility.Visible;
            //U
            Canvas.SetLeft(btnKey[5, 2], 452);      
            Canvas.SetTop(btnKey[5, 2], iTop); 
            btnKey[5, 2].Visibility = Visibility.Visible;
            //I
            Canvas.SetLeft(btnKey[6, 2], 484);      
            Canvas.SetTop(btnKey[6, 2], iTop);   
            btnKey[6, 2].Visibility = Visibility.Visible;
            //O
            Canvas.SetLeft(btnKey[7, 2], 516);      
            Canvas.SetTop(btnKey[7, 2], iTop);   
            btnKey[7, 2].Visibility = Visibility.Visible;
            //P
            Canvas.SetLeft(btnKey[8, 2], 548);      
            Canvas.SetTop(btnKey[8, 2], iTop);     
            btnKey[8, 2].Visibility = Visibility.Visible;
            //[
            Canvas.SetLeft(btnKey[9, 2], 580);      
            Canvas.SetTop(btnKey[9, 2], iTop);               
            btnKey[9, 2].Visibility = Visibility.Visible;
            //]
            Canvas.SetLeft(btnKey[10, 2], 612);      
            Canvas.SetTop(btnKey[10, 2], iTop);  
            btnKey[10, 2].Visibility = Visibility.Visible;
            //\
            btnKey[7, 6].Width = 40;
            // In the 104 layout, cell [7,6] fills x 644 to 684 at the end of this row; the 105
            // layout leaves [7,6] unplaced and puts the tall [7,7] at the same x instead.
            Canvas.SetLeft(btnKey[7, 6], 644);      
            Canvas.SetTop(btnKey[7, 6], iTop);    
            btnKey[7, 6].Visibility = Visibility.Visible;
            //Delete
            Canvas.SetLeft(btnKey[8, 7], 700);
            Canvas.SetTop(btnKey[8, 7], iTop);         
            btnKey[8, 7].Visibility = Visibility.Visible;
            //End
            Canvas.SetLeft(btnKey[9, 7], 732);      
            Canvas.SetTop(btnKey[9, 7], iTop);                    
            btnKey[9, 7].Visibility = Visibility.Visible;
            //Page up;
            Canvas.SetLeft(btnKey[11, 7], 764);      
            Canvas.SetTop(btnKey[11, 7], iTop); 
            btnKey[11, 7].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Fourth row at y = 235. The 104 layout ends it with a 60 px [7,7] at x 622, where the 105
        /// layout places [10,3] instead.
        /// </summary>
        private void SetKeyCoordinates_Row4_104()
        {
            int iTop = 235;
            //Caps
            btnKey[0, 3].Width = 45;
            Canvas.SetLeft(btnKey[0, 3], 208);            
            Canvas.SetTop(btnKey[0, 3], iTop);    
            btnKey[0, 3].Visibility = Visibility.Visible;
            //A
            Canvas.SetLeft(btnKey[2, 6], 265);      
            Canvas.SetTop(btnKey[2, 6], iTop);     
            btnKey[2, 6].Visibility = Visibility.Visible;            
            //S
            Canvas.SetLeft(btnKey[2, 7], 297);      
            Canvas.SetTop(btnKey[2, 7], iTop); 
            btnKey[2, 7].Visibility = Visibility.Visible;            
            //D
            Canvas.SetLeft(btnKey[1, 3], 329);      
            Canvas.SetTop(btnKey[1, 3], iTop);       
            btnKey[1, 3].Visibility = Visibility.Visible;          
            //F
            Canvas.SetLeft(btnKey[2, 3], 363);      
            Canvas.SetTop(btnKey[2, 3], iTop);
            btnKey[2, 3].Visibility = Visibility.Visible;            
            //G
            Canvas.SetLeft(btnKey[3, 3], 395);      
            Canvas.SetTop(btnKey[3, 3], iTop);                       
            btnKey[3, 3].Visibility = Visibility.Visible;
            //H
            Canvas.SetLeft(btnKey[4, 3], 427);      
            Canvas.SetTop(btnKey[4, 3], iTop);   
            btnKey[4, 3].Visibility = Visibility.Visible;            
            //J
            Canvas.SetLeft(btnKey[5, 3], 459);      
            Canvas.SetTop(btnKey[5, 3], iTop);    
            btnKey[5, 3].Visibility = Visibility.Visible;            
            //K
            Canvas.SetLeft(btnKey[6, 3], 491);      
            Canvas.SetTop(btnKey[6, 3], iTop); 
            btnKey[6, 3].Visibility = Visibility.Visible;            
            //L
            Canvas.SetLeft(btnKey[7, 3], 523);
            Canvas.SetTop(btnKey[7, 3], iTop);     
            btnKey[7, 3].Visibility = Visibility.Visible;
            //;
            Canvas.SetLeft(btnKey[8, 3], 556);      
            Canvas.SetTop(btnKey[8, 3], iTop);            
            btnKey[8, 3].Visibility = Visibility.Visible;            
            //:
            Canvas.SetLeft(btnKey[9, 3], 588);      
            Canvas.SetTop(btnKey[9, 3], iTop);     
            btnKey[9, 3].Visibility = Visibility.Visible;
            //#
            btnKey[7, 7].Width = 60;
            Canvas.SetLeft(btnKey[7, 7], 622);      
            Canvas.SetTop(btnKey[7, 7], iTop);    
            btnKey[7, 7].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Fifth row at y = 267: a 50 px [0,4], then [3,7] and the letter cells, and an 80 px
        /// [10,4]. [10,7] sits at x 732, above the bottom-row cell at the same x.
        /// </summary>
        private void SetKeyCoordinates_Row5_104()
        {
            int iTop = 267;
            //Left Shift
            btnKey[0, 4].Width = 50;
            Canvas.SetLeft(btnKey[0, 4], 208);    
            Canvas.SetTop(btnKey[0, 4], iTop);    
            btnKey[0, 4].Visibility = Visibility.Visible;
            //<
            Canvas.SetLeft(btnKey[3, 7], 282);
            Canvas.SetTop(btnKey[3, 7], iTop);    
            btnKey[3, 7].Visibility = Visibility.Visible;
            //Z
            Canvas.SetLeft(btnKey[1, 4], 315);      
            Canvas.SetTop(btnKey[1, 4], iTop);   
            btnKey[1, 4].Visibility = Visibility.Visible;           
            //X
            Canvas.SetLeft(btnKey[1, 5], 347);      
            Canvas.SetTop(btnKey[1, 5], iTop);    
            btnKey[1, 5].Visibility = Visibility.Visible;            
            //C
            Canvas.SetLeft(btnKey[2, 4], 379);      
            Canvas.SetTop(btnKey[2, 4], iTop);    
            btnKey[2, 4].Visibility = Visibility.Visible;            
            //V
            Canvas.SetLeft(btnKey[3, 4], 412);      
            Canvas.SetTop(btnKey[3, 4], iTop);
            btnKey[3, 4].Visibility = Visibility.Visible;            
            //B
            Canvas.SetLeft(btnKey[4, 4], 444);      
            Canvas.SetTop(btnKey[4, 4], iTop);      
            btnKey[4, 4].Visibility = Visibility.Visible;
            //N
            Canvas.SetLeft(btnKey[5, 4], 476);      
            Canvas.SetTop(btnKey[5, 4], iTop);   
            btnKey[5, 4].Visibility = Visibility.Visible;            
            //M
            Canvas.SetLeft(btnKey[6, 4], 508);      
            Canvas.SetTop(btnKey[6, 4], iTop);            
            btnKey[6, 4].Visibility = Visibility.Visible;            
            //<
            Canvas.SetLeft(btnKey[7, 4], 540);      
            Canvas.SetTop(btnKey[7, 4], iTop);        
            btnKey[7, 4].Visibility = Visibility.Visible;
            //>
            Canvas.SetLeft(btnKey[8, 4], 572);      
            Canvas.SetTop(btnKey[8, 4], iTop);           
            btnKey[8, 4].Visibility = Visibility.Visible;
            //Right Shift
            btnKey[10, 4].Width = 80;
            Canvas.SetLeft(btnKey[10, 4], 604);      
            Canvas.SetTop(btnKey[10, 4], iTop);                      
            btnKey[10, 4].Visibility = Visibility.Visible;
            //UP
            Canvas.SetLeft(btnKey[10, 7], 732);      
            Canvas.SetTop(btnKey[10, 7], iTop); 
            btnKey[10, 7].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Bottom row at y = 302. Several cells get explicit widths, the Space cell 160 px for
        /// example, so their hit areas match the wider keys in the image.
        /// </summary>
        private void SetKeyCoordinates_Row6_104()
        {
            int iTop = 302;
            //LEFT Ctrl
            btnKey[0, 5].Width = 40;
            Canvas.SetLeft(btnKey[0, 5], 208);      
            Canvas.SetTop(btnKey[0, 5], iTop);
            btnKey[0, 5].Visibility = Visibility.Visible;
            //Left Win
            btnKey[4, 6].Width = 30;
            Canvas.SetLeft(btnKey[4, 6], 260);      
            Canvas.SetTop(btnKey[4, 6], iTop);  
            btnKey[4, 6].Visibility = Visibility.Visible;
            //Left Alt
            btnKey[4, 7].Width = 30;
            Canvas.SetLeft(btnKey[4, 7], 300);      
            Canvas.SetTop(btnKey[4, 7], iTop);    
            btnKey[4, 7].Visibility = Visibility.Visible;
            //Space
            btnKey[3, 5].Width = 160;
            Canvas.SetLeft(btnKey[3, 5], 340);      
            Canvas.SetTop(btnKey[3, 5], iTop);
            btnKey[3, 5].Visibility = Visibility.Visible;
            //Left Fn
            btnKey[7, 5].Width = 30;
            Canvas.SetLeft(btnKey[7, 5], 518);      
            Canvas.SetTop(btnKey[7, 5], iTop);     
            btnKey[7, 5].Visibility = Visibility.Visible;
            //Empty
            btnKey[8, 5].Width = 30;
            Canvas.SetLeft(btnKey[8, 5], 558);      
            Canvas.SetTop(btnKey[8, 5], iTop);   
            // Cell [8,5] is given a position and size but left collapsed, so this layout has no
            // clickable area for it.
            btnKey[8, 5].Visibility = Visibility.Collapsed;
            //PgUp
            btnKey[9, 5].Width = 35;
            Canvas.SetLeft(btnKey[9, 5], 600);      
            Canvas.SetTop(btnKey[9, 5], iTop);               
            btnKey[9, 5].Visibility = Visibility.Visible;
            //PgDn
            btnKey[10, 5].Width = 35;
            Canvas.SetLeft(btnKey[10, 5], 650);      
            Canvas.SetTop(btnKey[10, 5], iTop);        
            btnKey[10, 5].Visibility = Visibility.Visible;
            //Left
            Canvas.SetLeft(btnKey[10, 6], 700);                    
            Canvas.SetTop(btnKey[10, 6], iTop);     
            btnKey[10, 6].Visibility = Visibility.Visible;
            //Down
            Canvas.SetLeft(btnKey[11, 5], 732);      
            Canvas.SetTop(btnKey[11, 5], iTop); 
            btnKey[11, 5].Visibility = Visibility.Visible;
            //Right
            Canvas.SetLeft(btnKey[11, 4], 764);      
            Canvas.SetTop(btnKey[11, 4], iTop);         
            btnKey[11, 4].Visibility = Visibility.Visible;
        }

        /***** 105*******/
        private void SetKeyCoordinates_Row1_105()
        {
            // The top-row positions match the 104 layout; the 105 differences are all in rows 3 to
            // 6.
            int iTop = 125;
            //ESC
            Canvas.SetLeft(btnKey[0, 0], 208);
            Canvas.SetTop(btnKey[0, 0], iTop);
            btnKey[0, 0].Visibility = Visibility.Visible;
            //F1
            Canvas.SetLeft(btnKey[1, 0], 263);
            Canvas.SetTop(btnKey[1, 0], iTop);
            btnKey[1, 0].Visibility = Visibility.Visible;
            //F2
            Canvas.SetLeft(btnKey[2, 0], 295);
            Canvas.SetTop(btnKey[2, 0], iTop);
            btnKey[2, 0].Visibility = Visibility.Visible;
            //F3
            Canvas.SetLeft(btnKey[3, 0], 327);
            Canvas.SetTop(btnKey[3, 0], iTop);
            btnKey[3, 0].Visibility = Visibility.Visible;
            //F4
            Canvas.SetLeft(btnKey[4, 0], 359);
            Canvas.SetTop(btnKey[4, 0], iTop);
            btnKey[4, 0].Visibility = Visibility.Visible;
            //F5
            Canvas.SetLeft(btnKey[5, 0], 413);
            Canvas.SetTop(btnKey[5, 0], iTop);
            btnKey[5, 0].Visibility = Visibility.Visible;
            //F6
            Canvas.SetLeft(btnKey[6, 0], 445);
            Canvas.SetTop(btnKey[6, 0], iTop);
            btnKey[6, 0].Visibility = Visibility.Visible;
            //F7
            Canvas.SetLeft(btnKey[7, 0], 477);
            Canvas.SetTop(btnKey[7, 0], iTop);
            btnKey[7, 0].Visibility = Visibility.Visible;
            //F8
            Canvas.SetLeft(btnKey[8, 0], 509);
            Canvas.SetTop(btnKey[8, 0], iTop);
            btnKey[8, 0].Visibility = Visibility.Visible;
            //F9
            Canvas.SetLeft(btnKey[9, 0], 565);
            Canvas.SetTop(btnKey[9, 0], iTop);
            btnKey[9, 0].Visibility = Visibility.Visible;
            //F10
            Canvas.SetLeft(btnKey[10, 0], 597);
            Canvas.SetTop(btnKey[10, 0], iTop);
            btnKey[10, 0].Visibility = Visibility.Visible;
            //R-Ctrl
            Canvas.SetLeft(btnKey[5, 6], 629);
            Canvas.SetTop(btnKey[5, 6], iTop);
            btnKey[5, 6].Visibility = Visibility.Visible;
            //R-Alt
            Canvas.SetLeft(btnKey[5, 7], 661);
            Canvas.SetTop(btnKey[5, 7], iTop);
            btnKey[5, 7].Visibility = Visibility.Visible;
            //F11
            Canvas.SetLeft(btnKey[11, 0], 700);
            Canvas.SetTop(btnKey[11, 0], iTop);
            btnKey[11, 0].Visibility = Visibility.Visible;
            //F12
            Canvas.SetLeft(btnKey[11, 1], 732);
            Canvas.SetTop(btnKey[11, 1], iTop);
            btnKey[11, 1].Visibility = Visibility.Visible;
            //Del
            Canvas.SetLeft(btnKey[11, 2], 764);
            Canvas.SetTop(btnKey[11, 2], iTop);
            btnKey[11, 2].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Second row, with the same cells and positions as the 104 layout.
        /// </summary>
        private void SetKeyCoordinates_Row2_105()
        {
            int iTop = 170;
            //~
            Canvas.SetLeft(btnKey[0, 1], 208);
            Canvas.SetTop(btnKey[0, 1], iTop);
            btnKey[0, 1].Visibility = Visibility.Visible;
            //R-Win
            Canvas.SetLeft(btnKey[0, 6], 241);
            Canvas.SetTop(btnKey[0, 6], iTop);
            btnKey[0, 6].Visibility = Visibility.Visible;
            //Menu
            Canvas.SetLeft(btnKey[0, 7], 275);
            Canvas.SetTop(btnKey[0, 7], iTop);
            btnKey[0, 7].Visibility = Visibility.Visible;
            //1
            Canvas.SetLeft(btnKey[1, 1], 307);
            Canvas.SetTop(btnKey[1, 1], iTop);
            btnKey[1, 1].Visibility = Visibility.Visible;
            //2
            Canvas.SetLeft(btnKey[2, 1], 340);
            Canvas.SetTop(btnKey[2, 1], iTop);
            btnKey[2, 1].Visibility = Visibility.Visible;
            //3
            Canvas.SetLeft(btnKey[3, 1], 373);
            Canvas.SetTop(btnKey[3, 1], iTop);
            btnKey[3, 1].Visibility = Visibility.Visible;
            //4
            Canvas.SetLeft(btnKey[4, 1], 404);
            Canvas.SetTop(btnKey[4, 1], iTop);
            btnKey[4, 1].Visibility = Visibility.Visible;
            //5
            Canvas.SetLeft(btnKey[5, 1], 436);
            Canvas.SetTop(btnKey[5, 1], iTop);
            btnKey[5, 1].Visibility = Visibility.Visible;
            //6
            Canvas.SetLeft(btnKey[6, 1], 468);
            Canvas.SetTop(btnKey[6, 1], iTop);
            btnKey[6, 1].Visibility = Visibility.Visible;
            //7
            Canvas.SetLeft(btnKey[7, 1], 500);
            Canvas.SetTop(btnKey[7, 1], iTop);
            btnKey[7, 1].Visibility = Visibility.Visible;
            //8
            Canvas.SetLeft(btnKey[8, 1], 532);
            Canvas.SetTop(btnKey[8, 1], iTop);
            btnKey[8, 1].Visibility = Visibility.Visible;
            //9
            Canvas.SetLeft(btnKey[9, 1], 564);
            Canvas.SetTop(btnKey[9, 1], iTop);
            btnKey[9, 1].Visibility = Visibility.Visible;
            //0
            Canvas.SetLeft(btnKey[10, 1], 596);
            Canvas.SetTop(btnKey[10, 1], iTop);
            btnKey[10, 1].Visibility = Visibility.Visible;

            //=
            btnKey[6, 7].Width = 50;
            Canvas.SetLeft(btnKey[6, 7], 630);
            Canvas.SetTop(btnKey[6, 7], iTop);
            btnKey[6, 7].Visibility = Visibility.Visible;
            //Backspace
            Canvas.SetLeft(btnKey[8, 6], 700);
            Canvas.SetTop(btnKey[8, 6], iTop);
            btnKey[8, 6].Visibility = Visibility.Visible;
            //INS
            Canvas.SetLeft(btnKey[9, 6], 732);
            Canvas.SetTop(btnKey[9, 6], iTop);
            btnKey[9, 6].Visibility = Visibility.Visible;
            //HOME
            Canvas.SetLeft(btnKey[11, 6], 764);
            Canvas.SetTop(btnKey[11, 6], iTop);
            btnKey[11, 6].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Like the 104 third row, except that the cell after [10,2] is the tall [7,7] at x 644
        /// instead of [7,6].
        /// </summary>
        private void SetKeyCoordinates_Row3_105()
        {
            int iTop = 203;
            //TAB
            btnKey[0, 2].Width = 40;
            Canvas.SetLeft(btnKey[0, 2], 208);
            Canvas.SetTop(btnKey[0, 2], iTop);
            btnKey[0, 2].Visibility = Visibility.Visible;
            //Q
            Canvas.SetLeft(btnKey[1, 6], 258);
            Canvas.SetTop(btnKey[1, 6], iTop);
            btnKey[1, 6].Visibility = Visibility.Visible;
            //W
            Canvas.SetLeft(btnKey[1, 7], 290);
            Canvas.SetTop(btnKey[1, 7], iTop);
            btnKey[1, 7].Visibility = Visibility.Visible;
            //E
            Canvas.SetLeft(btnKey[1, 2], 322);
            Canvas.SetTop(btnKey[1, 2], iTop);
            btnKey[1, 2].Visibility = Visibility.Visible;
            //R
            Canvas.SetLeft(btnKey[2, 2], 354);
            Canvas.SetTop(btnKey[2, 2], iTop);
            btnKey[2, 2].Visibility = Visibility.Visible;
            //T
            Canvas.SetLeft(btnKey[3, 2], 387);
            Canvas.SetTop(btnKey[3, 2], iTop);
            btnKey[3, 2].Visibility = Visibility.Visible;
            //Y
            Canvas.SetLeft(btnKey[4, 2], 419);
            Canvas.SetTop(btnKey[4, 2], iTop);
            btnKey[4, 2].Visibility = Visibility.Visible;
            //U
            Canvas.SetLeft(btnKey[5, 2], 452);
            Canvas.SetTop(btnKey[5, 2], iTop);
            btnKey[5, 2].Visibility = Visibility.Visible;
            //I
            Canvas.SetLeft(btnKey[6, 2], 484);
            Canvas.SetTop(btnKey[6, 2], iTop);
            btnKey[6, 2].Visibility = Visibility.Visible;
            //O
            Canvas.SetLeft(btnKey[7, 2], 516);
            Canvas.SetTop(btnKey[7, 2], iTop);
            btnKey[7, 2].Visibility = Visibility.Visible;
            //P
            Canvas.SetLeft(btnKey[8, 2], 548);
            Canvas.SetTop(btnKey[8, 2], iTop);
            btnKey[8, 2].Visibility = Visibility.Visible;
            //[
            Canvas.SetLeft(btnKey[9, 2], 580);
            Canvas.SetTop(btnKey[9, 2], iTop);
            btnKey[9, 2].Visibility = Visibility.Visible;
            //]
            Canvas.SetLeft(btnKey[10, 2], 612);
            Canvas.SetTop(btnKey[10, 2], iTop);
            btnKey[10, 2].Visibility = Visibility.Visible;
            //Enter
            btnKey[7, 7].Width = 32;
            // This cell spans two rows: 52 px tall from y 203, it reaches 255, past the next row's
            // top at 235. Width and Height are only ever assigned, never reset, so a size set in
            // one layout stays on a button until another method assigns it.
            btnKey[7, 7].Height = 52;
            Canvas.SetLeft(btnKey[7, 7], 644);
            Canvas.SetTop(btnKey[7, 7], iTop);
            btnKey[7, 7].Visibility = Visibility.Visible;
            //Delete
            Canvas.SetLeft(btnKey[8, 7], 700);
            Canvas.SetTop(btnKey[8, 7], iTop);
            btnKey[8, 7].Visibility = Visibility.Visible;
            //End
            Canvas.SetLeft(btnKey[9, 7], 732);
            Canvas.SetTop(btnKey[9, 7], iTop);
            btnKey[9, 7].Visibility = Visibility.Visible;
            //Page up;
            Canvas.SetLeft(btnKey[11, 7], 764);
            Canvas.SetTop(btnKey[11, 7], iTop);
            btnKey[11, 7].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Ends with [10,3] at x 622 at its starting 20 px width, where the 104 layout puts a 60 px
        /// [7,7].
        /// </summary>
        private void SetKeyCoordinates_Row4_105()
        {
            int iTop = 235;
            //Caps
            btnKey[0, 3].Width = 45;
            Canvas.SetLeft(btnKey[0, 3], 208);
            Canvas.SetTop(btnKey[0, 3], iTop);
            btnKey[0, 3].Visibility = Visibility.Visible;
            //A
            Canvas.SetLeft(btnKey[2, 6], 265);
            Canvas.SetTop(btnKey[2, 6], iTop);
            btnKey[2, 6].Visibility = Visibility.Visible;
            //S
            Canvas.SetLeft(btnKey[2, 7], 297);
            Canvas.SetTop(btnKey[2, 7], iTop);
            btnKey[2, 7].Visibility = Visibility.Visible;
            //D
            Canvas.SetLeft(btnKey[1, 3], 329);
            Canvas.SetTop(btnKey[1, 3], iTop);
            btnKey[1, 3].Visibility = Visibility.Visible;
            //F
            Canvas.SetLeft(btnKey[2, 3], 363);
            Canvas.SetTop(btnKey[2, 3], iTop);
            btnKey[2, 3].Visibility = Visibility.Visible;
            //G
            Canvas.SetLeft(btnKey[3, 3], 395);
            Canvas.SetTop(btnKey[3, 3], iTop);
            btnKey[3, 3].Visibility = Visibility.Visible;
            //H
            Canvas.SetLeft(btnKey[4, 3], 427);
            Canvas.SetTop(btnKey[4, 3], iTop);
            btnKey[4, 3].Visibility = Visibility.Visible;
            //J
            Canvas.SetLeft(btnKey[5, 3], 459);
            Canvas.SetTop(btnKey[5, 3], iTop);
            btnKey[5, 3].Visibility = Visibility.Visible;
            //K
            Canvas.SetLeft(btnKey[6, 3], 491);
            Canvas.SetTop(btnKey[6, 3], iTop);
            btnKey[6, 3].Visibility = Visibility.Visible;
            //L
            Canvas.SetLeft(btnKey[7, 3], 523);
            Canvas.SetTop(btnKey[7, 3], iTop);
            btnKey[7, 3].Visibility = Visibility.Visible;
            //;
            Canvas.SetLeft(btnKey[8, 3], 556);
            Canvas.SetTop(btnKey[8, 3], iTop);
            btnKey[8, 3].Visibility = Visibility.Visible;
            //:
            Canvas.SetLeft(btnKey[9, 3], 588);
            Canvas.SetTop(btnKey[9, 3], iTop);
            btnKey[9, 3].Visibility = Visibility.Visible;
            //#
            Canvas.SetLeft(btnKey[10, 3], 622);
            Canvas.SetTop(btnKey[10, 3], iTop);
            btnKey[10, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Adds cell [3,6] at x 251 between [0,4] and [3,7]; [0,4] is not given a width in this
        /// method.
        /// </summary>
        private void SetKeyCoordinates_Row5_105()
        {
            int iTop = 267;
            //Left Shift
            Canvas.SetLeft(btnKey[0, 4], 208);
            Canvas.SetTop(btnKey[0, 4], iTop);
            btnKey[0, 4].Visibility = Visibility.Visible;
            //<
            Canvas.SetLeft(btnKey[3, 6], 251);
            Canvas.SetTop(btnKey[3, 6], iTop);
            btnKey[3, 6].Visibility = Visibility.Visible;
            //<
            Canvas.SetLeft(btnKey[3, 7], 282);
            Canvas.SetTop(btnKey[3, 7], iTop);
            btnKey[3, 7].Visibility = Visibility.Visible;
            //Z
            Canvas.SetLeft(btnKey[1, 4], 315);
            Canvas.SetTop(btnKey[1, 4], iTop);
            btnKey[1, 4].Visibility = Visibility.Visible;
            //X
            Canvas.SetLeft(btnKey[1, 5], 347);
            Canvas.SetTop(btnKey[1, 5], iTop);
            btnKey[1, 5].Visibility = Visibility.Visible;
            //C
            Canvas.SetLeft(btnKey[2, 4], 379);
            Canvas.SetTop(btnKey[2, 4], iTop);
            btnKey[2, 4].Visibility = Visibility.Visible;
            //V
            Canvas.SetLeft(btnKey[3, 4], 412);
            Canvas.SetTop(btnKey[3, 4], iTop);
            btnKey[3, 4].Visibility = Visibility.Visible;
            //B
            Canvas.SetLeft(btnKey[4, 4], 444);
            Canvas.SetTop(btnKey[4, 4], iTop);
            btnKey[4, 4].Visibility = Visibility.Visible;
            //N
            Canvas.SetLeft(btnKey[5, 4], 476);
            Canvas.SetTop(btnKey[5, 4], iTop);
            btnKey[5, 4].Visibility = Visibility.Visible;
            //M
            Canvas.SetLeft(btnKey[6, 4], 508);
            Canvas.SetTop(btnKey[6, 4], iTop);
            btnKey[6, 4].Visibility = Visibility.Visible;
            //<
            Canvas.SetLeft(btnKey[7, 4], 540);
            Canvas.SetTop(btnKey[7, 4], iTop);
            btnKey[7, 4].Visibility = Visibility.Visible;
            //>
            Canvas.SetLeft(btnKey[8, 4], 572);
            Canvas.SetTop(btnKey[8, 4], iTop);
            btnKey[8, 4].Visibility = Visibility.Visible;
            //Right Shift
            btnKey[10, 4].Width = 80;
            Canvas.SetLeft(btnKey[10, 4], 604);
            Canvas.SetTop(btnKey[10, 4], iTop);
            btnKey[10, 4].Visibility = Visibility.Visible;
            //UP
            Canvas.SetLeft(btnKey[10, 7], 732);
            Canvas.SetTop(btnKey[10, 7], iTop);
            btnKey[10, 7].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The Fn, PgUp and PgDn cells sit further right than in the 104 bottom row (533, 615 and
        /// 655 against 518, 600 and 650).
        /// </summary>
        private void SetKeyCoordinates_Row6_105()
        {
            int iTop = 302;
            //LEFT Ctrl
            btnKey[0, 5].Width = 40;
            Canvas.SetLeft(btnKey[0, 5], 208);
            Canvas.SetTop(btnKey[0, 5], iTop);
            btnKey[0, 5].Visibility = Visibility.Visible;
            //Left Win
            btnKey[4, 6].Width = 30;
            Canvas.SetLeft(btnKey[4, 6], 260);
            Canvas.SetTop(btnKey[4, 6], iTop);
            btnKey[4, 6].Visibility = Visibility.Visible;
            //Left Alt
            btnKey[4, 7].Width = 30;
            Canvas.SetLeft(btnKey[4, 7], 300);
            Canvas.SetTop(btnKey[4, 7], iTop);
            btnKey[4, 7].Visibility = Visibility.Visible;
            //Space
            btnKey[3, 5].Width = 160;
            Canvas.SetLeft(btnKey[3, 5], 340);
            Canvas.SetTop(btnKey[3, 5], iTop);
            btnKey[3, 5].Visibility = Visibility.Visible;
            //Fn
            btnKey[7, 5].Width = 30;
            Canvas.SetLeft(btnKey[7, 5], 533);
            Canvas.SetTop(btnKey[7, 5], iTop);
            btnKey[7, 5].Visibility = Visibility.Visible;
            //Right-Ctrl
            btnKey[8, 5].Width = 30;
            Canvas.SetLeft(btnKey[8, 5], 568);
            Canvas.SetTop(btnKey[8, 5], iTop);
            // [8,5] is placed at x 568 but stays collapsed, as in the 104 layout.
            btnKey[8, 5].Visibility = Visibility.Collapsed;
            //PgUp
            btnKey[9, 5].Width = 35;
            Canvas.SetLeft(btnKey[9, 5], 615);
            Canvas.SetTop(btnKey[9, 5], iTop);
            btnKey[9, 5].Visibility = Visibility.Visible;
            //PgDn
            btnKey[10, 5].Width = 35;
            Canvas.SetLeft(btnKey[10, 5], 655);
            Canvas.SetTop(btnKey[10, 5], iTop);
            btnKey[10, 5].Visibility = Visibility.Visible;
            //Left
            Canvas.SetLeft(btnKey[10, 6], 700);
            Canvas.SetTop(btnKey[10, 6], iTop);
            btnKey[10, 6].Visibility = Visibility.Visible;
            //Down
            Canvas.SetLeft(btnKey[11, 5], 732);
            Canvas.SetTop(btnKey[11, 5], iTop);
            btnKey[11, 5].Visibility = Visibility.Visible;
            //Right
            Canvas.SetLeft(btnKey[11, 4], 764);
            Canvas.SetTop(btnKey[11, 4], iTop);
            btnKey[11, 4].Visibility = Visibility.Visible;
        }

        /***** Show Keypad *****/

        private void ShowKeyPad_104()
        {
            //num lock
            int iTop = 170;
            // Places the 17 keypad cells of columns 12 to 15 at x 803, 835, 868 and 900, over rows
            // at y 170, 203, 235, 267 and 302. From top to bottom these screen rows use matrix
            // rows 4, 0, 1, 2 and 3.
            Canvas.SetLeft(btnKey[12, 4], 803);      
            Canvas.SetTop(btnKey[12, 4], iTop);          
            btnKey[12, 4].Visibility = Visibility.Visible;
            //num pad 7            
            Canvas.SetLeft(btnKey[13, 4], 835);      
            Canvas.SetTop(btnKey[13, 4], iTop);          
            btnKey[13, 4].Visibility = Visibility.Visible;
            //num pad 8            
            Canvas.SetLeft(btnKey[14, 4], 868);      
            Canvas.SetTop(btnKey[14, 4], iTop);          
            btnKey[14, 4].Visibility = Visibility.Visible;
            //num pad 9            
            Canvas.SetLeft(btnKey[15, 4], 900);      
            Canvas.SetTop(btnKey[15, 4], iTop);          
            btnKey[15, 4].Visibility = Visibility.Visible;
            //num /
            iTop = 203;
            Canvas.SetLeft(btnKey[12, 0], 803);      
            Canvas.SetTop(btnKey[12, 0], iTop);          
            btnKey[12, 0].Visibility = Visibility.Visible;
            //num pad 4            
            Canvas.SetLeft(btnKey[13, 0], 835);      
            Canvas.SetTop(btnKey[13, 0], iTop);          
            btnKey[13, 0].Visibility = Visibility.Visible;
            //num pad 5            
            Canvas.SetLeft(btnKey[14, 0], 868);      
            Canvas.SetTop(btnKey[14, 0], iTop);          
            btnKey[14, 0].Visibility = Visibility.Visible;
            //num pad +
            btnKey[15, 0].Height = 55;
            // [15,0] is 55 px tall, so from y 203 it reaches 258 and covers the next screen row
            // too; [15,1] is never placed, so this cell alone covers that spot.
            Canvas.SetLeft(btnKey[15, 0], 900);      
            Canvas.SetTop(btnKey[15, 0], iTop);          
            btnKey[15, 0].Visibility = Visibility.Visible;
            //num pad *
            iTop = 235;
            Canvas.SetLeft(btnKey[12, 1], 803);      
            Canvas.SetTop(btnKey[12, 1], iTop);          
            btnKey[12, 1].Visibility = Visibility.Visible;
            //num pad 1           
            Canvas.SetLeft(btnKey[13, 1], 835);      
            Canvas.SetTop(btnKey[13, 1], iTop);          
            btnKey[13, 1].Visibility = Visibility.Visible;
            //num pad 2           
            Canvas.SetLeft(btnKey[14, 1], 868);      
            Canvas.SetTop(btnKey[14, 1], iTop);          
            btnKey[14, 1].Visibility = Visibility.Visible;
            //num pad num pad enter
            iTop = 267;
            Canvas.SetLeft(btnKey[12, 2], 803);      
            Canvas.SetTop(btnKey[12, 2], iTop);          
            btnKey[12, 2].Visibility = Visibility.Visible;
            //num pad 3            
            Canvas.SetLeft(btnKey[13, 2], 835);      
            Canvas.SetTop(btnKey[13, 2], iTop);          
            btnKey[13, 2].Visibility = Visibility.Visible;
            //num pad -            
            Canvas.SetLeft(btnKey[14, 2], 868);      
            Canvas.SetTop(btnKey[14, 2], iTop);          
            btnKey[14, 2].Visibility = Visibility.Visible;
            // [15,2] has the same 55 px height from y 267, reaching 322, past the bottom row at
            // 302; [15,3] is not placed.
            btnKey[15, 2].Height = 55;
            Canvas.SetLeft(btnKey[15, 2], 900);      
            Canvas.SetTop(btnKey[15, 2], iTop);          
            btnKey[15, 2].Visibility = Visibility.Visible;
            //num pad 0
            iTop = 302;
            // [13,3] is 55 px wide from x 803, spanning the column-12 spot of the bottom row,
            // which has no placed cell.
            btnKey[13, 3].Width = 55;
            Canvas.SetLeft(btnKey[13, 3], 803);      
            Canvas.SetTop(btnKey[13, 3], iTop);          
            btnKey[13, 3].Visibility = Visibility.Visible;
            //num pad .            
            Canvas.SetLeft(btnKey[14, 3], 868);      
            Canvas.SetTop(btnKey[14, 3], iTop);          
            btnKey[14, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Same positions and sizes as ShowKeyPad_104, but sets Hidden, which stops drawing and
        /// hit-testing the keypad cells while keeping their coordinates.
        /// </summary>
        private void HideKeyPad_104()
        {
            //num lock
            int iTop = 170;
            Canvas.SetLeft(btnKey[12, 4], 803);
            Canvas.SetTop(btnKey[12, 4], iTop);
            btnKey[12, 4].Visibility = Visibility.Hidden;
            //num pad 7
            Canvas.SetLeft(btnKey[13, 4], 835);
            Canvas.SetTop(btnKey[13, 4], iTop);
            btnKey[13, 4].Visibility = Visibility.Hidden;
            //num pad 8
            Canvas.SetLeft(btnKey[14, 4], 868);
            Canvas.SetTop(btnKey[14, 4], iTop);
            btnKey[14, 4].Visibility = Visibility.Hidden;
            //num pad 9
            Canvas.SetLeft(btnKey[15, 4], 900);
            Canvas.SetTop(btnKey[15, 4], iTop);
            btnKey[15, 4].Visibility = Visibility.Hidden;
            //num /
            iTop = 203;
            Canvas.SetLeft(btnKey[12, 0], 803);
            Canvas.SetTop(btnKey[12, 0], iTop);
            btnKey[12, 0].Visibility = Visibility.Hidden;
            //num pad 4
            Canvas.SetLeft(btnKey[13, 0], 835);
            Canvas.SetTop(btnKey[13, 0], iTop);
            btnKey[13, 0].Visibility = Visibility.Hidden;
            //num pad 5
            Canvas.SetLeft(btnKey[14, 0], 868);
            Canvas.SetTop(btnKey[14, 0], iTop);
            btnKey[14, 0].Visibility = Visibility.Hidden;
            //num pad +
            btnKey[15, 0].Height = 55;
            Canvas.SetLeft(btnKey[15, 0], 900);
            Canvas.SetTop(btnKey[15, 0], iTop);
            btnKey[15, 0].Visibility = Visibility.Hidden;
            //num pad *
            iTop = 235;
            Canvas.SetLeft(btnKey[12, 1], 803);
            Canvas.SetTop(btnKey[12, 1], iTop);
            btnKey[12, 1].Visibility = Visibility.Hidden;
            //num pad 1
            Canvas.SetLeft(btnKey[13, 1], 835);
            Canvas.SetTop(btnKey[13, 1], iTop);
            btnKey[13, 1].Visibility = Visibility.Hidden;
            //num pad 2
            Canvas.SetLeft(btnKey[14, 1], 868);
            Canvas.SetTop(btnKey[14, 1], iTop);
            btnKey[14, 1].Visibility = Visibility.Hidden;
            //num pad num pad enter
            iTop = 267;
            Canvas.SetLeft(btnKey[12, 2], 803);
            Canvas.SetTop(btnKey[12, 2], iTop);
            btnKey[12, 2].Visibility = Visibility.Hidden;
            //num pad 3
            Canvas.SetLeft(btnKey[13, 2], 835);
            Canvas.SetTop(btnKey[13, 2], iTop);
            btnKey[13, 2].Visibility = Visibility.Hidden;
            //num pad -
            Canvas.SetLeft(btnKey[14, 2], 868);
            Canvas.SetTop(btnKey[14, 2], iTop);
            btnKey[14, 2].Visibility = Visibility.Hidden;
            btnKey[15, 2].Height = 55;
            Canvas.SetLeft(btnKey[15, 2], 900);
            Canvas.SetTop(btnKey[15, 2], iTop);
            btnKey[15, 2].Visibility = Visibility.Hidden;
            //num pad 0
            iTop = 302;
            btnKey[13, 3].Width = 55;
            Canvas.SetLeft(btnKey[13, 3], 803);
            Canvas.SetTop(btnKey[13, 3], iTop);
            btnKey[13, 3].Visibility = Visibility.Hidden;
            //num pad .
            Canvas.SetLeft(btnKey[14, 3], 868);
            Canvas.SetTop(btnKey[14, 3], iTop);
            btnKey[14, 3].Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Uses the same keypad coordinates and sizes as ShowKeyPad_104.
        /// </summary>
        private void ShowKeyPad_105()
        {
            //num lock
            int iTop = 170;
            Canvas.SetLeft(btnKey[12, 4], 803);
            Canvas.SetTop(btnKey[12, 4], iTop);
            btnKey[12, 4].Visibility = Visibility.Visible;
            //num pad 7
            Canvas.SetLeft(btnKey[13, 4], 835);
            Canvas.SetTop(btnKey[13, 4], iTop);
            btnKey[13, 4].Visibility = Visibility.Visible;
            //num pad 8
            Canvas.SetLeft(btnKey[14, 4], 868);
            Canvas.SetTop(btnKey[14, 4], iTop);
            btnKey[14, 4].Visibility = Visibility.Visible;
            //num pad 9
            Canvas.SetLeft(btnKey[15, 4], 900);
            Canvas.SetTop(btnKey[15, 4], iTop);
            btnKey[15, 4].Visibility = Visibility.Visible;
            //num /
            iTop = 203;
            Canvas.SetLeft(btnKey[12, 0], 803);
            Canvas.SetTop(btnKey[12, 0], iTop);
            btnKey[12, 0].Visibility = Visibility.Visible;
            //num pad 4
            Canvas.SetLeft(btnKey[13, 0], 835);
            Canvas.SetTop(btnKey[13, 0], iTop);
            btnKey[13, 0].Visibility = Visibility.Visible;
            //num pad 5
            Canvas.SetLeft(btnKey[14, 0], 868);
            Canvas.SetTop(btnKey[14, 0], iTop);
            btnKey[14, 0].Visibility = Visibility.Visible;
            //num pad +
            btnKey[15, 0].Height = 55;
            Canvas.SetLeft(btnKey[15, 0], 900);
            Canvas.SetTop(btnKey[15, 0], iTop);
            btnKey[15, 0].Visibility = Visibility.Visible;
            //num pad *
            iTop = 235;
            Canvas.SetLeft(btnKey[12, 1], 803);
            Canvas.SetTop(btnKey[12, 1], iTop);
            btnKey[12, 1].Visibility = Visibility.Visible;
            //num pad 1
            Canvas.SetLeft(btnKey[13, 1], 835);
            Canvas.SetTop(btnKey[13, 1], iTop);
            btnKey[13, 1].Visibility = Visibility.Visible;
            //num pad 2
            Canvas.SetLeft(btnKey[14, 1], 868);
            Canvas.SetTop(btnKey[14, 1], iTop);
            btnKey[14, 1].Visibility = Visibility.Visible;
            //num pad num pad enter
            iTop = 267;
            Canvas.SetLeft(btnKey[12, 2], 803);
            Canvas.SetTop(btnKey[12, 2], iTop);
            btnKey[12, 2].Visibility = Visibility.Visible;
            //num pad 3
            Canvas.SetLeft(btnKey[13, 2], 835);
            Canvas.SetTop(btnKey[13, 2], iTop);
            btnKey[13, 2].Visibility = Visibility.Visible;
            //num pad -
            Canvas.SetLeft(btnKey[14, 2], 868);
            Canvas.SetTop(btnKey[14, 2], iTop);
            btnKey[14, 2].Visibility = Visibility.Visible;
            btnKey[15, 2].Height = 55;
            Canvas.SetLeft(btnKey[15, 2], 900);
            Canvas.SetTop(btnKey[15, 2], iTop);
            btnKey[15, 2].Visibility = Visibility.Visible;
            //num pad 0
            iTop = 302;
            btnKey[13, 3].Width = 55;
            Canvas.SetLeft(btnKey[13, 3], 803);
            Canvas.SetTop(btnKey[13, 3], iTop);
            btnKey[13, 3].Visibility = Visibility.Visible;
            //num pad .
            Canvas.SetLeft(btnKey[14, 3], 868);
            Canvas.SetTop(btnKey[14, 3], iTop);
            btnKey[14, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Counterpart of HideKeyPad_104 for the 105 layout, with identical coordinates.
        /// </summary>
        private void HideKeyPad_105()
        {
            //num lock
            int iTop = 170;
            Canvas.SetLeft(btnKey[12, 4], 803);
            Canvas.SetTop(btnKey[12, 4], iTop);
            btnKey[12, 4].Visibility = Visibility.Hidden;
            //num pad 7
            Canvas.SetLeft(btnKey[13, 4], 835);
            Canvas.SetTop(btnKey[13, 4], iTop);
            btnKey[13, 4].Visibility = Visibility.Hidden;
            //num pad 8
            Canvas.SetLeft(btnKey[14, 4], 868);
            Canvas.SetTop(btnKey[14, 4], iTop);
            btnKey[14, 4].Visibility = Visibility.Hidden;
            //num pad 9
            Canvas.SetLeft(btnKey[15, 4], 900);
            Canvas.SetTop(btnKey[15, 4], iTop);
            btnKey[15, 4].Visibility = Visibility.Hidden;
            //num /
            iTop = 203;
            Canvas.SetLeft(btnKey[12, 0], 803);
            Canvas.SetTop(btnKey[12, 0], iTop);
            btnKey[12, 0].Visibility = Visibility.Hidden;
            //num pad 4
            Canvas.SetLeft(btnKey[13, 0], 835);
            Canvas.SetTop(btnKey[13, 0], iTop);
            btnKey[13, 0].Visibility = Visibility.Hidden;
            //num pad 5
            Canvas.SetLeft(btnKey[14, 0], 868);
            Canvas.SetTop(btnKey[14, 0], iTop);
            btnKey[14, 0].Visibility = Visibility.Hidden;
            //num pad +
            btnKey[15, 0].Height = 55;
            Canvas.SetLeft(btnKey[15, 0], 900);
            Canvas.SetTop(btnKey[15, 0], iTop);
            btnKey[15, 0].Visibility = Visibility.Hidden;
            //num pad *
            iTop = 235;
            Canvas.SetLeft(btnKey[12, 1], 803);
            Canvas.SetTop(btnKey[12, 1], iTop);
            btnKey[12, 1].Visibility = Visibility.Hidden;
            //num pad 1
            Canvas.SetLeft(btnKey[13, 1], 835);
            Canvas.SetTop(btnKey[13, 1], iTop);
            btnKey[13, 1].Visibility = Visibility.Hidden;
            //num pad 2
            Canvas.SetLeft(btnKey[14, 1], 868);
            Canvas.SetTop(btnKey[14, 1], iTop);
            btnKey[14, 1].Visibility = Visibility.Hidden;
            //num pad num pad enter
            iTop = 267;
            Canvas.SetLeft(btnKey[12, 2], 803);
            Canvas.SetTop(btnKey[12, 2], iTop);
            btnKey[12, 2].Visibility = Visibility.Hidden;
            //num pad 3
            Canvas.SetLeft(btnKey[13, 2], 835);
            Canvas.SetTop(btnKey[13, 2], iTop);
            btnKey[13, 2].Visibility = Visibility.Hidden;
            //num pad -
            Canvas.SetLeft(btnKey[14, 2], 868);
            Canvas.SetTop(btnKey[14, 2], iTop);
            btnKey[14, 2].Visibility = Visibility.Hidden;
            btnKey[15, 2].Height = 55;
            Canvas.SetLeft(btnKey[15, 2], 900);
            Canvas.SetTop(btnKey[15, 2], iTop);
            btnKey[15, 2].Visibility = Visibility.Hidden;
            //num pad 0
            iTop = 302;
            btnKey[13, 3].Width = 55;
            Canvas.SetLeft(btnKey[13, 3], 803);
            Canvas.SetTop(btnKey[13, 3], iTop);
            btnKey[13, 3].Visibility = Visibility.Hidden;
            //num pad .
            Canvas.SetLeft(btnKey[14, 3], 868);
            Canvas.SetTop(btnKey[14, 3], iTop);
            btnKey[14, 3].Visibility = Visibility.Hidden;
        }
        #endregion Private Method

        #region public Method

        /// <summary>
        /// Builds a new tooltip for one cell. The title is the key name from ConvertKeyName; the
        /// content depends on the cell's iSelectedMode in the KeyAssignment cache. Mode 0 repeats
        /// the key name, 1 shows the stored keyboard-function text, and 2, 5 and 6 look their index
        /// up in MOUSE_NAME, MULTIMEDIA and WINDOWS_SHORTCUTS. Mode 3 shows the macro name, and 4
        /// and 7 show fixed mode labels. For example, mode 6 with iWindowsShortcuts 2 shows
        /// WINDOWS_SHORTCUTS[2].
        /// </summary>
        public void updateSelectedMode(int iCol, int iRow)
        {
            try
            {
                // Only the upper bounds are checked; a negative index throws on the first array
                // access and is logged by the catch below.
                if (iCol >= COL || iRow >= ROW)
                    return;

                ToolTip tip = new System.Windows.Controls.ToolTip();
                tip.Style = this.FindResource("TooltipStyle_101x100_Up_Black") as Style;
                // ApplyTemplate creates the template's parts now; without it, FindName returns
                // null before the tooltip is first shown, and the Text assignments would throw.
                tip.ApplyTemplate();
                TextBlock txtTitle = tip.Template.FindName("Title", tip) as TextBlock;
                txtTitle.Text = ConvertKeyName(iCol, iRow);
                TextBlock txtContent = tip.Template.FindName("Content", tip) as TextBlock;

                // A mode outside 0 to 7 matches no case and leaves the Content block unchanged. An
                // index of -1 in modes 2, 5 or 6 throws IndexOutOfRangeException, which is logged
                // and leaves the button's previous tooltip in place.
                switch (KeyAssignment.getInstance().iSelectedMode[iCol, iRow])
                {
                    case 0:
                        txtContent.Text = ConvertKeyName(iCol, iRow);
                        break;
                    case 1:
                        txtContent.Text = KeyAssignment.getInstance().strKbFunc[iCol, iRow];
                        break;
                    case 2:
                        txtContent.Text = KeyTable.MOUSE_NAME[KeyAssignment.getInstance().iMsFunc[iCol, iRow]];
                        break;
                    case 3:
                        txtContent.Text = KeyAssignment.getInstance().strAssignedMacroName[iCol, iRow];
                        break;
                    case 4:
                        txtContent.Text = KeyTable.KEY_ASSIGNMENT_MODE[4];
                        break;
                    case 5:
                        txtContent.Text = KeyTable.MULTIMEDIA[KeyAssignment.getInstance().iMultimedia[iCol, iRow]];
                        break;
                    case 6:
                        txtContent.Text = KeyTable.WINDOWS_SHORTCUTS[KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow]];
                        break;
                    case 7:
                        txtContent.Text = KeyTable.KEY_ASSIGNMENT_MODE[7];
                        break;
                }

                // The text updates by replacing the whole ToolTip object; the tooltip from MakeKey
                // or from an earlier call is dropped.
                btnKey[iCol, iRow].ToolTip = tip;
            }
            catch (Exception exError)
            {
                OutputDebugString("[PRIVALIO][Customize][updateSelectedMode] Exception: " + exError.Message.ToString());
            }
        }

        /// <summary>
        /// Copies the cell's fourteen cache fields back into its profile entry, turning integers
        /// into strings, so -1 becomes the text -1. SaveThread calls this right after execueChange,
        /// because execueChange still needs the entry's previous strAssignedMacro to cancel the old
        /// macro slot.
        /// </summary>
        private void saveChange(int i, int j)
        {
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strKeyboardFunc = KeyAssignment.getInstance().strKbFunc[i, j];
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strKeyboardFuncKeyLocation = KeyAssignment.getInstance().iKbFuncKeyCode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMouseFunc = KeyAssignment.getInstance().iMsFunc[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMouseFuncKey = KeyAssignment.getInstance().iMsFuncKeyCode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strAssignedMacro = KeyAssignment.getInstance().iAssignedMacro[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strAssignedMacroName = KeyAssignment.getInstance().strAssignedMacroName[i, j];
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunch = KeyAssignment.getInstance().iLaunch[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunchProgram = KeyAssignment.getInstance().strLaunchProgram[i, j];
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMultimediaKeyCode = KeyAssignment.getInstance().iMultimediaKeyCode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strWindowsShortcuts = KeyAssignment.getInstance().iWindowsShortcuts[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strDisable = KeyAssignment.getInstance().iDisable[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strSelectedMode = KeyAssignment.getInstance().iSelectedMode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunchWebsite = KeyAssignment.getInstance().strLaunchWebsite[i, j];
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMultimedia = KeyAssignment.getInstance().iMultimedia[i, j].ToString();
        }

        //清空以前key assignment設定資訊
        private void emptyKeyAssignment(int iKeyMode, int i, int j)
        {
            //以前是系統內建功能
            if (iKeyMode == 0 || iKeyMode == 3 || iKeyMode == 6)
            {
                // For modes 0, 3 and 6, a cell that still has a keyboard, mouse or multimedia key
                // code or a disable flag is sent the value 255. LoadDefaultThread and SaveThread
                // send the same value when they reset a key.
                if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1 || KeyAssignment.getInstance().iMsFuncKeyCode[i, j] != -1 || KeyAssignment.getInstance().iMultimediaKeyCode[i, j] != -1 || KeyAssignment.getInstance().iDisable[i, j] > 0)
                    Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 255);
            }
            //以前是宏功能
            if (iKeyMode == 0 || iKeyMode == 1 || iKeyMode == 2 || iKeyMode == 5 || iKeyMode == 7)
            {
                // For modes 0, 1, 2, 5 and 7, a cell with an assigned macro has that macro slot
                // cancelled; -1 means no macro.
                if (KeyAssignment.getInstance().iAssignedMacro[i, j] != -1)
                    Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[i, j]);

                // The shortcut's macro sits in a slot counted down from the top: with
                // SIZE_MACRO_EACH_PROFILE 32, shortcut 1 is slot 30. The size is read from the
                // instance returned by getInstance.
                if (KeyAssignment.getInstance().iWindowsShortcuts[i, j] != -1)
                    Interface.getInstance().cancelMacro(getInstance().SIZE_MACRO_EACH_PROFILE - 1 - KeyAssignment.getInstance().iWindowsShortcuts[i, j]);//啟動後16個macro保留給WIN shortcut
            }
            //清掉相關key assignment
            if (iKeyMode != 1)
            {
                // Every field group except the one matching iKeyMode is cleared, so the new mode's
                // values survive. Mode 0 matches no group and clears them all; mode 1 keeps the
                // keyboard function, and so on up to mode 7, which keeps iDisable.
                KeyAssignment.getInstance().strKbFunc[i, j] = string.Empty;
                KeyAssignment.getInstance().iKbFuncKeyCode[i, j] = -1;
            }
            if (iKeyMode != 2)
            {
                KeyAssignment.getInstance().iMsFunc[i, j] = -1;
                KeyAssignment.getInstance().iMsFuncKeyCode[i, j] = -1;
            }
            if (iKeyMode != 3)
            {
                KeyAssignment.getInstance().iAssignedMacro[i, j] = -1;
                KeyAssignment.getInstance().strAssignedMacroName[i, j] = string.Empty;
            }
            if (iKeyMode != 4)
            {
                KeyAssignment.getInstance().iLaunch[i, j] = -1;
                KeyAssignment.getInstance().strLaunchProgram[i, j] = string.Empty;
                KeyAssignment.getInstance().strLaunchWebsite[i, j] = string.Empty;
            }
            if (iKeyMode != 5)
            {
                KeyAssignment.getInstance().iMultimedia[i, j] = -1;
                KeyAssignment.getInstance().iMultimediaKeyCode[i, j] = -1;
            }
            if (iKeyMode != 6)
            {
                KeyAssignment.getInstance().iWindowsShortcuts[i, j] = -1;
            }
            if (iKeyMode != 7)
            {
                // The disable flag resets to 0, not -1; SaveThread and emptyKeyAssignment test it
                // with > 0.
                KeyAssignment.getInstance().iDisable[i, j] = 0;
            }
        }

        /// <summary>
        /// Sends one cell's selected assignment through Interface, based on iSelectedMode in the
        /// cache; modes 0 and 4 send nothing. It reads the previous macro index from
        /// m_keyAssignmentInfo, so it has to run before saveChange overwrites that entry. It is
        /// called on SaveThread's worker thread, not the UI thread.
        /// </summary>
        private void execueChange(int i, int j)
        {
            // Only the upper bounds are guarded.
            if (i >= COL || j >= ROW)
                return;

            switch (KeyAssignment.getInstance().iSelectedMode[i, j])
            {
                case 0:
                    break;
                case 1://鍵盤功能
                    if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1)
                    {
                        // The cell is addressed by its KEY_CODE entry; the new code comes from
                        // iKbFuncKeyCode, and nothing is sent while that is -1.
                        int scancode = KeyTable.KEY_CODE[i, j];
                        int keycode = KeyAssignment.getInstance().iKbFuncKeyCode[i, j];
                        Interface.getInstance().changeKey(scancode, keycode);
                    }
                    break;
                case 2:
                    // The test uses iMsFunc, the chosen mouse function index, but the value sent
                    // is iMsFuncKeyCode.
                    if (KeyAssignment.getInstance().iMsFunc[i, j] >= 0)
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], KeyAssignment.getInstance().iMsFuncKeyCode[i, j]);
                    }
                    break;
                case 3://選定macro功能
                    // A negative iAssignedMacro means no macro is assigned; the cell is then
                    // skipped.
                    if (KeyAssignment.getInstance().iAssignedMacro[i, j] >= 0)
                    {
                       
                        string[] strMacroDesc;
                        // Macro files are looked up by the assigned macro name with a .GMAC
                        // extension, in a fixed folder under the user's Personal (Documents)
                        // folder. If no such file exists, nothing is sent for this cell.
                        if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro\\" + KeyAssignment.getInstance().strAssignedMacroName[i, j] + ".GMAC"))
                        {

                            // Carriage returns become spaces, the text is trimmed at both ends and
                            // split on newlines, so every line except the last keeps a trailing
                            // space. For example, the text A CR LF B CR LF becomes two entries: A
                            // followed by a space, and B.
                            strMacroDesc = File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro\\" + KeyAssignment.getInstance().strAssignedMacroName[i, j] + ".GMAC").Replace('\r', ' ').Trim().Split('\n');

                            int iIndex = KeyAssignment.getInstance().iAssignedMacro[i, j];
                            // The slot stored in the saved profile entry is cancelled first, and
                            // then the macro is set into the slot held in the cache; if both name
                            // the same slot, the cancel still comes before the set.
                            Interface.getInstance().cancelMacro(Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strAssignedMacro));
                            Interface.getInstance().setMacro(iIndex, i, j, strMacroDesc);
                        }

                          
                    }
                    break;
                case 4://啟動X程式
                {
                    break;
                }
                case 5://multimedia
                    {
                        // A negative multimedia index skips the change entirely.
                        if (KeyAssignment.getInstance().iMultimedia[i, j] >= 0)
                        {
                            // Waits half a second before each multimedia key change, so each
                            // multimedia key in a profile adds that much time to the save thread.
                            System.Threading.Thread.Sleep(500);
                            Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], KeyAssignment.getInstance().iMultimediaKeyCode[i, j]);
                        }
                       
                        break;
                    }
                case 6://windows shortcuts
                {
                    // Shortcuts 0 to 5 get a fixed seven-line description. Each line is an action,
                    // a key name and a numeric key code, or a delay in milliseconds, and the last
                    // line holds 1.
                    if (KeyAssignment.getInstance().iWindowsShortcuts[i, j] >= 0)
                    {
                        string[] strMacroDesc = null;
                        switch (KeyAssignment.getInstance().iWindowsShortcuts[i, j])
                        {
                            case 0://Windows+D
                                #region set macro for win+d

                                strMacroDesc = new string[7];
                                // The key numbers match Windows virtual-key codes, for example
                                // L-Win 91, D 68, Tab 9, F4 115, L-Alt 164 and L-Ctrl 162.
                                strMacroDesc[0] = "Press,L-Win,91";
                                strMacroDesc[1] = "Delay,10 ";
                                strMacroDesc[2] = "Press,D,68";
                                strMacroDesc[3] = "Release,D,68";
                                strMacroDesc[4] = "Delay,10 ";
                                strMacroDesc[5] = "Release,L-Win,91";
                                strMacroDesc[6] = "1";

                                #endregion
                                break;
                            case 1://alt+tab
                                #region set macro for alt+tab

                                strMacroDesc = new string[7];
                                strMacroDesc[0] = "Press,L-Alt,164";
                                strMacroDesc[1] = "Delay,10 ";
                                // Unlike the other shortcuts, alt+tab waits 10 ms between pressing
                                // and releasing Tab, then releases L-Alt right after Tab.
                                strMacroDesc[2] = "Press,Tab,9";
                                strMacroDesc[3] = "Delay,10 ";
                                strMacroDesc[4] = "Release,Tab,9";
                                strMacroDesc[5] = "Release,L-Alt,164";
                                strMacroDesc[6] = "1";

                                #endregion
                                break;
                            case 2://alt+f4
                                #region set macro for alt+f4

                                strMacroDesc = new string[7];
                                strMacroDesc[0] = "Press,L-Alt,164";
                                strMacroDesc[1] = "Delay,10 ";
                                strMacroDesc[2] = "Press,F4,115";
                                strMacroDesc[3] = "Release,F4,115";
                                strMacroDesc[4] = "Delay,10 ";
                                strMacroDesc[5] = "Release,L-Alt,164";
                                strMacroDesc[6] = "1";

                                #endregion
                                break;
                            case 3://ctrl+x
                                #region set macro for ctrl+x

                                strMacroDesc = new string[7];
                                strMacroDesc[0] = "Press,L-Ctrl,162";
                                strMacroDesc[1] = "Delay,10 ";
                                strMacroDesc[2] = "Press,X,88";
                                strMacroDesc[3] = "Release,X,88";
                                strMacroDesc[4] = "Delay,10 ";
                                strMacroDesc[5] = "Release,L-Ctrl,162";
                                strMacroDesc[6] = "1";

                                #endregion
                                break;
                            case 4://ctrl+c
                                #region set macro for ctrl+c

                                strMacroDesc = new string[7];
                                strMacroDesc[0] = "Press,L-Ctrl,162";
                                strMacroDesc[1] = "Delay,10 ";
                                strMacroDesc[2] = "Press,C,67";
                                strMacroDesc[3] = "Release,C,67";
                                strMacroDesc[4] = "Delay,10 ";
                                strMacroDesc[5] = "Release,L-Ctrl,162";
                                strMacroDesc[6] = "1";

                                #endregion
                                break;
                            case 5://ctrl+v
                                #region set macro for ctrl+c

                                strMacroDesc = new string[7];
                                strMacroDesc[0] = "Press,L-Ctrl,162";
                                strMacroDesc[1] = "Delay,10 ";
                                strMacroDesc[2] = "Press,V,86";
                                strMacroDesc[3] = "Release,V,86";
                                strMacroDesc[4] = "Delay,10 ";
                                strMacroDesc[5] = "Release,L-Ctrl,162";
                                strMacroDesc[6] = "1";

                                #endregion
                                break;
                            // Any index above 5 leaves strMacroDesc null, and setMacro below is
                            // still called with it.
                            default:
                                break;
                        }
                        // Shortcut macros use slots counted down from the last one: shortcut 0
                        // gets SIZE_MACRO_EACH_PROFILE - 1, so with 32 slots ctrl+v (5) uses slot
                        // 26.
                        Interface.getInstance().setMacro(SIZE_MACRO_EACH_PROFILE - 1 - KeyAssignment.getInstance().iWindowsShortcuts[i, j], i, j, strMacroDesc);
                    }
                    break;
                }
                case 7://Disable
                    // Mode 7 sends 0 for the cell's key code; any earlier mapping of that key was
                    // already reset to 255 by SaveThread's first pass.
                    if (KeyAssignment.getInstance().iSelectedMode[i, j] == 7)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0);
                    break;
            }
        }

        /// <summary>
        /// Resets one profile entry to the empty assignment: text fields to empty, numeric fields
        /// to -1, and strDisable and strSelectedMode to 0. Only the in-memory entry changes;
        /// LoadDefaultThread writes the XML once after resetting every cell.
        /// </summary>
        private void rewriteProfile(int i, int j)
        {
            //write to XML
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strKeyboardFunc = "";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strKeyboardFuncKeyLocation = "-1";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMouseFunc = "-1";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMouseFuncKey = "-1";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strAssignedMacro = "-1";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strAssignedMacroName = "";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunch = "-1";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunchProgram = "";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunchWebsite = "";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMultimedia = "-1";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMultimediaKeyCode = "-1";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strWindowsShortcuts = "-1";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strDisable = "0";
            m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strSelectedMode = "0";
        }

        /// <summary>
        /// Copies one profile entry back into the KeyAssignment cache. After rewriteProfile this
        /// sets the numeric fields to -1, iDisable and iSelectedMode to 0 and the text fields to
        /// empty, so tooltips built afterwards show the plain key name.
        /// </summary>
        private void reloadProfile(int i, int j)
        {
            //update cache
            KeyAssignment.getInstance().strKbFunc[i, j] = m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strKeyboardFunc;
            KeyAssignment.getInstance().iKbFuncKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strKeyboardFuncKeyLocation);
            KeyAssignment.getInstance().iMsFunc[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMouseFunc);
            KeyAssignment.getInstance().iMsFuncKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMouseFuncKey);
            KeyAssignment.getInstance().iAssignedMacro[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strAssignedMacro);
            KeyAssignment.getInstance().strAssignedMacroName[i, j] = m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strAssignedMacroName;
            KeyAssignment.getInstance().iLaunch[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunch);
            KeyAssignment.getInstance().strLaunchProgram[i, j] = m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunchProgram;
            KeyAssignment.getInstance().strLaunchWebsite[i, j] = m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunchWebsite;
            KeyAssignment.getInstance().iMultimedia[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMultimedia);
            KeyAssignment.getInstance().iMultimediaKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strMultimediaKeyCode);
            KeyAssignment.getInstance().iWindowsShortcuts[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strWindowsShortcuts);
            KeyAssignment.getInstance().iDisable[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strDisable);
            KeyAssignment.getInstance().iSelectedMode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strSelectedMode);
        }
        #endregion public Method

        #region Event Handle
        /// <summary>
        /// Changes the cursor of the whole Customize control, not just the button, to a hand while
        /// the pointer is over a key; OnMouseLeave restores the arrow.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Hand;
            }
            catch (Exception exError)
            {
                OutputDebugString("[PRIVALIO][Customize][OnMouseEnter] Exception: " + exError.Message.ToString());
            }
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Arrow;
            }
            catch (Exception exError)
            {
                OutputDebugString("[PRIVALIO][Customize][OnMouseLeave] Exception: " + exError.Message.ToString());
            }
        }

        /// <summary>
        /// Runs on a thread started by the Default button. It cancels every macro slot, sends 255
        /// to each cell with a nonzero KEY_CODE, resets each profile entry and its cache, writes
        /// the profile XML and notifies the agent, then posts UI updates back to the dispatcher.
        /// With SIZE_MACRO_EACH_PROFILE at 0, the macro loop does nothing.
        /// </summary>
        private void LoadDefaultThread()
        {
            int iMacroCount = 0;

            //Restore All Key settings & macro key Macro key 保留最後16個給win shortcut 不受1~7 profile影響
            for (; iMacroCount < SIZE_MACRO_EACH_PROFILE; iMacroCount++)
            {
                // Slots run from 0 to SIZE_MACRO_EACH_PROFILE - 1, which includes the top slots
                // that execueChange uses for Windows shortcut macros.
                Interface.getInstance().cancelMacro(iMacroCount);
            }
           
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    // A KEY_CODE of 0 gets no reset command; the cell's profile entry and cache
                    // are still reset below.
                    if (KeyTable.KEY_CODE[i, j] != 0)
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 255);
                    }
                    //更新key setting
                    rewriteProfile(i, j);
                    // rewriteProfile has to come first: reloadProfile copies the entry into the
                    // cache, so the reverse order would reload the old assignment.
                    reloadProfile(i, j);
                }
            }
            //update profile            
            XmlHelper.getInstance().WriteProfile(MainPage.getInstance().iProfileIndex, m_keyAssignmentInfo);
            // SaveThread also sends message 28677 after writing the profile.
            SendDataToAgent.getInstance().SendCopyData(28677, "");

            // WPF controls may only be changed on their owner thread, so the tooltip rebuild,
            // clearing the key assignment panel, disabling Save and hiding the overlay are posted
            // through the dispatcher. They run after UI work already queued there, including the
            // rest of the Default click handler.
            ThreadPool.QueueUserWorkItem(o =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    for (int i = 0; i < COL; i++)
                    {
                        for (int j = 0; j < ROW; j++)
                        {
                            updateSelectedMode(i, j);
                        }
                    }
                    // Clearing the panel's inputs means its fields no longer hold values from the
                    // assignment that was just reset.
                    Customize_KeyAssignment.getInstance().tbKeyboardFunc.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().cbMouseFunc.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().rbLaunchPro.IsChecked = false;
                    Customize_KeyAssignment.getInstance().rbLaunchWeb.IsChecked = false;
                    Customize_KeyAssignment.getInstance().cbAssignMacro.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().tbProgramPath.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().tbWebUrl.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().cbMultimedia.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().cbWinShortcut.SelectedIndex = -1;
                    btnSave.IsEnabled = false;
                    Loadinganimation.Visibility = Visibility.Collapsed;

                }));
            });
        }

        /// <summary>
        /// Runs on a thread started by the Save button. A first pass sends 255 for every cell whose
        /// cache or saved entry shows a keyboard, mouse, launch, macro or shortcut assignment or a
        /// disable flag. A second pass applies each cell's new assignment through execueChange and
        /// then copies the cache into the entry with saveChange. Finally it writes the profile XML,
        /// notifies the agent and posts the UI reset to the dispatcher.
        /// </summary>
        private void SaveThread()
        {
            bool bNeedReloadSettings = false;//onboard 功能會改變back key assignment & djoy =0x2106
            //hook all key to 0
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    // Set when any cell is in mode 4; its only effect is that the notification at
                    // the end is sent a second time.
                    if (KeyAssignment.getInstance().iSelectedMode[i, j] == 4)//reload setting 
                        bNeedReloadSettings = true;
                    //清空以前key assignment設定
                    if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1 || KeyAssignment.getInstance().iMsFuncKeyCode[i, j] != -1
                        || KeyAssignment.getInstance().iLaunch[i, j] != -1
                        || m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strLaunch != "-1"
                        || KeyAssignment.getInstance().iDisable[i, j] > 0)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 255);

                    // The saved entry, not the cache, decides here: a key that had a macro or
                    // shortcut in the last saved profile is reset even if the cache no longer
                    // shows one. A null entry string converts to 0, and an empty or non-numeric
                    // one throws FormatException.
                    int iMacro = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strAssignedMacro);
                    if (iMacro != -1)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 255);

                    int iWinShortcut = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[i * 8 + j].strWindowsShortcuts);
                    if (iWinShortcut != -1)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 255);
                }
            }

            // All resets happen before any new assignment, so no 255 from the first pass can
            // arrive after a mapping sent in this pass.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    //更新key downgrade
                    execueChange(i, j);
                    //更新key setting
                    saveChange(i, j);
                }
            }
            //update profile            
            XmlHelper.getInstance().WriteProfile(MainPage.getInstance().iProfileIndex, m_keyAssignmentInfo);
            // The notification follows WriteProfile, so it is sent only once the updated profile
            // has been written.
            SendDataToAgent.getInstance().SendCopyData(28677, "");

            if (bNeedReloadSettings)
                SendDataToAgent.getInstance().SendCopyData(28677, "");

            // As in LoadDefaultThread, the final UI changes are posted to the dispatcher because
            // this method runs off the UI thread.
            ThreadPool.QueueUserWorkItem(o =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    btnSave.IsEnabled = false;
                    Loadinganimation.Visibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// Handles three kinds of sender. Save pushes the two checkbox states to the agent and the
        /// INI file and starts SaveThread. Default clears the checkboxes and gaming flags, sends 0
        /// with four agent messages and starts LoadDefaultThread. Any other sender is looked up
        /// among the key buttons and opens the key assignment panel for that cell.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == this.btnSave)
                {
                    // IsChecked is a nullable bool, so an indeterminate checkbox counts as
                    // unchecked; message 28674 and the AltF4 INI value carry the same 1 or 0.
                    if (ckAltF4.IsChecked == true)
                    {
                        SendDataToAgent.getInstance().SendCopyData(28674, "1");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "1");
                    }
                    else
                    {
                        SendDataToAgent.getInstance().SendCopyData(28674, "0");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "0");
                    }
                    if (ckAltTab.IsChecked == true)
                    {
                        // Message 28673 pairs with the AltTab setting in the same way.
                        SendDataToAgent.getInstance().SendCopyData(28673, "1");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "1");
                    }
                    else
                    {
                        SendDataToAgent.getInstance().SendCopyData(28673, "0");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "0");
                    }

                    // The overlay is shown before the thread starts; the thread's dispatched
                    // callback hides it again.
                    Loadinganimation.Visibility = Visibility.Visible;

                    // SaveThread sends Interface commands and writes files on a separate thread,
                    // keeping this handler short.
                    Thread newThread = new Thread(new ThreadStart(SaveThread));
                    newThread.Start();
                }
                else if (sender == this.btnDefault)
                {
                    ckAltF4.IsChecked = false;
                    ckAltTab.IsChecked = false;
                    // These public flags are reset along with agent messages 28674, 28673, 28676
                    // and 28675 and the two INI values.
                    bAltF4 = false;
                    bAltTab = false;
                    bFan = false;
                    bWin = false;
                    SendDataToAgent.getInstance().SendCopyData(28674, "0");
                    SendDataToAgent.getInstance().SendCopyData(28673, "0");
                    SendDataToAgent.getInstance().SendCopyData(28676, "0");
                    SendDataToAgent.getInstance().SendCopyData(28675, "0");

                    IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "0");
                    IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "0");

                    Thread newThread = new Thread(new ThreadStart(LoadDefaultThread));
                    newThread.Start();

                    // Visibility is set after Start, but the thread's final UI changes are queued
                    // on this dispatcher and cannot run until this handler returns, so the overlay
                    // still ends up collapsed.
                    Loadinganimation.Visibility = Visibility.Visible;
                }
                else
                {
                    // The mask is shown before the key search and stays visible whether or not a
                    // key button matches sender.
                    ImPopup_mask.Visibility = Visibility.Visible;
                    int iIndex = 0;
                    for (int i = 0; i < COL; i++)
                    {
                        for (int j = 0; j < ROW; j++)
                        {
                            // A reference comparison finds the clicked cell. The break leaves only
                            // the inner loop, so the outer loop scans the remaining columns
                            // without finding another match.
                            if (sender == btnKey[i, j])
                            {
                                // The panel receives the layout-specific key name and the cell's
                                // matrix position.
                                Customize_KeyAssignment.getInstance().SetKeyInfo(ConvertKeyName(i, j), i, j);
                                Customize_KeyAssignment.getInstance().ShowDialog();
                                break;
                            }
                            iIndex++;
                        }
                    }
                }
            }
            catch (Exception exError)
            {
                OutputDebugString("[PRIVALIO][Customize][OnClick] Exception: " + exError.Message.ToString());
            }
        }

        /// <summary>
        /// Enables Save when either checkbox changes; the worker threads' final UI callbacks
        /// disable it again after a save or reset.
        /// </summary>
        private void OnCheck(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == ckAltF4 || sender == ckAltTab)
                {
                    btnSave.IsEnabled = true;
                }
            }
            catch (Exception exError)
            {
                OutputDebugString("[PRIVALIO][Customize][OnCheck] Exception: " + exError.Message.ToString());
            }
        }
        #endregion Event Handle
    }
}
