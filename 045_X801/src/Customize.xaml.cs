/*
 * Drives a keyboard-remapping page. A picture of the current keyboard layout is overlaid with 128
 * transparent buttons, addressed as a 16-column by 8-row grid, and clicking a button opens an
 * assignment dialog for that key. The constructor loads the active profile from XML into the
 * shared KeyAssignment arrays, creates the buttons and reads a two-byte layout descriptor from
 * Interface. Each time the control becomes visible, MakeLayout picks the picture, positions the
 * buttons and rebuilds their tooltips. Save and Default each start a worker thread that pushes
 * per-key changes or resets to the device, syncs KeyAssignment with the profile list
 * m_keyAssignmentInfo, writes the XML, notifies the agent, then posts a UI refresh back to the
 * dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Threading;
using System.Management;
using System.IO;

namespace X801
{
    public partial class Customize : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Filled lazily by getInstance, or by the constructor when a Customize is built before
        /// anyone calls getInstance. The first instance created is kept, and later ones never
        /// replace it.
        /// </summary>
        static Customize m_instance = null;
        private static Customize instance;

        /// <summary>
        /// Grid dimensions used by every per-key array here and in KeyAssignment: 16 columns by 8
        /// rows gives 128 cells. A cell's position in the flat profile list is ROW*col+row, so
        /// column 3, row 5 maps to 8*3+5 = 29.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;

        /// <summary>
        /// One overlay button and one tooltip per grid cell. Cells that no layout row method
        /// positions stay collapsed, as MakeKey leaves them.
        /// </summary>
        private Button[,] btnKey = new Button[COL, ROW];
        private ToolTip[,] tipKey = new ToolTip[COL, ROW];
        private string m_strLayout = string.Empty;
        private int m_iLayoutType = 0;        
        /// <summary>
        /// Two-byte layout descriptor read from Interface. Element 0 is the size byte, compared
        /// with the size enum (104 = 1, 105 = 2). Element 1 is the language byte, compared with the
        /// layout-type enum. Every name lookup, virtual-key lookup and picture choice below
        /// branches on these two bytes.
        /// </summary>
        byte[] m_bLayoutType;

        /// <summary>
        /// Number of device macro slots per profile. Windows-shortcut macros are placed from the
        /// top of that range downward at SIZE_MACRO_EACH_PROFILE - 1 - shortcutIndex, and
        /// LoadDefaultThread cancels slots 0 to SIZE_MACRO_EACH_PROFILE - 1. With its initial value
        /// of 0 the reset loop does nothing and the shortcut slot numbers come out negative, so it
        /// has to hold the slot count before saving or resetting.
        /// </summary>
        public int SIZE_MACRO_EACH_PROFILE = 0;

        /// <summary>
        /// Returns the shared instance, constructing one on first use. Because the constructor also
        /// registers itself, an instance created some other way first, such as from XAML, becomes
        /// the one returned here.
        /// </summary>
        public static Customize getInstance() 
        {
            if (m_instance == null) m_instance = new Customize();
            return m_instance;
        }

        /// <summary>
        /// Win32 OutputDebugString passes the text to an attached debugger or debug viewer. Every
        /// catch block in this class reports through it and then carries on rather than rethrowing.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Positions inside m_bLayoutType: 0 holds the size byte and 1 holds the language byte.
        /// </summary>
        enum CybeLioLayout
        {
            CYBELIO_LAYOUT_TYPE,
            CYBELIO_LAYOUT_HOTKEY,
        };

        /// <summary>
        /// Values the size byte at index 0 is compared against. Any other value matches neither
        /// branch in the lookups below.
        /// </summary>
        enum CybeLioLayoutSize
        {
            CYBELIO_LAYOUT_104 = 1,
            CYBELIO_LAYOUT_105 = 2
        };

        /// <summary>
        /// Values the language byte at index 1 is compared against. Only some of these codes have
        /// their own name and virtual-key tables in ConvertKeyName, and only some have their own
        /// picture in MakeLayout. The rest fall back to the default tables or picture.
        /// </summary>
        enum CybeLioLayoutType
        {
            CYBELIO_AR = 2,
            CYBELIO_BE = 20,
            CYBELIO_CZ = 19,
            CYBELIO_DE = 3,
            CYBELIO_DEFAULT = 4,
            CYBELIO_ES = 15,
            CYBELIO_FR = 5,
            CYBELIO_HE = 13,
            CYBELIO_HU = 7,
            CYBELIO_IS = 23,
            CYBELIO_IT = 8,
            CYBELIO_JP = 21,
            CYBELIO_KR = 22,
            CYBELIO_NO = 11,
            CYBELIO_PT = 12,
            CYBELIO_RU = 14,
            CYBELIO_SW = 25,
            CYBELIO_TH = 9,
            CYBELIO_TR = 18,
            CYBELIO_TW = 16,
            CYBELIO_UA = 10,
            CYBELIO_WB = 24,
        };

        /// <summary>
        /// Assignment modes numbered 0 to 7. iSelectedMode stores these numbers, and
        /// updateSelectedMode switches on the same 0–7 values using literal case labels. Reordering
        /// this enum would therefore make the tooltip text disagree with the saved mode.
        /// </summary>
        enum CybeLioOperation
        {
            CYBELIO_OPERATION_NO_ACTION,
            CYBELIO_OPERATION_KEYBOARD_FUNC,
            CYBELIO_OPERATION_MOUSE_FUNC,
            CYBELIO_OPERATION_ASSIGNED_MACRO,
            CYBELIO_OPERATION_LAUNCH,
            CYBELIO_OPERATION_MULTIMEDIA,
            CYBELIO_OPERATION_WINDOWS_SHORTCUT,
            CYBELIO_OPERATION_DISABLE,
        };

        /// <summary>
        /// Gaming-mode flags. In this class they are only written by the Default button, which
        /// clears all four and sends 0 for each to the agent.
        /// </summary>
        public bool bAltTab = false;
        public bool bAltF4 = false;
        public bool bWin = false;
        public bool bFan = false;
        /// <summary>
        /// Per-cell flag, same 16 by 8 shape as the grid. It is 1 when the cell's multimedia
        /// assignment is index 7, the microphone-mute entry of the multimedia enum, and 0
        /// otherwise. LoadProfile rebuilds it from the profile, and execueChange updates it when a
        /// multimedia assignment is applied.
        /// </summary>
        public int[,] Mic_Mute = new int[16,8];

        /// <summary>
        /// Windows-shortcut choices 0 to 5. The stored value selects the hard-coded key sequence in
        /// execueChange, the display text in KeyTable.WINDOWS_SHORTCUTS, and the macro slot counted
        /// down from the top of the profile's slot range.
        /// </summary>
        enum CybeLioWinShortCut
        {
            CYBELIO_WIN_SHORTCUT_MIN_ALL_WINDOWS,
            CYBELIO_WIN_SHORTCUT_ALT_TAB,
            CYBELIO_WIN_SHORTCUT_CLOSE_WINDOWS_PROGRAM,
            CYBELIO_WIN_SHORTCUT_CUT,
            CYBELIO_WIN_SHORTCUT_COPY,
            CYBELIO_WIN_SHORTCUT_PASTE,
        };

        /// <summary>
        /// Multimedia choices 0 to 7. The stored index selects the display text in
        /// KeyTable.MULTIMEDIA, and entry 7 (microphone mute) also drives Mic_Mute.
        /// </summary>
        enum CybeLioMultiMedia
        {
            CYBELIO_MULTIMEDIA_NEXT,
            CYBELIO_MULTIMEDIA_PREVIOUS,
            CYBELIO_MULTIMEDIA_STOP,
            CYBELIO_MULTIMEDIA_PLAY_OR_PAUSE,
            CYBELIO_MULTIMEDIA_MUTE,
            CYBELIO_MULTIMEDIA_VOLUME_UP,
            CYBELIO_MULTIMEDIA_VOLUME_DOWN,
            CYBELIO_MULTIMEDIA_MICROPHONE_MUTE,

        };

        /// <summary>
        /// Busy overlay shown while a save or reset worker runs. The constructor parents it on
        /// MainCanvas, and each worker hides it again through the dispatcher.
        /// </summary>
        public LoadingAnimation Loadinganimation = new LoadingAnimation(); 
       
        /// <summary>
        /// In-memory copy of the active profile as last read or written: 128 entries of string
        /// fields, indexed by ROW*col+row. The save path reads it as the previous device state, to
        /// cancel old macros and shortcuts, before saveChange overwrites it with KeyAssignment's
        /// values.
        /// </summary>
        KeyAssignmentInfo m_keyAssignmentInfo = null;

        /// <summary>
        /// Build order matters. LoadProfile fills KeyAssignment before MakeKey creates the buttons,
        /// and m_bLayoutType is read only afterwards, so nothing in these steps can use
        /// ConvertKeyName. Any exception skips the remaining steps and is only logged. That can
        /// leave btnKey unfilled or the loading overlay never added to the canvas.
        /// </summary>
        public Customize()
        {
            
            try 
            {
                InitializeComponent();
                // Registers this object as the singleton unless getInstance has already created
                // one.
                if (m_instance == null)
                    m_instance = this;

                // The layout picture and button positions are applied on each show rather than
                // here. A layout changed on the device while the page was hidden therefore takes
                // effect the next time the page appears.
                IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Must run before anything builds tooltips, because tooltip text is read from the
                // KeyAssignment arrays this fills.
                LoadProfile();
                MakeKey();
                // First read of the descriptor. MakeLayout reads it again on every show, so this
                // value only serves calls made before the page is first displayed.
                m_bLayoutType = Interface.getInstance().getCybeLioLayout();
                ProtocolInfo info = new ProtocolInfo();

                // Z-index 98 for the assignment dialog and 115 for the loading overlay keep the
                // overlay above the dialog when both sit in the same panel.
                Panel.SetZIndex(Customize_KeyAssignment.getInstance(), 98);
                MainCanvas.Children.Add(Loadinganimation);
                // The negative offsets move the overlay up and to the left of MainCanvas's origin.
                Canvas.SetLeft(Loadinganimation, -73);
                Canvas.SetTop(Loadinganimation, -143);
                // Stays collapsed until Save or Default shows it.
                Loadinganimation.Visibility = Visibility.Collapsed;
                Panel.SetZIndex(Loadinganimation, 115);
            }
            catch (Exception ex) 
            {
                OutputDebugString("[CybeLio][Customize] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns the display name of a key for the current layout. Only a 105-key layout selects
        /// a language table: DE, FR, HU, IT, NO, PT, ES and TR have their own, and DEFAULT uses the
        /// UK table. Any other 105 language (CZ, SW, WB, BE, IS, and the rest) falls through to
        /// KEY_NAME, as does every 104-key layout. Example: descriptor {2, 3} returns
        /// KEY_NAME_DE[col,row], while {2, 19} and {1, 3} both return KEY_NAME[col,row].
        /// m_bLayoutType must already be set and hold at least two bytes.
        /// </summary>
        public string ConvertKeyName(int iCol, int iRow)
        {
            if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_TYPE] == (int)CybeLioLayoutSize.CYBELIO_LAYOUT_105)
            {
                // Each comparison reads index 1, the language byte, against a language code.
                if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_DE) { return KeyTable.KEY_NAME_DE[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_DEFAULT)
                {
                    // This test repeats the enclosing one and is always true inside the 105
                    // branch, so DEFAULT always gets the UK table here.
                    if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_TYPE] == (int)CybeLioLayoutSize.CYBELIO_LAYOUT_105)
                        return KeyTable.KEY_NAME_UK[iCol, iRow];
                    else
                        return KeyTable.KEY_NAME[iCol, iRow];
                }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_FR) { return KeyTable.KEY_NAME_FR[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_HU) { return KeyTable.KEY_NAME_HU[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_IT) { return KeyTable.KEY_NAME_IT[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_NO) { return KeyTable.KEY_NAME_NO[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_PT) { return KeyTable.KEY_NAME_PT[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_ES) { return KeyTable.KEY_NAME_ES[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_TR) { return KeyTable.KEY_NAME_TR[iCol, iRow]; }
            }
            else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_TYPE] == (int)CybeLioLayoutSize.CYBELIO_LAYOUT_104)
            {
            }
            // Reached for 104-key layouts, for any size byte other than 1 or 2, and for 105-key
            // languages without a table of their own.
            return KeyTable.KEY_NAME[iCol, iRow];
        }
        /// <summary>
        /// Same selection as ConvertKeyName, but returns the key's virtual-key code from the
        /// matching VIRTUAL_KEY_CODE table. The name and the code for a given cell and layout
        /// therefore always come from the same language.
        /// </summary>
        public int ConvertVirtualKeyCode(int iCol, int iRow)
        {
            if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_TYPE] == (int)CybeLioLayoutSize.CYBELIO_LAYOUT_105)
            {
                if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_DE) { return KeyTable.VIRTUAL_KEY_CODE_DE[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_DEFAULT)
                {
                    // As in ConvertKeyName, this is always true inside the 105 branch, so DEFAULT
                    // resolves to the UK code table.
                    if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_TYPE] == (int)CybeLioLayoutSize.CYBELIO_LAYOUT_105)
                        return KeyTable.VIRTUAL_KEY_CODE_UK[iCol, iRow];
                    else
                        return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_FR) { return KeyTable.VIRTUAL_KEY_CODE_FR[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_HU) { return KeyTable.VIRTUAL_KEY_CODE_HU[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_IT) { return KeyTable.VIRTUAL_KEY_CODE_IT[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_NO) { return KeyTable.VIRTUAL_KEY_CODE_NO[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_PT) { return KeyTable.VIRTUAL_KEY_CODE_PT[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_ES) { return KeyTable.VIRTUAL_KEY_CODE_ES[iCol, iRow]; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_TR) { return KeyTable.VIRTUAL_KEY_CODE_TR[iCol, iRow]; }
            }
            // Default virtual-key table for every case not matched above.
            return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
        }

        /// <summary>
        /// Applies the current layout. It collapses every layout picture, rereads the descriptor,
        /// shows one picture and positions the buttons with the matching row methods. It then
        /// rebuilds every tooltip so titles use the selected language's key names. A 104-key JP
        /// layout has its own coordinates, other 104-key languages share the 104 set, and every
        /// 105-key language uses the 105 set. If the size byte is neither 1 nor 2, no picture is
        /// shown and no button moves, but tooltips are still rebuilt.
        /// </summary>
        private void MakeLayout()
        {
            // Every picture is hidden first so that switching layouts cannot leave two pictures
            // visible.
            Img_Layout_Default_104.Visibility = Visibility.Collapsed;
            Img_Layout_Default_105.Visibility = Visibility.Collapsed;
            Img_Layout_104_AR.Visibility = Visibility.Collapsed;
            Img_Layout_104_HE.Visibility = Visibility.Collapsed;
            Img_Layout_104_KR.Visibility = Visibility.Collapsed;
            Img_Layout_104_RU.Visibility = Visibility.Collapsed;
            Img_Layout_104_TH.Visibility = Visibility.Collapsed;
            Img_Layout_104_TW.Visibility = Visibility.Collapsed;
            Img_Layout_104_UA.Visibility = Visibility.Collapsed;
            Img_Layout_104_JP.Visibility = Visibility.Collapsed;

            Img_Layout_105_CZ.Visibility = Visibility.Collapsed;
            Img_Layout_105_ES.Visibility = Visibility.Collapsed;
            Img_Layout_105_FR.Visibility = Visibility.Collapsed;
            Img_Layout_105_GR.Visibility = Visibility.Collapsed;
            Img_Layout_105_HU.Visibility = Visibility.Collapsed;
            Img_Layout_105_IT.Visibility = Visibility.Collapsed;
            Img_Layout_105_NO.Visibility = Visibility.Collapsed;
            Img_Layout_105_PT.Visibility = Visibility.Collapsed;
            Img_Layout_105_SW.Visibility = Visibility.Collapsed;
            Img_Layout_105_TR.Visibility = Visibility.Collapsed;
            Img_Layout_105_UK.Visibility = Visibility.Collapsed;
            Img_Layout_105_WB.Visibility = Visibility.Collapsed;
            Img_Layout_105_BE.Visibility = Visibility.Collapsed;
            Img_Layout_105_IS.Visibility = Visibility.Collapsed;
            // Reread here so the choice below reflects the device's current layout, not the one
            // captured at construction.
            m_bLayoutType = Interface.getInstance().getCybeLioLayout();
            // Branches on the size byte first and the language byte second. The pictures and
            // coordinate sets are chosen independently of the name tables in ConvertKeyName.
            if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_TYPE] == (int)CybeLioLayoutSize.CYBELIO_LAYOUT_104)
            {
                // JP is the only 104-key language with its own coordinate set, because its second,
                // fifth and bottom rows place extra cells.
                if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_JP)
                {
                    Img_Layout_104_JP.Visibility = Visibility.Visible;
                    SetKeyCoordinates_Row1_JP();
                    SetKeyCoordinates_Row2_JP();
                    SetKeyCoordinates_Row3_JP();
                    SetKeyCoordinates_Row4_JP();
                    SetKeyCoordinates_Row5_JP();
                    SetKeyCoordinates_Row6_JP();
                }
                else
                {
                    // Any 104-key language without its own picture, DEFAULT included, falls to the
                    // default 104 picture. The buttons are positioned identically for all of them.
                    if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_AR)
                    { Img_Layout_104_AR.Visibility = Visibility.Visible; }
                    else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_HE)
                    { Img_Layout_104_HE.Visibility = Visibility.Visible; }
                    else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_KR)
                    { Img_Layout_104_KR.Visibility = Visibility.Visible; }
                    else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_RU)
                    { Img_Layout_104_RU.Visibility = Visibility.Visible; }
                    else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_TH)
                    { Img_Layout_104_TH.Visibility = Visibility.Visible; }
                    else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_TW)
                    { Img_Layout_104_TW.Visibility = Visibility.Visible; }
                    else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_UA)
                    { Img_Layout_104_UA.Visibility = Visibility.Visible; }
                    else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_DEFAULT)
                    { Img_Layout_Default_104.Visibility = Visibility.Visible; }
                    else
                    { Img_Layout_Default_104.Visibility = Visibility.Visible; }
                    // Row methods only move buttons, set some widths and make buttons visible;
                    // they never collapse a button placed by a different layout. A button used
                    // only by another layout keeps its old position and visibility. Widths set by
                    // a previous layout also persist unless the new one sets them again.
                    SetKeyCoordinates_Row1_104();
                    SetKeyCoordinates_Row2_104();
                    SetKeyCoordinates_Row3_104();
                    SetKeyCoordinates_Row4_104();
                    SetKeyCoordinates_Row5_104();
                    SetKeyCoordinates_Row6_104();
                }
            }
            else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_TYPE] == (int)CybeLioLayoutSize.CYBELIO_LAYOUT_105)
            {
                // The German picture is the one named GR, selected by the DE language code.
                if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_DE) { Img_Layout_105_GR.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_FR) { Img_Layout_105_FR.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_HU) { Img_Layout_105_HU.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_IT) { Img_Layout_105_IT.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_NO) { Img_Layout_105_NO.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_PT) { Img_Layout_105_PT.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_ES) { Img_Layout_105_ES.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_TR) { Img_Layout_105_TR.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_CZ) { Img_Layout_105_CZ.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_SW) { Img_Layout_105_SW.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_WB) { Img_Layout_105_WB.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_BE) { Img_Layout_105_BE.Visibility = Visibility.Visible; }
                else if (m_bLayoutType[(int)CybeLioLayout.CYBELIO_LAYOUT_HOTKEY] == (int)CybeLioLayoutType.CYBELIO_IS) { Img_Layout_105_IS.Visibility = Visibility.Visible; }
                else
                {
                    // Languages without a picture of their own fall to the default 105 picture.
                    Img_Layout_Default_105.Visibility = Visibility.Visible;
                }
                // All 105-key languages share one coordinate set; the pictures differ but the
                // button grid does not.
                SetKeyCoordinates_Row1_105();
                SetKeyCoordinates_Row2_105();
                SetKeyCoordinates_Row3_105();
                SetKeyCoordinates_Row4_105();
                SetKeyCoordinates_Row5_105();
                SetKeyCoordinates_Row6_105();
            }
            // Rebuilt for all 128 cells, collapsed ones included, since each tooltip title comes
            // from ConvertKeyName and depends on the language just selected.
            for (int iCol = 0; iCol < COL; iCol ++)
            {
                for (int iRow = 0; iRow < ROW; iRow++)
                {
                    updateSelectedMode(iCol, iRow);
                }
            }
        }

        /// <summary>
        /// Reapplies the layout whenever the control becomes visible; becoming hidden does nothing.
        /// Exceptions from the device read or from MakeLayout are only logged, so the previous
        /// picture and positions stay on screen.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try 
            {
                // NewValue is the new IsVisible value, boxed as a bool.
                if ((bool)e.NewValue == true)
                {
                    ProtocolInfo info = new ProtocolInfo();
                    m_bLayoutType = Interface.getInstance().getCybeLioLayout();
                    MakeLayout();
                }
            } 
            catch (Exception ex) 
            {
                OutputDebugString("[CybeLio][Customize][_IsVisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Loads the active profile into shared state. A profile index below 1 is raised to 1
        /// first, so 0 or a negative index never reaches XmlHelper. The two gaming-mode check boxes
        /// are checked only for an INI value of exactly 1. Each of the 128 profile entries is then
        /// converted from strings into the KeyAssignment arrays. Convert.ToInt32 throws on
        /// non-numeric text; the exception leaves the remaining cells unchanged and propagates to
        /// the caller.
        /// </summary>
        public void LoadProfile()
        {
            if (MainPage.getInstance().iProfileIndex < 1)
                MainPage.getInstance().iProfileIndex = 1;                
            // If getProfile returns null, Convert.ToInt32 yields 0 and the box is unchecked. Any
            // other text must parse as an integer.
            int CheckBox_AltF4 = Convert.ToInt32(IniHelper.getInstance().getProfile("GAMING MODE", "AltF4"));
            int CheckBox_AltTab = Convert.ToInt32(IniHelper.getInstance().getProfile("GAMING MODE", "AltTab"));
            if (CheckBox_AltF4 == 1)
                ckAltF4.IsChecked = true;
            else
                ckAltF4.IsChecked = false;
            if (CheckBox_AltTab == 1)
                ckAltTab.IsChecked = true;
            else
                ckAltTab.IsChecked = false;

            // The returned object is kept as the saved-state reference used later by SaveThread,
            // execueChange and saveChange.
            m_keyAssignmentInfo = XmlHelper.getInstance().ReadProfile(MainPage.getInstance().iProfileIndex);
            // Cleared before the copy loop, so cells not reached below end with 0.
            for (int iCol = 0; iCol < COL; iCol++)
            {
                for (int iRow = 0; iRow < ROW; iRow++)
                    Mic_Mute[iCol, iRow] = 0;
            }
            for (int iCol = 0; iCol < COL; iCol++)
            {
                for (int iRow = 0; iRow < ROW; iRow++)
                {
                    // Stops at the first null entry and returns normally. That cell and every
                    // later one in column-major order keep whatever values KeyAssignment already
                    // held.
                    if (m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow] == null) { return; }
                    // Flat index ROW*col+row, so cell (1, 2) reads entry 10. Every stored field is
                    // a string, and numeric ones use "-1" for unassigned, as rewriteProfile writes
                    // them.
                    KeyAssignment.getInstance().strKbFunc[iCol, iRow] = m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strKeyboardFunc;
                    KeyAssignment.getInstance().iKbFuncKeyCode[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strKeyboardFuncKeyLocation);
                    KeyAssignment.getInstance().iMsFunc[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strMouseFunc);
                    KeyAssignment.getInstance().iMsFuncKeyCode[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strMouseFuncKey);
                    KeyAssignment.getInstance().iAssignedMacro[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strAssignedMacro);
                    KeyAssignment.getInstance().strAssignedMacroName[iCol, iRow] = m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strAssignedMacroName;
                    KeyAssignment.getInstance().iLaunch[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strLaunch);
                    KeyAssignment.getInstance().strLaunchProgram[iCol, iRow] = m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strLaunchProgram;
                    KeyAssignment.getInstance().strLaunchWebsite[iCol, iRow] = m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strLaunchWebsite;
                    KeyAssignment.getInstance().iMultimedia[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strMultimedia);
                    KeyAssignment.getInstance().iMultimediaKeyCode[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strMultimediaKeyCode);
                    KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strWindowsShortcuts);
                    KeyAssignment.getInstance().iDisable[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strDisable);
                    KeyAssignment.getInstance().iSelectedMode[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strSelectedMode);
                    // Mic_Mute mirrors the multimedia assignment, where index 7 is the
                    // microphone-mute entry.
                    if (KeyAssignment.getInstance().iMultimedia[iCol, iRow] == 7) Mic_Mute[iCol, iRow] = 1; else Mic_Mute[iCol, iRow] = 0;
                }
            }
        }

        /// <summary>
        /// Creates the 128 overlay buttons once, at construction. Each starts transparent,
        /// collapsed and 20×20. Opacity 0 does not stop WPF hit-testing, so a revealed button still
        /// catches clicks. The layout row methods later position, resize and reveal the ones the
        /// current layout uses. All buttons share OnClick and the cursor handlers, and OnClick
        /// finds the cell by comparing the sender with each array element.
        /// </summary>
        private void MakeKey()
        {
            int index = 0;
            for (int iCol = 0; iCol < COL; iCol++)
            {
                for (int iRow = 0; iRow < ROW; iRow++)
                {
                    // A fresh button per cell. Calling this a second time would add another 128
                    // buttons to the canvas, since nothing removes the old ones.
                    btnKey[iCol, iRow] = new Button();
                    tipKey[iCol, iRow] = new ToolTip();
                    btnKey[iCol, iRow].Opacity = 0;
                    // FindResource throws when the style key is missing, which would abort the
                    // constructor's remaining steps.
                    tipKey[iCol, iRow].Style = this.FindResource("TooltipStyle_101x100_Up_Black") as Style;                    
                    btnKey[iCol, iRow].Visibility = Visibility.Collapsed;
                    btnKey[iCol, iRow].ToolTip = tipKey[iCol, iRow];
                    // Default size. Row methods override the width, or the keypad methods the
                    // height, only for larger keys.
                    btnKey[iCol, iRow].Width = 20;
                    btnKey[iCol, iRow].Height = 20;
                    btnKey[iCol, iRow].Click += new RoutedEventHandler(OnClick);
                    btnKey[iCol, iRow].MouseEnter += new System.Windows.Input.MouseEventHandler(this.OnMouseEnter);
                    btnKey[iCol, iRow].MouseLeave += new System.Windows.Input.MouseEventHandler(this.OnMouseLeave);
                    // Added after the XAML content, so with equal z-index the buttons draw above
                    // earlier MainCanvas children and receive the clicks.
                    MainCanvas.Children.Add(btnKey[iCol, iRow]);
                    index++;
                }
            }
        }

        #region keylabel_104
        /// <summary>
        /// Top row of the 104 layout at y = 95, starting at x = 276. The grid cell of a key does
        /// not follow its on-screen order; for example, cells (5,6) and (5,7) sit after column 10
        /// in this row.
        /// </summary>
        private void SetKeyCoordinates_Row1_104()
        {
            int iY = 95;
            Canvas.SetLeft(btnKey[0, 0], 276);							Canvas.SetTop(btnKey[0, 0], iY);	btnKey[0, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 0], 337);	                        Canvas.SetTop(btnKey[1, 0], iY);	btnKey[1, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 0], 369);							Canvas.SetTop(btnKey[2, 0], iY);	btnKey[2, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 0], 400);							Canvas.SetTop(btnKey[3, 0], iY);	btnKey[3, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 0], 430);							Canvas.SetTop(btnKey[4, 0], iY);	btnKey[4, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 0], 476);							Canvas.SetTop(btnKey[5, 0], iY);	btnKey[5, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 0], 503);							Canvas.SetTop(btnKey[6, 0], iY);	btnKey[6, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 0], 535);							Canvas.SetTop(btnKey[7, 0], iY);	btnKey[7, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 0], 567);							Canvas.SetTop(btnKey[8, 0], iY);	btnKey[8, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 0], 612);							Canvas.SetTop(btnKey[9, 0], iY);	btnKey[9, 0].Visibility = Visibility.Visible; ;
            Canvas.SetLeft(btnKey[10, 0], 640);							Canvas.SetTop(btnKey[10, 0], iY);	btnKey[10, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 6], 670);							Canvas.SetTop(btnKey[5, 6], iY);	btnKey[5, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 7], 704);							Canvas.SetTop(btnKey[5, 7], iY);	btnKey[5, 7].Visibility = Visibility.Visible;

            // Positioned without changing visibility. These three cells stay as MakeKey left them,
            // collapsed, unless something else reveals them.
            Canvas.SetLeft(btnKey[11, 0], 690);							Canvas.SetTop(btnKey[11, 0], iY);
            Canvas.SetLeft(btnKey[11, 1], 720);							Canvas.SetTop(btnKey[11, 1], iY);
            Canvas.SetLeft(btnKey[11, 2], 748);							Canvas.SetTop(btnKey[11, 2], iY);
        }
        /// <summary>
        /// Second row at y = 135, 40 px below the top row, the largest gap between rows. Cells
        /// (8,6), (9,6) and (11,6) form a group of three at x 745, 775 and 805.
        /// </summary>
        private void SetKeyCoordinates_Row2_104()
        {
            int iY = 135;
            Canvas.SetLeft(btnKey[0, 1], 276);							Canvas.SetTop(btnKey[0, 1], iY);	btnKey[0, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[0, 6], 306);							Canvas.SetTop(btnKey[0, 6], iY);	btnKey[0, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[0, 7], 337);							Canvas.SetTop(btnKey[0, 7], iY);	btnKey[0, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 1], 369);							Canvas.SetTop(btnKey[1, 1], iY);	btnKey[1, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 1], 400);							Canvas.SetTop(btnKey[2, 1], iY);	btnKey[2, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 1], 430);							Canvas.SetTop(btnKey[3, 1], iY);	btnKey[3, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 1], 460);							Canvas.SetTop(btnKey[4, 1], iY);	btnKey[4, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 1], 490);							Canvas.SetTop(btnKey[5, 1], iY);	btnKey[5, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 1], 520);							Canvas.SetTop(btnKey[6, 1], iY);	btnKey[6, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 1], 550);							Canvas.SetTop(btnKey[7, 1], iY);	btnKey[7, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 1], 580);							Canvas.SetTop(btnKey[8, 1], iY);	btnKey[8, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 1], 612);							Canvas.SetTop(btnKey[9, 1], iY);	btnKey[9, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 1], 640);							Canvas.SetTop(btnKey[10, 1], iY);	btnKey[10, 1].Visibility = Visibility.Visible;
            // Widened to 49 so one button covers the wider key spanning x 670 to 719.
            btnKey[6, 7].Width = 49;
            Canvas.SetLeft(btnKey[6, 7], 670);							Canvas.SetTop(btnKey[6, 7], iY);	btnKey[6, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 6], 745);							Canvas.SetTop(btnKey[8, 6], iY);	btnKey[8, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 6], 775);							Canvas.SetTop(btnKey[9, 6], iY);	btnKey[9, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 6], 805);							Canvas.SetTop(btnKey[11, 6], iY);	btnKey[11, 6].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Third row at y = 163, 28 px below the second. Keys step by about 30 to 31 px from x =
        /// 322.
        /// </summary>
        private void SetKeyCoordinates_Row3_104()
        {
            int iY = 163;
            // Widened to 36 for the wider key at the left edge of this row.
            btnKey[0, 2].Width = 36;
            Canvas.SetLeft(btnKey[0, 2], 276);							Canvas.SetTop(btnKey[0, 2], iY);	btnKey[0, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 6], 322);							Canvas.SetTop(btnKey[1, 6], iY);	btnKey[1, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 7], 352);							Canvas.SetTop(btnKey[1, 7], iY);	btnKey[1, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 2], 382);							Canvas.SetTop(btnKey[1, 2], iY);	btnKey[1, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 2], 412);							Canvas.SetTop(btnKey[2, 2], iY);	btnKey[2, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 2], 443);							Canvas.SetTop(btnKey[3, 2], iY);	btnKey[3, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 2], 474);							Canvas.SetTop(btnKey[4, 2], iY);	btnKey[4, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 2], 505);							Canvas.SetTop(btnKey[5, 2], iY);	btnKey[5, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 2], 536);							Canvas.SetTop(btnKey[6, 2], iY);	btnKey[6, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 2], 567);							Canvas.SetTop(btnKey[7, 2], iY);	btnKey[7, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 2], 598);							Canvas.SetTop(btnKey[8, 2], iY);	btnKey[8, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 2], 629);							Canvas.SetTop(btnKey[9, 2], iY);	btnKey[9, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 2], 660);							Canvas.SetTop(btnKey[10, 2], iY);	btnKey[10, 2].Visibility = Visibility.Visible;
            // 32 wide at x = 691, so this button ends at 723.
            btnKey[7, 6].Width = 32;
            Canvas.SetLeft(btnKey[7, 6], 691);							Canvas.SetTop(btnKey[7, 6], iY);	btnKey[7, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 7], 745);							Canvas.SetTop(btnKey[8, 7], iY);	btnKey[8, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 7], 775);							Canvas.SetTop(btnKey[9, 7], iY);	btnKey[9, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 7], 805);							Canvas.SetTop(btnKey[11, 7], iY);	btnKey[11, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Fourth row at y = 192. Cell (0,3) is 40 wide and the next key starts at 331, leaving a
        /// 15 px gap.
        /// </summary>
        private void SetKeyCoordinates_Row4_104()
        {
            int iY = 192;
            btnKey[0, 3].Width = 40;
            Canvas.SetLeft(btnKey[0, 3], 276);							Canvas.SetTop(btnKey[0, 3], iY);	btnKey[0, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 6], 331);							Canvas.SetTop(btnKey[2, 6], iY);	btnKey[2, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 7], 361);							Canvas.SetTop(btnKey[2, 7], iY);	btnKey[2, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 3], 392);							Canvas.SetTop(btnKey[1, 3], iY);	btnKey[1, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 3], 422);							Canvas.SetTop(btnKey[2, 3], iY);	btnKey[2, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 3], 452);							Canvas.SetTop(btnKey[3, 3], iY);	btnKey[3, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 3], 482);							Canvas.SetTop(btnKey[4, 3], iY);	btnKey[4, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 3], 512);							Canvas.SetTop(btnKey[5, 3], iY);	btnKey[5, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 3], 542);							Canvas.SetTop(btnKey[6, 3], iY);	btnKey[6, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 3], 572);							Canvas.SetTop(btnKey[7, 3], iY);	btnKey[7, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 3], 602);							Canvas.SetTop(btnKey[8, 3], iY);	btnKey[8, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 3], 632);							Canvas.SetTop(btnKey[9, 3], iY);	btnKey[9, 3].Visibility = Visibility.Visible;
            // The last key, (7,7), is 58 wide at x = 667 and spans to 725. The 105 layout instead
            // narrows (7,7) onto the row above and adds (10,3) here.
            btnKey[7, 7].Width = 58;
            Canvas.SetLeft(btnKey[7, 7], 667);							Canvas.SetTop(btnKey[7, 7], iY);	btnKey[7, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Fifth row at y = 226. Cell (0,4) is 55 wide at x = 276 and ends at 331, so the next key
        /// starts at 343. Cell (10,7) sits alone at x = 775.
        /// </summary>
        private void SetKeyCoordinates_Row5_104()
        {
            int iY = 226;
            btnKey[0, 4].Width = 55;
            Canvas.SetLeft(btnKey[0, 4], 276);							Canvas.SetTop(btnKey[0, 4], iY);	btnKey[0, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 7], 343);							Canvas.SetTop(btnKey[3, 7], iY);	btnKey[3, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 4], 375);							Canvas.SetTop(btnKey[1, 4], iY);	btnKey[1, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 5], 405);							Canvas.SetTop(btnKey[1, 5], iY);	btnKey[1, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 4], 434);							Canvas.SetTop(btnKey[2, 4], iY);	btnKey[2, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 4], 465);							Canvas.SetTop(btnKey[3, 4], iY);	btnKey[3, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 4], 495);							Canvas.SetTop(btnKey[4, 4], iY);	btnKey[4, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 4], 524);							Canvas.SetTop(btnKey[5, 4], iY);	btnKey[5, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 4], 555);							Canvas.SetTop(btnKey[6, 4], iY);	btnKey[6, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 4], 586);							Canvas.SetTop(btnKey[7, 4], iY);	btnKey[7, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 4], 617);							Canvas.SetTop(btnKey[8, 4], iY);	btnKey[8, 4].Visibility = Visibility.Visible;
            // 66 wide at x = 648, covering the wide key that ends this row at 714.
            btnKey[10, 4].Width = 66;
            Canvas.SetLeft(btnKey[10, 4], 648);							Canvas.SetTop(btnKey[10, 4], iY);	btnKey[10, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 7], 775);							Canvas.SetTop(btnKey[10, 7], iY);	btnKey[10, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Bottom row at y = 256. The widest button is (3,5): 154 px starting at x = 410, so it
        /// covers 410 to 564.
        /// </summary>
        private void SetKeyCoordinates_Row6_104()
        {
            int iY = 256;
            btnKey[0, 5].Width = 55;
            Canvas.SetLeft(btnKey[0, 5], 276);							Canvas.SetTop(btnKey[0, 5], iY);	btnKey[0, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 6], 343);							Canvas.SetTop(btnKey[4, 6], iY);	btnKey[4, 6].Visibility = Visibility.Visible;
            btnKey[4, 7].Width = 29;
            Canvas.SetLeft(btnKey[4, 7], 375);							Canvas.SetTop(btnKey[4, 7], iY);	btnKey[4, 7].Visibility = Visibility.Visible;
            btnKey[3, 5].Width = 154;
            Canvas.SetLeft(btnKey[3, 5], 410);							Canvas.SetTop(btnKey[3, 5], iY);	btnKey[3, 5].Visibility = Visibility.Visible;
            btnKey[7, 5].Width = 28;
            Canvas.SetLeft(btnKey[7, 5], 580);							Canvas.SetTop(btnKey[7, 5], iY);	btnKey[7, 5].Visibility = Visibility.Visible;           
            btnKey[8, 5].Width = 30;
            // Positioned and sized but explicitly collapsed, so this cell has no clickable key in
            // this layout.
            Canvas.SetLeft(btnKey[8, 5], 617);							Canvas.SetTop(btnKey[8, 5], iY);	btnKey[8, 5].Visibility = Visibility.Collapsed;
            btnKey[9, 5].Width = 30;
            Canvas.SetLeft(btnKey[9, 5], 658);							Canvas.SetTop(btnKey[9, 5], iY);	btnKey[9, 5].Visibility = Visibility.Visible;
            btnKey[10, 5].Width = 30;
            Canvas.SetLeft(btnKey[10, 5], 693);							Canvas.SetTop(btnKey[10, 5], iY);	btnKey[10, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 6], 745);							Canvas.SetTop(btnKey[10, 6], iY);	btnKey[10, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 5], 775);							Canvas.SetTop(btnKey[11, 5], iY);	btnKey[11, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 4], 805);							Canvas.SetTop(btnKey[11, 4], iY);	btnKey[11, 4].Visibility = Visibility.Visible;
        }
        #endregion

        #region keylabel_105
        /// <summary>
        /// Top row of the 105 layout. It is identical to the 104 top row, including the three
        /// column-11 cells that are positioned but left with their current visibility.
        /// </summary>
        private void SetKeyCoordinates_Row1_105()
        {
            int iY = 95;
            Canvas.SetLeft(btnKey[0, 0], 276);							Canvas.SetTop(btnKey[0, 0], iY);	btnKey[0, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 0], 337);	                        Canvas.SetTop(btnKey[1, 0], iY);	btnKey[1, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 0], 369);							Canvas.SetTop(btnKey[2, 0], iY);	btnKey[2, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 0], 400);							Canvas.SetTop(btnKey[3, 0], iY);	btnKey[3, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 0], 430);							Canvas.SetTop(btnKey[4, 0], iY);	btnKey[4, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 0], 476);							Canvas.SetTop(btnKey[5, 0], iY);	btnKey[5, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 0], 503);							Canvas.SetTop(btnKey[6, 0], iY);	btnKey[6, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 0], 535);							Canvas.SetTop(btnKey[7, 0], iY);	btnKey[7, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 0], 567);							Canvas.SetTop(btnKey[8, 0], iY);	btnKey[8, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 0], 612);							Canvas.SetTop(btnKey[9, 0], iY);	btnKey[9, 0].Visibility = Visibility.Visible; ;
            Canvas.SetLeft(btnKey[10, 0], 640);							Canvas.SetTop(btnKey[10, 0], iY);	btnKey[10, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 6], 670);							Canvas.SetTop(btnKey[5, 6], iY);	btnKey[5, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 7], 704);							Canvas.SetTop(btnKey[5, 7], iY);	btnKey[5, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 0], 690);							Canvas.SetTop(btnKey[11, 0], iY);
            Canvas.SetLeft(btnKey[11, 1], 720);							Canvas.SetTop(btnKey[11, 1], iY);
            Canvas.SetLeft(btnKey[11, 2], 748);							Canvas.SetTop(btnKey[11, 2], iY);
        }
        /// <summary>
        /// Second 105 row, with the same positions and widths as the 104 version.
        /// </summary>
        private void SetKeyCoordinates_Row2_105()
        {
            int iY = 135;
            Canvas.SetLeft(btnKey[0, 1], 276);							Canvas.SetTop(btnKey[0, 1], iY);	btnKey[0, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[0, 6], 306);							Canvas.SetTop(btnKey[0, 6], iY);	btnKey[0, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[0, 7], 337);							Canvas.SetTop(btnKey[0, 7], iY);	btnKey[0, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 1], 369);							Canvas.SetTop(btnKey[1, 1], iY);	btnKey[1, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 1], 400);							Canvas.SetTop(btnKey[2, 1], iY);	btnKey[2, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 1], 430);							Canvas.SetTop(btnKey[3, 1], iY);	btnKey[3, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 1], 460);							Canvas.SetTop(btnKey[4, 1], iY);	btnKey[4, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 1], 490);							Canvas.SetTop(btnKey[5, 1], iY);	btnKey[5, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 1], 520);							Canvas.SetTop(btnKey[6, 1], iY);	btnKey[6, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 1], 550);							Canvas.SetTop(btnKey[7, 1], iY);	btnKey[7, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 1], 580);							Canvas.SetTop(btnKey[8, 1], iY);	btnKey[8, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 1], 612);							Canvas.SetTop(btnKey[9, 1], iY);	btnKey[9, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 1], 640);							Canvas.SetTop(btnKey[10, 1], iY);	btnKey[10, 1].Visibility = Visibility.Visible;
            btnKey[6, 7].Width = 49;
            Canvas.SetLeft(btnKey[6, 7], 670);							Canvas.SetTop(btnKey[6, 7], iY);	btnKey[6, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 6], 745);							Canvas.SetTop(btnKey[8, 6], iY);	btnKey[8, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 6], 775);							Canvas.SetTop(btnKey[9, 6], iY);	btnKey[9, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 6], 805);							Canvas.SetTop(btnKey[11, 6], iY);	btnKey[11, 6].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Third 105 row. Unlike the 104 row, it ends with (7,7) instead of (7,6). No 105 row
        /// method places (7,6), so its visibility and position come from whatever earlier layout,
        /// if any, set them.
        /// </summary>
        private void SetKeyCoordinates_Row3_105()
        {
            int iY = 163;
            btnKey[0, 2].Width = 36;
            Canvas.SetLeft(btnKey[0, 2], 276);							Canvas.SetTop(btnKey[0, 2], iY);	btnKey[0, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 6], 322);							Canvas.SetTop(btnKey[1, 6], iY);	btnKey[1, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 7], 352);							Canvas.SetTop(btnKey[1, 7], iY);	btnKey[1, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 2], 382);							Canvas.SetTop(btnKey[1, 2], iY);	btnKey[1, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 2], 412);							Canvas.SetTop(btnKey[2, 2], iY);	btnKey[2, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 2], 443);							Canvas.SetTop(btnKey[3, 2], iY);	btnKey[3, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 2], 474);							Canvas.SetTop(btnKey[4, 2], iY);	btnKey[4, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 2], 505);							Canvas.SetTop(btnKey[5, 2], iY);	btnKey[5, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 2], 536);							Canvas.SetTop(btnKey[6, 2], iY);	btnKey[6, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 2], 567);							Canvas.SetTop(btnKey[7, 2], iY);	btnKey[7, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 2], 598);							Canvas.SetTop(btnKey[8, 2], iY);	btnKey[8, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 2], 629);							Canvas.SetTop(btnKey[9, 2], iY);	btnKey[9, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 2], 660);							Canvas.SetTop(btnKey[10, 2], iY);	btnKey[10, 2].Visibility = Visibility.Visible;
            // Width 30 replaces the 58 that the 104 and JP layouts give this cell.
            btnKey[7, 7].Width = 30;
            Canvas.SetLeft(btnKey[7, 7], 692);							Canvas.SetTop(btnKey[7, 7], iY);	btnKey[7, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 7], 745);							Canvas.SetTop(btnKey[8, 7], iY);	btnKey[8, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 7], 775);							Canvas.SetTop(btnKey[9, 7], iY);	btnKey[9, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 7], 805);							Canvas.SetTop(btnKey[11, 7], iY);	btnKey[11, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Fourth 105 row. It ends with (10,3) at x = 662 in the default width, where the 104 row
        /// has the wide (7,7).
        /// </summary>
        private void SetKeyCoordinates_Row4_105()
        {
            int iY = 192;
            btnKey[0, 3].Width = 40;
            Canvas.SetLeft(btnKey[0, 3], 276);							Canvas.SetTop(btnKey[0, 3], iY);	btnKey[0, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 6], 331);							Canvas.SetTop(btnKey[2, 6], iY);	btnKey[2, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 7], 361);							Canvas.SetTop(btnKey[2, 7], iY);	btnKey[2, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 3], 392);							Canvas.SetTop(btnKey[1, 3], iY);	btnKey[1, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 3], 422);							Canvas.SetTop(btnKey[2, 3], iY);	btnKey[2, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 3], 452);							Canvas.SetTop(btnKey[3, 3], iY);	btnKey[3, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 3], 482);							Canvas.SetTop(btnKey[4, 3], iY);	btnKey[4, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 3], 512);							Canvas.SetTop(btnKey[5, 3], iY);	btnKey[5, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 3], 542);							Canvas.SetTop(btnKey[6, 3], iY);	btnKey[6, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 3], 572);							Canvas.SetTop(btnKey[7, 3], iY);	btnKey[7, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 3], 602);							Canvas.SetTop(btnKey[8, 3], iY);	btnKey[8, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 3], 632);							Canvas.SetTop(btnKey[9, 3], iY);	btnKey[9, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 3], 662);							Canvas.SetTop(btnKey[10, 3], iY);	btnKey[10, 3].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Fifth 105 row at y = 226. It adds cell (3,6) at x = 310 before (3,7) at 343.
        /// </summary>
        private void SetKeyCoordinates_Row5_105()
        {
            int iY = 226;
            // Only 30 wide here, ending at 306, so the extra key (3,6) fits at 310.
            btnKey[0, 4].Width = 30;
            Canvas.SetLeft(btnKey[0, 4], 276);							Canvas.SetTop(btnKey[0, 4], iY);	btnKey[0, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 6], 310);							Canvas.SetTop(btnKey[3, 6], iY);	btnKey[3, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 7], 343);							Canvas.SetTop(btnKey[3, 7], iY);	btnKey[3, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 4], 375);							Canvas.SetTop(btnKey[1, 4], iY);	btnKey[1, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 5], 405);							Canvas.SetTop(btnKey[1, 5], iY);	btnKey[1, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 4], 434);							Canvas.SetTop(btnKey[2, 4], iY);	btnKey[2, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 4], 465);							Canvas.SetTop(btnKey[3, 4], iY);	btnKey[3, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 4], 495);							Canvas.SetTop(btnKey[4, 4], iY);	btnKey[4, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 4], 524);							Canvas.SetTop(btnKey[5, 4], iY);	btnKey[5, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 4], 555);							Canvas.SetTop(btnKey[6, 4], iY);	btnKey[6, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 4], 586);							Canvas.SetTop(btnKey[7, 4], iY);	btnKey[7, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 4], 617);							Canvas.SetTop(btnKey[8, 4], iY);	btnKey[8, 4].Visibility = Visibility.Visible;
            btnKey[10, 4].Width = 66;
            Canvas.SetLeft(btnKey[10, 4], 648);							Canvas.SetTop(btnKey[10, 4], iY);	btnKey[10, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 7], 775);							Canvas.SetTop(btnKey[10, 7], iY);	btnKey[10, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Bottom 105 row. It is identical to the 104 bottom row, including (8,5) being collapsed.
        /// </summary>
        private void SetKeyCoordinates_Row6_105()
        {
            int iY = 256;
            btnKey[0, 5].Width = 55;
            Canvas.SetLeft(btnKey[0, 5], 276);							Canvas.SetTop(btnKey[0, 5], iY);	btnKey[0, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 6], 343);							Canvas.SetTop(btnKey[4, 6], iY);	btnKey[4, 6].Visibility = Visibility.Visible;
            btnKey[4, 7].Width = 29;
            Canvas.SetLeft(btnKey[4, 7], 375);							Canvas.SetTop(btnKey[4, 7], iY);	btnKey[4, 7].Visibility = Visibility.Visible;
            btnKey[3, 5].Width = 154;
            Canvas.SetLeft(btnKey[3, 5], 410);							Canvas.SetTop(btnKey[3, 5], iY);	btnKey[3, 5].Visibility = Visibility.Visible;
            btnKey[7, 5].Width = 28;
            Canvas.SetLeft(btnKey[7, 5], 580);							Canvas.SetTop(btnKey[7, 5], iY);	btnKey[7, 5].Visibility = Visibility.Visible;           
            btnKey[8, 5].Width = 30;
            Canvas.SetLeft(btnKey[8, 5], 617);							Canvas.SetTop(btnKey[8, 5], iY);	btnKey[8, 5].Visibility = Visibility.Collapsed;
            btnKey[9, 5].Width = 30;
            Canvas.SetLeft(btnKey[9, 5], 658);							Canvas.SetTop(btnKey[9, 5], iY);	btnKey[9, 5].Visibility = Visibility.Visible;
            btnKey[10, 5].Width = 30;
            Canvas.SetLeft(btnKey[10, 5], 693);							Canvas.SetTop(btnKey[10, 5], iY);	btnKey[10, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 6], 745);							Canvas.SetTop(btnKey[10, 6], iY);	btnKey[10, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 5], 775);							Canvas.SetTop(btnKey[11, 5], iY);	btnKey[11, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 4], 805);							Canvas.SetTop(btnKey[11, 4], iY);	btnKey[11, 4].Visibility = Visibility.Visible;
        }
        #endregion

        #region keypad
        /// <summary>
        /// Numeric-keypad overlay for 104 layouts in columns 12 to 15, at x 765, 794, 823 and 849.
        /// From top to bottom the keypad rows are grid rows 4, 0, 1, 2 and 3, at y 145, 173, 200,
        /// 226 and 254. Cells (12,3), (15,1) and (15,3) are not placed.
        /// </summary>
        private void ShowKeyPad_104()
        {
            int iY = 145;
            Canvas.SetLeft(btnKey[12, 4], 765); Canvas.SetTop(btnKey[12, 4], iY); btnKey[12, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[13, 4], 794); Canvas.SetTop(btnKey[13, 4], iY); btnKey[13, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[14, 4], 823); Canvas.SetTop(btnKey[14, 4], iY); btnKey[14, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[15, 4], 849); Canvas.SetTop(btnKey[15, 4], iY); btnKey[15, 4].Visibility = Visibility.Visible;

            iY = 173;
            Canvas.SetLeft(btnKey[12, 0], 765); Canvas.SetTop(btnKey[12, 0], iY); btnKey[12, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[13, 0], 794); Canvas.SetTop(btnKey[13, 0], iY); btnKey[13, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[14, 0], 823); Canvas.SetTop(btnKey[14, 0], iY); btnKey[14, 0].Visibility = Visibility.Visible;
            // 50 px tall so one button covers two keypad rows: 173 + 50 = 223, just above the row
            // at 226.
            btnKey[15, 0].Height = 50;
            Canvas.SetLeft(btnKey[15, 0], 849); Canvas.SetTop(btnKey[15, 0], iY); btnKey[15, 0].Visibility = Visibility.Visible;

            iY = 200;
            Canvas.SetLeft(btnKey[12, 1], 765); Canvas.SetTop(btnKey[12, 1], iY); btnKey[12, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[13, 1], 794); Canvas.SetTop(btnKey[13, 1], iY); btnKey[13, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[14, 1], 823); Canvas.SetTop(btnKey[14, 1], iY); btnKey[14, 1].Visibility = Visibility.Visible;

            iY = 226;
            Canvas.SetLeft(btnKey[12, 2], 765); Canvas.SetTop(btnKey[12, 2], iY); btnKey[12, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[13, 2], 794); Canvas.SetTop(btnKey[13, 2], iY); btnKey[13, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[14, 2], 823); Canvas.SetTop(btnKey[14, 2], iY); btnKey[14, 2].Visibility = Visibility.Visible;
            btnKey[15, 2].Height = 50;
            Canvas.SetLeft(btnKey[15, 2], 849); Canvas.SetTop(btnKey[15, 2], iY); btnKey[15, 2].Visibility = Visibility.Visible;

            iY = 254;
            // 52 wide at x = 765, covering the two-column key at the bottom left of the keypad.
            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 765); Canvas.SetTop(btnKey[13, 3], iY); btnKey[13, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[14, 3], 823); Canvas.SetTop(btnKey[14, 3], iY); btnKey[14, 3].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Same keypad arrangement for 105 layouts, with columns 13 to 15 shifted left to x 790,
        /// 820 and 845.
        /// </summary>
        private void ShowKeyPad_105()
        {
            int iY = 145;
            Canvas.SetLeft(btnKey[12, 4], 765); Canvas.SetTop(btnKey[12, 4], iY); btnKey[12, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[13, 4], 790); Canvas.SetTop(btnKey[13, 4], iY); btnKey[13, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[14, 4], 820); Canvas.SetTop(btnKey[14, 4], iY); btnKey[14, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[15, 4], 845); Canvas.SetTop(btnKey[15, 4], iY); btnKey[15, 4].Visibility = Visibility.Visible;

            iY = 173;
            Canvas.SetLeft(btnKey[12, 0], 765); Canvas.SetTop(btnKey[12, 0], iY); btnKey[12, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[13, 0], 790); Canvas.SetTop(btnKey[13, 0], iY); btnKey[13, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[14, 0], 820); Canvas.SetTop(btnKey[14, 0], iY); btnKey[14, 0].Visibility = Visibility.Visible;
            // 54 px tall here: 173 + 54 = 227, reaching one pixel into the row at 226.
            btnKey[15, 0].Height = 54;
            Canvas.SetLeft(btnKey[15, 0], 845); Canvas.SetTop(btnKey[15, 0], iY); btnKey[15, 0].Visibility = Visibility.Visible;

            iY = 200;
            Canvas.SetLeft(btnKey[12, 1], 765); Canvas.SetTop(btnKey[12, 1], iY); btnKey[12, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[13, 1], 790); Canvas.SetTop(btnKey[13, 1], iY); btnKey[13, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[14, 1], 820); Canvas.SetTop(btnKey[14, 1], iY); btnKey[14, 1].Visibility = Visibility.Visible;

            iY = 226;
            Canvas.SetLeft(btnKey[12, 2], 765); Canvas.SetTop(btnKey[12, 2], iY); btnKey[12, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[13, 2], 790); Canvas.SetTop(btnKey[13, 2], iY); btnKey[13, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[14, 2], 820); Canvas.SetTop(btnKey[14, 2], iY); btnKey[14, 2].Visibility = Visibility.Visible;
            btnKey[15, 2].Height = 54;
            Canvas.SetLeft(btnKey[15, 2], 845); Canvas.SetTop(btnKey[15, 2], iY); btnKey[15, 2].Visibility = Visibility.Visible;

            iY = 254;
            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 765); Canvas.SetTop(btnKey[13, 3], iY); btnKey[13, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[14, 3], 820); Canvas.SetTop(btnKey[14, 3], iY); btnKey[14, 3].Visibility = Visibility.Visible;
        }
        #endregion

        #region keylabel_JP

        /// <summary>
        /// JP top row, with the same positions as the 104 top row.
        /// </summary>
        private void SetKeyCoordinates_Row1_JP()
        {
            int iY = 95;
            Canvas.SetLeft(btnKey[0, 0], 276); Canvas.SetTop(btnKey[0, 0], iY); btnKey[0, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 0], 337); Canvas.SetTop(btnKey[1, 0], iY); btnKey[1, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 0], 369); Canvas.SetTop(btnKey[2, 0], iY); btnKey[2, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 0], 400); Canvas.SetTop(btnKey[3, 0], iY); btnKey[3, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 0], 430); Canvas.SetTop(btnKey[4, 0], iY); btnKey[4, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 0], 476); Canvas.SetTop(btnKey[5, 0], iY); btnKey[5, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 0], 503); Canvas.SetTop(btnKey[6, 0], iY); btnKey[6, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 0], 535); Canvas.SetTop(btnKey[7, 0], iY); btnKey[7, 0].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 0], 567); Canvas.SetTop(btnKey[8, 0], iY); btnKey[8, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 0], 612); Canvas.SetTop(btnKey[9, 0], iY); btnKey[9, 0].Visibility = Visibility.Visible; ;
            Canvas.SetLeft(btnKey[10, 0], 640); Canvas.SetTop(btnKey[10, 0], iY); btnKey[10, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 6], 670); Canvas.SetTop(btnKey[5, 6], iY); btnKey[5, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 7], 704); Canvas.SetTop(btnKey[5, 7], iY); btnKey[5, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 0], 690); Canvas.SetTop(btnKey[11, 0], iY);
            Canvas.SetLeft(btnKey[11, 1], 720); Canvas.SetTop(btnKey[11, 1], iY);
            Canvas.SetLeft(btnKey[11, 2], 748); Canvas.SetTop(btnKey[11, 2], iY);
        }
        /// <summary>
        /// JP second row. It adds cell (6,6) at x = 670 and moves (6,7) to 700.
        /// </summary>
        private void SetKeyCoordinates_Row2_JP()
        {
            int iY = 135;
            Canvas.SetLeft(btnKey[0, 1], 276); Canvas.SetTop(btnKey[0, 1], iY); btnKey[0, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[0, 6], 306); Canvas.SetTop(btnKey[0, 6], iY); btnKey[0, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[0, 7], 337); Canvas.SetTop(btnKey[0, 7], iY); btnKey[0, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 1], 369); Canvas.SetTop(btnKey[1, 1], iY); btnKey[1, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 1], 400); Canvas.SetTop(btnKey[2, 1], iY); btnKey[2, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 1], 430); Canvas.SetTop(btnKey[3, 1], iY); btnKey[3, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 1], 460); Canvas.SetTop(btnKey[4, 1], iY); btnKey[4, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 1], 490); Canvas.SetTop(btnKey[5, 1], iY); btnKey[5, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 1], 520); Canvas.SetTop(btnKey[6, 1], iY); btnKey[6, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 1], 550); Canvas.SetTop(btnKey[7, 1], iY); btnKey[7, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 1], 580); Canvas.SetTop(btnKey[8, 1], iY); btnKey[8, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 1], 612); Canvas.SetTop(btnKey[9, 1], iY); btnKey[9, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 1], 640); Canvas.SetTop(btnKey[10, 1], iY); btnKey[10, 1].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 6], 670); Canvas.SetTop(btnKey[6, 6], iY); btnKey[6, 6].Visibility = Visibility.Visible;
            // No width is set here, so (6,7) keeps whatever an earlier layout gave it: 49 after a
            // 104 or 105 layout, otherwise the default 20.
            Canvas.SetLeft(btnKey[6, 7], 700); Canvas.SetTop(btnKey[6, 7], iY); btnKey[6, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 6], 745); Canvas.SetTop(btnKey[8, 6], iY); btnKey[8, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 6], 775); Canvas.SetTop(btnKey[9, 6], iY); btnKey[9, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 6], 805); Canvas.SetTop(btnKey[11, 6], iY); btnKey[11, 6].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// JP third row. It matches 104 except that (7,7) is placed here, 58 wide at x = 691, where
        /// 104 places (7,6).
        /// </summary>
        private void SetKeyCoordinates_Row3_JP()
        {
            int iY = 163;
            btnKey[0, 2].Width = 36;
            Canvas.SetLeft(btnKey[0, 2], 276); Canvas.SetTop(btnKey[0, 2], iY); btnKey[0, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 6], 322); Canvas.SetTop(btnKey[1, 6], iY); btnKey[1, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 7], 352); Canvas.SetTop(btnKey[1, 7], iY); btnKey[1, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 2], 382); Canvas.SetTop(btnKey[1, 2], iY); btnKey[1, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 2], 412); Canvas.SetTop(btnKey[2, 2], iY); btnKey[2, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 2], 443); Canvas.SetTop(btnKey[3, 2], iY); btnKey[3, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 2], 474); Canvas.SetTop(btnKey[4, 2], iY); btnKey[4, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 2], 505); Canvas.SetTop(btnKey[5, 2], iY); btnKey[5, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 2], 536); Canvas.SetTop(btnKey[6, 2], iY); btnKey[6, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 2], 567); Canvas.SetTop(btnKey[7, 2], iY); btnKey[7, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 2], 598); Canvas.SetTop(btnKey[8, 2], iY); btnKey[8, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 2], 629); Canvas.SetTop(btnKey[9, 2], iY); btnKey[9, 2].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 2], 660); Canvas.SetTop(btnKey[10, 2], iY); btnKey[10, 2].Visibility = Visibility.Visible;
            btnKey[7, 7].Width = 58;
            Canvas.SetLeft(btnKey[7, 7], 691); Canvas.SetTop(btnKey[7, 7], iY); btnKey[7, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 7], 745); Canvas.SetTop(btnKey[8, 7], iY); btnKey[8, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 7], 775); Canvas.SetTop(btnKey[9, 7], iY); btnKey[9, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 7], 805); Canvas.SetTop(btnKey[11, 7], iY); btnKey[11, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// JP fourth row. It is the same as the 105 fourth row, ending with (10,3) at x = 662.
        /// </summary>
        private void SetKeyCoordinates_Row4_JP()
        {
            int iY = 192;
            btnKey[0, 3].Width = 40;
            Canvas.SetLeft(btnKey[0, 3], 276); Canvas.SetTop(btnKey[0, 3], iY); btnKey[0, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 6], 331); Canvas.SetTop(btnKey[2, 6], iY); btnKey[2, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 7], 361); Canvas.SetTop(btnKey[2, 7], iY); btnKey[2, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 3], 392); Canvas.SetTop(btnKey[1, 3], iY); btnKey[1, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 3], 422); Canvas.SetTop(btnKey[2, 3], iY); btnKey[2, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 3], 452); Canvas.SetTop(btnKey[3, 3], iY); btnKey[3, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 3], 482); Canvas.SetTop(btnKey[4, 3], iY); btnKey[4, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 3], 512); Canvas.SetTop(btnKey[5, 3], iY); btnKey[5, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 3], 542); Canvas.SetTop(btnKey[6, 3], iY); btnKey[6, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 3], 572); Canvas.SetTop(btnKey[7, 3], iY); btnKey[7, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 3], 602); Canvas.SetTop(btnKey[8, 3], iY); btnKey[8, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 3], 632); Canvas.SetTop(btnKey[9, 3], iY); btnKey[9, 3].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 3], 662); Canvas.SetTop(btnKey[10, 3], iY); btnKey[10, 3].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// JP fifth row at y = 226. It adds (9,4) at x = 648 and moves (10,4) to 678. The width of
        /// (10,4) is not set here, so it stays 66 if a 104 or 105 layout was applied earlier.
        /// </summary>
        private void SetKeyCoordinates_Row5_JP()
        {
            int iY = 226;
            btnKey[0, 4].Width = 55;
            Canvas.SetLeft(btnKey[0, 4], 276); Canvas.SetTop(btnKey[0, 4], iY); btnKey[0, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 7], 343); Canvas.SetTop(btnKey[3, 7], iY); btnKey[3, 7].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 4], 375); Canvas.SetTop(btnKey[1, 4], iY); btnKey[1, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[1, 5], 405); Canvas.SetTop(btnKey[1, 5], iY); btnKey[1, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[2, 4], 434); Canvas.SetTop(btnKey[2, 4], iY); btnKey[2, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[3, 4], 465); Canvas.SetTop(btnKey[3, 4], iY); btnKey[3, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 4], 495); Canvas.SetTop(btnKey[4, 4], iY); btnKey[4, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[5, 4], 524); Canvas.SetTop(btnKey[5, 4], iY); btnKey[5, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[6, 4], 555); Canvas.SetTop(btnKey[6, 4], iY); btnKey[6, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[7, 4], 586); Canvas.SetTop(btnKey[7, 4], iY); btnKey[7, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[8, 4], 617); Canvas.SetTop(btnKey[8, 4], iY); btnKey[8, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[9, 4], 648); Canvas.SetTop(btnKey[9, 4], iY); btnKey[9, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 4], 678); Canvas.SetTop(btnKey[10, 4], iY); btnKey[10, 4].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 7], 775); Canvas.SetTop(btnKey[10, 7], iY); btnKey[10, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// JP bottom row. It adds cell (4,5) at x = 570, just after the space bar ends at 564, and
        /// moves (7,5) to 605.
        /// </summary>
        private void SetKeyCoordinates_Row6_JP()
        {
            int iY = 256;
            btnKey[0, 5].Width = 55;
            Canvas.SetLeft(btnKey[0, 5], 276); Canvas.SetTop(btnKey[0, 5], iY); btnKey[0, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 6], 343); Canvas.SetTop(btnKey[4, 6], iY); btnKey[4, 6].Visibility = Visibility.Visible;
            btnKey[4, 7].Width = 29;
            Canvas.SetLeft(btnKey[4, 7], 375); Canvas.SetTop(btnKey[4, 7], iY); btnKey[4, 7].Visibility = Visibility.Visible;
            btnKey[3, 5].Width = 154;
            Canvas.SetLeft(btnKey[3, 5], 410); Canvas.SetTop(btnKey[3, 5], iY); btnKey[3, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[4, 5], 570); Canvas.SetTop(btnKey[4, 5], iY); btnKey[4, 5].Visibility = Visibility.Visible;
            btnKey[7, 5].Width = 28;
            Canvas.SetLeft(btnKey[7, 5], 605); Canvas.SetTop(btnKey[7, 5], iY); btnKey[7, 5].Visibility = Visibility.Visible;
            btnKey[8, 5].Width = 30;
            // As in the other bottom rows, (8,5) is sized and positioned but collapsed.
            Canvas.SetLeft(btnKey[8, 5], 617); Canvas.SetTop(btnKey[8, 5], iY); btnKey[8, 5].Visibility = Visibility.Collapsed;
            btnKey[9, 5].Width = 30;
            Canvas.SetLeft(btnKey[9, 5], 658); Canvas.SetTop(btnKey[9, 5], iY); btnKey[9, 5].Visibility = Visibility.Visible;
            btnKey[10, 5].Width = 30;
            Canvas.SetLeft(btnKey[10, 5], 693); Canvas.SetTop(btnKey[10, 5], iY); btnKey[10, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[10, 6], 745); Canvas.SetTop(btnKey[10, 6], iY); btnKey[10, 6].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 5], 775); Canvas.SetTop(btnKey[11, 5], iY); btnKey[11, 5].Visibility = Visibility.Visible;
            Canvas.SetLeft(btnKey[11, 4], 805); Canvas.SetTop(btnKey[11, 4], iY); btnKey[11, 4].Visibility = Visibility.Visible;
        }
        #endregion

        /// <summary>
        /// Rebuilds one key's tooltip from the shared assignment state. The title is the layout's
        /// key name and the body depends on the cell's selected mode. A new ToolTip is created each
        /// time because its Title and Content text blocks are reached through its template. Any
        /// failure is logged, and the button keeps its previous tooltip. Failures include a
        /// template without those names, a -1 index into a display table, or a negative cell index,
        /// since only the upper bounds are checked.
        /// </summary>
        public void updateSelectedMode(int iCol, int iRow)
        {
            try
            {
                // Only the upper bounds are tested; an out-of-range cell returns quietly instead
                // of throwing.
                if (iCol >= COL || iRow >= ROW) return;

                ToolTip tiptool = new ToolTip();
                tiptool.Style = this.FindResource("TooltipStyle_101x100_Up_Black") as Style;
                // ApplyTemplate builds the template's visual tree now, before the tooltip is ever
                // shown, so FindName can return the named parts.
                tiptool.ApplyTemplate();
                TextBlock Title = tiptool.Template.FindName("Title", tiptool) as TextBlock;
                // The title always shows the key's own name for the current language, whatever the
                // assignment.
                Title.Text = ConvertKeyName(iCol, iRow);
                TextBlock Content = tiptool.Template.FindName("Content", tiptool) as TextBlock;

                // Cases 0 to 7 follow the operation enum. 0 (no action) shows the key's own name,
                // 1 the keyboard function text, 2 the mouse function by index, and 3 the macro
                // name. 4 (launch) and 7 (disable) show fixed mode labels, while 5 (multimedia)
                // and 6 (Windows shortcut) show names by index. Any other value leaves the body
                // text unset here.
                switch (KeyAssignment.getInstance().iSelectedMode[iCol, iRow])
                {
                    case 0:
                        Content.Text = ConvertKeyName(iCol, iRow);
                        break;
                    case 1:
                        Content.Text = KeyAssignment.getInstance().strKbFunc[iCol, iRow];
                        break;
                    case 2:
                        // Lookups such as MOUSE_NAME[iMsFunc] throw when the stored index is -1,
                        // and the catch turns that into a log line.
                        Content.Text = KeyTable.MOUSE_NAME[KeyAssignment.getInstance().iMsFunc[iCol, iRow]];
                        break;
                    case 3:
                        Content.Text = KeyAssignment.getInstance().strAssignedMacroName[iCol, iRow];
                        break;
                    case 4:
                        Content.Text = KeyTable.KEY_ASSIGNMENT_MODE[4];
                        break;
                    case 5:
                        Content.Text = KeyTable.MULTIMEDIA[KeyAssignment.getInstance().iMultimedia[iCol, iRow]];
                        break;
                    case 6:
                        Content.Text = KeyTable.WINDOWS_SHORTCUTS[KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow]];
                        break;
                    case 7:
                        Content.Text = KeyTable.KEY_ASSIGNMENT_MODE[7];
                        break;
                }
                // Replaces the tooltip MakeKey attached, so the matching tipKey element is no
                // longer the one displayed.
                btnKey[iCol, iRow].ToolTip = tiptool;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize][updateSelectedMode] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Copies one cell's in-memory assignment back into its profile entry, writing numbers as
        /// decimal strings (for example -1 becomes "-1"). It is the inverse of the per-cell copy in
        /// LoadProfile and reloadProfile. In SaveThread it runs after execueChange for the same
        /// cell, because execueChange reads the entry's old macro slot before this overwrites it.
        /// </summary>
        private void saveChange(int i, int j)
        {
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strKeyboardFunc = KeyAssignment.getInstance().strKbFunc[i, j];
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strKeyboardFuncKeyLocation = KeyAssignment.getInstance().iKbFuncKeyCode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMouseFunc = KeyAssignment.getInstance().iMsFunc[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMouseFuncKey = KeyAssignment.getInstance().iMsFuncKeyCode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacro = KeyAssignment.getInstance().iAssignedMacro[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacroName = KeyAssignment.getInstance().strAssignedMacroName[i, j];
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunch = KeyAssignment.getInstance().iLaunch[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunchProgram = KeyAssignment.getInstance().strLaunchProgram[i, j];
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMultimediaKeyCode = KeyAssignment.getInstance().iMultimediaKeyCode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strWindowsShortcuts = KeyAssignment.getInstance().iWindowsShortcuts[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strDisable = KeyAssignment.getInstance().iDisable[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strSelectedMode = KeyAssignment.getInstance().iSelectedMode[i, j].ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunchWebsite = KeyAssignment.getInstance().strLaunchWebsite[i, j];
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMultimedia = KeyAssignment.getInstance().iMultimedia[i, j].ToString();
        }
        /// <summary>
        /// Prepares cell (i, j) for the new mode iKeyMode. It first undoes device-side effects of
        /// the old assignment, then clears every field that does not belong to the new mode.
        /// Keyboard, mouse and multimedia remaps and disabling are undone when switching to no
        /// action, macro or shortcut. Macros and shortcuts are cancelled when switching to no
        /// action, keyboard, mouse, multimedia or disable. Launch appears in neither list, and
        /// iSelectedMode itself is not changed here.
        /// </summary>
        private void emptyKeyAssignment(int iKeyMode, int i, int j)
        {
            if (iKeyMode == (int)CybeLioOperation.CYBELIO_OPERATION_NO_ACTION
                                            || iKeyMode == (int)CybeLioOperation.CYBELIO_OPERATION_ASSIGNED_MACRO
                                            || iKeyMode == (int)CybeLioOperation.CYBELIO_OPERATION_WINDOWS_SHORTCUT)
            {
                // A remap counts as present when any of the three key codes is not -1, or when the
                // key is disabled. The key is then sent 0xFF, the same value LoadDefaultThread
                // sends to every key when restoring defaults.
                if (!(KeyAssignment.getInstance().iKbFuncKeyCode[i, j] == -1
                    && KeyAssignment.getInstance().iMsFuncKeyCode[i, j] == -1 && KeyAssignment.getInstance().iMultimediaKeyCode[i, j] == -1) || KeyAssignment.getInstance().iDisable[i, j] > 0)
                    Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xFF);
            }
            if (iKeyMode == (int)CybeLioOperation.CYBELIO_OPERATION_NO_ACTION
                                            || iKeyMode == (int)CybeLioOperation.CYBELIO_OPERATION_KEYBOARD_FUNC
                                            || iKeyMode == (int)CybeLioOperation.CYBELIO_OPERATION_MOUSE_FUNC
                                            || iKeyMode == (int)CybeLioOperation.CYBELIO_OPERATION_MULTIMEDIA
                                            || iKeyMode == (int)CybeLioOperation.CYBELIO_OPERATION_DISABLE)
            {
                // -1 marks no macro; otherwise the macro's own slot is cancelled.
                if (KeyAssignment.getInstance().iAssignedMacro[i, j] != -1)
                    Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[i, j]);
                // Shortcut macros sit at SIZE_MACRO_EACH_PROFILE - 1 - index. With 20 slots,
                // shortcut 1 (Alt+Tab) sits in slot 18.
                if (KeyAssignment.getInstance().iWindowsShortcuts[i, j] != -1)
                    Interface.getInstance().cancelMacro(getInstance().SIZE_MACRO_EACH_PROFILE - 1 - KeyAssignment.getInstance().iWindowsShortcuts[i, j]);
            }
            // Each field group is reset unless it belongs to the new mode, so only the chosen
            // mode's data survives. For example, iKeyMode 2 (mouse) keeps iMsFunc and
            // iMsFuncKeyCode and resets everything else to -1, to empty, or for iDisable to 0.
            if (iKeyMode != (int)CybeLioOperation.CYBELIO_OPERATION_KEYBOARD_FUNC)
            {
                KeyAssignment.getInstance().strKbFunc[i, j] = string.Empty;
                KeyAssignment.getInstance().iKbFuncKeyCode[i, j] = -1;
            }
            if (iKeyMode != (int)CybeLioOperation.CYBELIO_OPERATION_MOUSE_FUNC)
            {
                KeyAssignment.getInstance().iMsFunc[i, j] = -1;
                KeyAssignment.getInstance().iMsFuncKeyCode[i, j] = -1;
            }
            if (iKeyMode != (int)CybeLioOperation.CYBELIO_OPERATION_ASSIGNED_MACRO)
            {
                KeyAssignment.getInstance().iAssignedMacro[i, j] = -1;
                KeyAssignment.getInstance().strAssignedMacroName[i, j] = string.Empty;
            }
            if (iKeyMode != (int)CybeLioOperation.CYBELIO_OPERATION_LAUNCH)
            {
                KeyAssignment.getInstance().iLaunch[i, j] = -1;
                KeyAssignment.getInstance().strLaunchProgram[i, j] = string.Empty;
                KeyAssignment.getInstance().strLaunchWebsite[i, j] = string.Empty;
            }
            if (iKeyMode != (int)CybeLioOperation.CYBELIO_OPERATION_MULTIMEDIA)
            {
                KeyAssignment.getInstance().iMultimedia[i, j] = -1;
                KeyAssignment.getInstance().iMultimediaKeyCode[i, j] = -1;
            }
            if (iKeyMode != (int)CybeLioOperation.CYBELIO_OPERATION_WINDOWS_SHORTCUT)
            {
                KeyAssignment.getInstance().iWindowsShortcuts[i, j] = -1;
            }
            if (iKeyMode != (int)CybeLioOperation.CYBELIO_OPERATION_DISABLE)
            {
                KeyAssignment.getInstance().iDisable[i, j] = 0;
            }
        }
        /// <summary>
        /// Pushes one cell's in-memory assignment to the device according to its selected mode.
        /// Only the upper bounds of i and j are checked. No action and launch send nothing from
        /// here. Every other mode acts only when its value is assigned, that is, not -1.
        /// </summary>
        private void execueChange(int i, int j)
        {
            if (i >= COL || j >= ROW) return;
            switch (KeyAssignment.getInstance().iSelectedMode[i, j])
            {
                case (int)CybeLioOperation.CYBELIO_OPERATION_NO_ACTION:
                    break;
                case (int)CybeLioOperation.CYBELIO_OPERATION_KEYBOARD_FUNC:
                    // Sends the cell's KeyTable.KEY_CODE together with the chosen virtual-key
                    // code. A -1 code means nothing was chosen, and nothing is sent.
                    if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1)
                    {
                        int keyCode = KeyTable.KEY_CODE[i, j];
                        int virtualKeyCode = KeyAssignment.getInstance().iKbFuncKeyCode[i, j];
                        Interface.getInstance().changeKey(keyCode, virtualKeyCode);
                    }
                    break;
                case (int)CybeLioOperation.CYBELIO_OPERATION_MOUSE_FUNC:
                    // The test is on the mouse function index, but the code sent is
                    // iMsFuncKeyCode.
                    if (KeyAssignment.getInstance().iMsFunc[i, j] >= 0)
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], KeyAssignment.getInstance().iMsFuncKeyCode[i, j]);
                    }
                    break;
                case (int)CybeLioOperation.CYBELIO_OPERATION_ASSIGNED_MACRO:
                    // The macro steps are read from a file named after the macro, with a .GMAC
                    // extension, in the macro directory. A missing file sends nothing and leaves
                    // any macro already on the device in place.
                    if (KeyAssignment.getInstance().iAssignedMacro[i, j] >= 0)
                    {
                        if (File.Exists(ElteVex.Define.MACRO_DIR + @"\" + KeyAssignment.getInstance().strAssignedMacroName[i, j] + ".GMAC"))
                        {
                            // Carriage returns become spaces, outer whitespace is trimmed, and the
                            // text is split on line feeds. So "a\r\nb\r\n" becomes "a \nb \n",
                            // then "a \nb", then ["a ", "b"]: every line except the last keeps a
                            // trailing space.
                            string[] strMacroList = File.ReadAllText(ElteVex.Define.MACRO_DIR + @"\" + 
                            KeyAssignment.getInstance().strAssignedMacroName[i, j] + ".GMAC").Replace('\r', ' ').Trim().Split('\n');
                            int iAssignedMacro = KeyAssignment.getInstance().iAssignedMacro[i, j];
                            // Cancels the slot recorded in the saved profile entry, which still
                            // holds the previous save because saveChange has not yet run for this
                            // cell. The new steps are then loaded into the slot now assigned. If
                            // the two slots are equal, the same slot is cleared and rewritten.
                            Interface.getInstance().cancelMacro(Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacro));
                            Interface.getInstance().setMacro(iAssignedMacro, i, j, strMacroList);
                        }
                    }
                    break;
                case (int)CybeLioOperation.CYBELIO_OPERATION_LAUNCH:
                    break;
                case (int)CybeLioOperation.CYBELIO_OPERATION_MULTIMEDIA:
                    // Comparing with 0, the first multimedia entry, accepts any assigned item; -1
                    // is skipped.
                    if (KeyAssignment.getInstance().iMultimedia[i, j] >= (int)CybeLioMultiMedia.CYBELIO_MULTIMEDIA_NEXT)
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], KeyAssignment.getInstance().iMultimediaKeyCode[i, j]);
                        // Keeps Mic_Mute in step with the multimedia choice just applied; index 7
                        // is microphone mute.
                        if (KeyAssignment.getInstance().iMultimedia[i, j] == 7) Mic_Mute[i, j] = 1; else Mic_Mute[i, j] = 0;
                    }
                    break;
                case (int)CybeLioOperation.CYBELIO_OPERATION_WINDOWS_SHORTCUT:
                    // Each shortcut is sent as a fixed macro. The steps press the modifier, delay
                    // 10, press and release the key, delay 10, then release the modifier; Alt+Tab
                    // instead delays again before releasing Tab and then Alt. Each step names the
                    // key and its Windows virtual-key code, and the list ends with the element
                    // "1".
                    if (KeyAssignment.getInstance().iWindowsShortcuts[i, j] >= (int)CybeLioWinShortCut.CYBELIO_WIN_SHORTCUT_MIN_ALL_WINDOWS)
                    {
                        string[] strMacroList = null;
                        switch (KeyAssignment.getInstance().iWindowsShortcuts[i, j])
                        {
                            case (int)CybeLioWinShortCut.CYBELIO_WIN_SHORTCUT_MIN_ALL_WINDOWS:
                                strMacroList = new string[] { "Press,L-Win,91", "Delay,10 ", "Press,D,68", "Release,D,68", "Delay,10 ", "Release,L-Win,91","1" };
                                break;
                            case (int)CybeLioWinShortCut.CYBELIO_WIN_SHORTCUT_ALT_TAB:
                                strMacroList = new string[] { "Press,L-Alt,164", "Delay,10 ", "Press,Tab,9", "Delay,10 ", "Release,Tab,9", "Release,L-Alt,164","1" };
                                break;
                            case (int)CybeLioWinShortCut.CYBELIO_WIN_SHORTCUT_CLOSE_WINDOWS_PROGRAM:
                                strMacroList = new string[] { "Press,L-Alt,164", "Delay,10 ", "Press,F4,115", "Release,F4,115", "Delay,10 ", "Release,L-Alt,164","1" };
                                break;
                            case (int)CybeLioWinShortCut.CYBELIO_WIN_SHORTCUT_CUT:
                                strMacroList = new string[] { "Press,L-Ctrl,162", "Delay,10 ", "Press,X,88", "Release,X,88", "Delay,10 ", "Release,L-Ctrl,162","1" };
                                break;
                            case (int)CybeLioWinShortCut.CYBELIO_WIN_SHORTCUT_COPY:
                                strMacroList = new string[] { "Press,L-Ctrl,162", "Delay,10 ", "Press,C,67", "Release,C,67", "Delay,10 ", "Release,L-Ctrl,162","1" };
                                break;
                            case (int)CybeLioWinShortCut.CYBELIO_WIN_SHORTCUT_PASTE:
                                strMacroList = new string[] { "Press,L-Ctrl,162", "Delay,10 ", "Press,V,86", "Release,V,86", "Delay,10 ", "Release,L-Ctrl,162","1" };
                                break;
                        }
                        // Stored in the slot counted down from the top of the profile's range.
                        // This is the same formula emptyKeyAssignment uses to cancel it.
                        Interface.getInstance().setMacro(SIZE_MACRO_EACH_PROFILE - 1 - KeyAssignment.getInstance().iWindowsShortcuts[i, j], i, j, strMacroList);
                    }                    
                    break;
                case (int)CybeLioOperation.CYBELIO_OPERATION_DISABLE:
                    // Disable sends 0x00 for the key, unlike the 0xFF used to reset it.
                    if (KeyAssignment.getInstance().iSelectedMode[i, j] == (int)CybeLioOperation.CYBELIO_OPERATION_DISABLE)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0x00);
                    break;
            }
        }
        /// <summary>
        /// Writes the unassigned state into one profile entry: -1 for every numeric field, empty
        /// strings for text, "0" for disable, and the no-action mode 0. LoadDefaultThread follows
        /// it with reloadProfile so the in-memory arrays match.
        /// </summary>
        private void rewriteProfile(int i, int j)
        {
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strKeyboardFunc = "";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strKeyboardFuncKeyLocation = (-1).ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMouseFunc = (-1).ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMouseFuncKey = (-1).ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacro = (-1).ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacroName = "";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunch = (-1).ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunchProgram = "";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunchWebsite = "";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMultimedia = (-1).ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMultimediaKeyCode = (-1).ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strWindowsShortcuts = (-1).ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strDisable = (0).ToString();
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strSelectedMode = ((int)CybeLioOperation.CYBELIO_OPERATION_NO_ACTION).ToString();
        }

        /// <summary>
        /// Copies one profile entry into the KeyAssignment arrays, parsing numbers with
        /// Convert.ToInt32. A non-numeric field throws FormatException out to the caller. It uses
        /// the same mapping as the loop body of LoadProfile, but does not update Mic_Mute.
        /// </summary>
        private void reloadProfile(int i, int j)
        {
            KeyAssignment.getInstance().strKbFunc[i, j] = m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strKeyboardFunc;
            KeyAssignment.getInstance().iKbFuncKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strKeyboardFuncKeyLocation);
            KeyAssignment.getInstance().iMsFunc[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMouseFunc);
            KeyAssignment.getInstance().iMsFuncKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMouseFuncKey);
            KeyAssignment.getInstance().iAssignedMacro[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacro);
            KeyAssignment.getInstance().strAssignedMacroName[i, j] = m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacroName;
            KeyAssignment.getInstance().iLaunch[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunch);
            KeyAssignment.getInstance().strLaunchProgram[i, j] = m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunchProgram;
            KeyAssignment.getInstance().strLaunchWebsite[i, j] = m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunchWebsite;
            KeyAssignment.getInstance().iMultimedia[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMultimedia);
            KeyAssignment.getInstance().iMultimediaKeyCode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMultimediaKeyCode);
            KeyAssignment.getInstance().iWindowsShortcuts[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strWindowsShortcuts);
            KeyAssignment.getInstance().iDisable[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strDisable);
            KeyAssignment.getInstance().iSelectedMode[i, j] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strSelectedMode);
        }

        /// <summary>
        /// Shows a hand cursor while the pointer is over any overlay button. It changes the whole
        /// control's cursor, and OnMouseLeave restores the arrow.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = System.Windows.Input.Cursors.Hand;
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
                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize][OnMouseLeave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Restores default assignments for the current profile; it runs on a worker thread started
        /// by the Default button. It cancels every macro slot, sends 0xFF for each cell whose
        /// KEY_CODE is nonzero, resets each profile entry and reloads it into memory, writes the
        /// profile and notifies the agent. The UI updates are posted to the dispatcher because the
        /// controls belong to the UI thread.
        /// </summary>
        private void LoadDefaultThread()
        {
            // Covers slots 0 to SIZE_MACRO_EACH_PROFILE - 1, which includes both assigned macros
            // and the shortcut slots at the top of the range.
            for (int index = 0; index < SIZE_MACRO_EACH_PROFILE; index++)
            {
                Interface.getInstance().cancelMacro(index);
            }
            for (int ii = 0; ii < COL; ii++)
            {
                for (int jj = 0; jj < ROW; jj++)
                {
                    // Cells whose KEY_CODE is 0x00 are skipped for the device but still reset in
                    // the profile below.
                    if (KeyTable.KEY_CODE[ii, jj] != 0x00)
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[ii, jj], 0xFF);
                    }
                    // Order matters: rewriteProfile writes the entry's defaults first, then
                    // reloadProfile copies them into KeyAssignment, so both copies agree.
                    rewriteProfile(ii, jj);
                    reloadProfile(ii, jj);
                }
            }
            // Written once, after all 128 cells are reset.
            XmlHelper.getInstance().WriteProfile(MainPage.getInstance().iProfileIndex, m_keyAssignmentInfo);
            SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.UPDATE_LAUNCH_INFO, "");
            // The refresh goes through a thread-pool item that queues it with BeginInvoke on the
            // control's dispatcher. It therefore runs on the UI thread, after the click handler
            // that started this worker has returned.
            ThreadPool.QueueUserWorkItem(o =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    for (int iCol = 0; iCol < COL; iCol++)
                    {
                        for (int iRow = 0; iRow < ROW; iRow++)
                        {
                            updateSelectedMode(iCol, iRow);
                        }
                    }
                    // Clears the assignment dialog's inputs so it does not show values from before
                    // the reset; -1 deselects the combo boxes.
                    Customize_KeyAssignment.getInstance().tbKeyboardFunc.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().cbMouseFunc.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().rbLaunchPro.IsChecked = false;
                    Customize_KeyAssignment.getInstance().rbLaunchWeb.IsChecked = false;
                    Customize_KeyAssignment.getInstance().cbAssignMacro.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().tbProgramPath.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().tbWebUrl.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().cbMultimedia.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().cbWinShortcut.SelectedIndex = -1;
                    // Nothing is pending after a reset, so Save is disabled until the next change.
                    btnSave.IsEnabled = false;
                    Loadinganimation.Visibility = Visibility.Collapsed;
                }));
            });
        }
        /// <summary>
        /// Applies pending assignments for the current profile; it runs on a worker thread started
        /// by the Save button. A first pass resets keys that had any remap, launch, disable, macro
        /// or shortcut, judged from both memory and the saved profile. A second pass applies each
        /// cell with execueChange and then records it with saveChange. The profile is then written
        /// and the agent notified, and the UI thread disables Save and hides the overlay.
        /// </summary>
        private void SaveThread()
        {
            bool bProgram = false;
            for (int ii = 0; ii < COL; ii++)
            {
                for (int jj = 0; jj < ROW; jj++)
                {
                    // Records whether any cell is in launch mode, which decides the extra agent
                    // message below.
                    if (KeyAssignment.getInstance().iSelectedMode[ii, jj] == (int)CybeLioOperation.CYBELIO_OPERATION_LAUNCH) bProgram = true;
                    // A cell is reset with 0xFF unless its keyboard key code, mouse key code,
                    // in-memory launch and saved launch are all -1. It is always reset when
                    // disabled. The saved launch is compared as the string "-1".
                    if (!(KeyAssignment.getInstance().iKbFuncKeyCode[ii, jj] == -1
                        && KeyAssignment.getInstance().iMsFuncKeyCode[ii, jj] == -1
                        && KeyAssignment.getInstance().iLaunch[ii, jj] == -1 && m_keyAssignmentInfo.keyAssignmentList[ROW * ii + jj].strLaunch == (-1).ToString()) || KeyAssignment.getInstance().iDisable[ii, jj] > 0)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[ii, jj], 0xFF);
                    // Macros and shortcuts are judged from the saved profile, which is what the
                    // previous save put on the device. A key that had one is reset even if it has
                    // since been cleared in memory.
                    int iAssignedMacro = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * ii + jj].strAssignedMacro);
                    if (iAssignedMacro != -1)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[ii, jj], 0xFF);
                    int iWindowsShortcuts = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * ii + jj].strWindowsShortcuts);
                    if (iWindowsShortcuts != -1)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[ii, jj], 0xFF);
                }
            }
            // Second pass, after every key has been reset. For each cell execueChange runs before
            // saveChange, because it reads the old macro slot from the entry that saveChange
            // overwrites.
            for (int ii = 0; ii < COL; ii++)
            {
                for (int jj = 0; jj < ROW; jj++)
                {
                    execueChange(ii, jj);
                    saveChange(ii, jj);
                }
            }
            // Written once, after every cell's entry is updated.
            XmlHelper.getInstance().WriteProfile(MainPage.getInstance().iProfileIndex, m_keyAssignmentInfo);
            SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.UPDATE_LAUNCH_INFO, "");
            // A second UPDATE_LAUNCH_INFO message is sent when any cell uses launch mode.
            if (bProgram) SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.UPDATE_LAUNCH_INFO, "");
            // Posted to the dispatcher so the controls are touched on the UI thread.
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
        /// Shared click handler for Save, Default and every overlay button; it tells them apart by
        /// reference. The sender is cast to Button, so any other sender throws
        /// InvalidCastException, which is logged. Save and Default run their device work on new
        /// threads and show the loading overlay, which the worker later hides by posting back to
        /// the dispatcher.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                // Save takes effect in two steps: the gaming-mode settings are handled here on the
                // UI thread, and the per-key work runs in SaveThread.
                if ((Button)sender == btnSave)
                {
                    // Each check box's state goes to the agent immediately and to the INI file as
                    // "1" or "0", the form LoadProfile reads back.
                    if (ckAltF4.IsChecked == true)
                    {
                        SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.GAMING_MODE_ALT_F4, "1");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "1");
                    }
                    else
                    {
                        SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.GAMING_MODE_ALT_F4, "0");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "0");
                    }
                    if (ckAltTab.IsChecked == true)
                    {
                        SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.GAMING_MODE_ALT_TAB, "1");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "1");
                    }
                    else
                    {
                        SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.GAMING_MODE_ALT_TAB, "0");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "0");
                    }
                    Loadinganimation.Visibility = Visibility.Visible;
                    // A new Thread is a foreground thread by default, so the save keeps the
                    // process alive until it finishes.
                    Thread SaveBtn = new Thread(new ThreadStart(SaveThread));
                    SaveBtn.Start();
                }
                else if ((Button)sender == btnDefault)
                {
                    // Default clears the check boxes and the four flags and sends 0 to the agent
                    // for each gaming-mode setting. Unlike Save, it does not write the INI values.
                    ckAltF4.IsChecked = false;
                    ckAltTab.IsChecked = false;
                    bAltF4 = false;
                    bAltTab = false;
                    bFan = false;
                    bWin = false;
                    SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.GAMING_MODE_ALT_F4, "0");
                    SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.GAMING_MODE_ALT_TAB, "0");
                    SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.GAMING_MODE_FAN, "0");
                    SendDataToAgent.getInstance().SendCopyData(SendDataToAgent.GAMING_MODE_WIN, "0");
                    Thread DefaultBtn = new Thread(new ThreadStart(LoadDefaultThread));
                    DefaultBtn.Start();
                    // Shown after the thread starts. The worker's hide is queued on this UI
                    // thread, so it cannot run before this handler returns and cannot be overtaken
                    // by this line.
                    Loadinganimation.Visibility = Visibility.Visible;
                }
                else
                {
                    // Overlay-button click: the mask is shown first, then the clicked cell is
                    // found by comparing the sender with each btnKey element.
                    ImPopup_mask.Visibility = Visibility.Visible;
                    int ii = 0;
                    for (int iCol = 0; iCol < COL; iCol++)
                    {
                        for (int iRow = 0; iRow < ROW; iRow++)
                        {
                            if ((Button)sender == btnKey[iCol, iRow])
                            {
                                // Builds the label for the dialog's key picture. Some long names
                                // are split onto two lines, padded with spaces for centring, and
                                // drawn at size 15; a few long names stay on one line at size 15;
                                // every other name is used as is at size 20. For example, "Up
                                // Arrow" becomes Up over Arrow at 15, while "Q" stays "Q" at 20.
                                string ss = ConvertKeyName(iCol, iRow);
                                string temps = "";
                                int fontsize = 15;
                                // The comparisons are exact, so a key-name table that spells one
                                // of these names differently gets the size-20 path.
                                if (ss == "SysRq/PrtSc") temps = "SysRq\n PrtSc";
                                else if (ss == "Scroll lock") temps = "Scroll lock";
                                else if (ss == "Pause/Break") temps = "Pause\nBreak";
                                else if (ss == "Page Down") temps = "Page Down";
                                else if (ss == "Up Arrow") temps = "   Up\nArrow";
                                else if (ss == "Left Arrow") temps = "  Left\nArrow";
                                else if (ss == "Down Arrow") temps = "Down\nArrow";
                                else if (ss == "Right Arrow") temps = " Right\nArrow";
                                else if (ss == "Num Lock") temps = "Num Lock";
                                else if (ss == "Num Enter") temps = "Num Enter";
                                else if (ss == "Volume Up") temps = "Volume\n     Up";
                                else if (ss == "Volume Down") temps = "Volume\n  Down";
                                else if (ss == "Volume Mute") temps = "Volume\n   Mute";
                                else if (ss == "Next Track") temps = "Next\nTrack";
                                else if (ss == "Previous Track") temps = "Previous\n   Track";
                                else if (ss == "Play/Pause") temps = "  Play\nPause";
                                else if (ss == "Backspace") temps = "Backspace";
                                else if (ss == "Caps Lock") temps = "Caps Lock";
                                else { temps = ss; fontsize = 20; }

                                // The dialog receives the layout's key name, the cell coordinates
                                // and the formatted label, and ShowDialog opens it.
                                Customize_KeyAssignment.getInstance().SetKeyInfo(ConvertKeyName(iCol, iRow), iCol, iRow, temps, fontsize);
                                Customize_KeyAssignment.getInstance().ShowDialog();                                
                                // break leaves only the row loop; the column loop keeps running,
                                // but no other button can match.
                                break;
                            }
                            ii++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize][OnClick] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Enables Save when the sender is either gaming-mode check box. It does not compare the
        /// new state with the saved one, so toggling a box back still leaves Save enabled.
        /// </summary>
        private void OnCheck(object sender, RoutedEventArgs e)
        {
            try
            {
                // Casting to CheckBox means a sender of another type throws, and the catch logs
                // it.
                if ((CheckBox)sender == ckAltF4 || (CheckBox) sender == ckAltTab)
                {
                    btnSave.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[CybeLio][Customize][OnCheck] Exception: " + ex.Message.ToString());
            }
        }
    }
}
