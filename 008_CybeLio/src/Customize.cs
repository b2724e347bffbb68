/*
 * Lets the user remap the device's keys: it shows a keyboard picture matching the device's ANSI or
 * ISO layout and language, lays a transparent 16 by 8 grid of buttons over it, and opens
 * Customize_KeyAssignment for the clicked cell. Assignments live in the shared KeyAssignment
 * tables, which are loaded from the XML profile at construction; cell (col,row) is stored at
 * profile entry ROW*col+row. Each time the control becomes visible, the picture, the button
 * positions and the tooltips are rebuilt. Save runs SaveThread, which sends code 255 for keys that
 * were changed, applies each cell through execueChange, copies it back with saveChange and writes
 * the profile. Default runs LoadDefaultThread, which clears everything.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using System.Threading;

namespace CybeLio
{
    /// <summary>
    /// Customize.xaml 的互動邏輯
    /// </summary>
    public partial class Customize : UserControl
    {
        //[Log]
        /* OutputDebugString
         * @Param:message        log message
         * */
        
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        //[Singleton]
        private static Customize m_instance = null;
        /// <summary>
        /// Returns the shared instance and creates one on the first call. The constructor also
        /// stores itself here while m_instance is still null, so whichever Customize is built
        /// first, by this method or by markup, becomes the one every getInstance call returns;
        /// later constructions leave it unchanged. emptyKeyAssignment reads SIZE_MACRO_EACH_PROFILE
        /// through getInstance rather than this, so it sees the values of that first instance.
        /// </summary>
        public static Customize getInstance()
        {
            if (m_instance == null)
                m_instance = new Customize();
            return m_instance;
        }
        //[Define]
        private const int COL = 16;
        /// <summary>
        /// COL times ROW gives the 16 by 8 grid of 128 cells used for btnKey, tipKey, the
        /// KeyAssignment tables and the profile list. A cell (col,row) maps to list entry
        /// ROW*col+row, so cell (3,5) is entry 29 and the last cell (15,7) is entry 127. Changing
        /// ROW changes every stored index, so profiles written with one value no longer line up
        /// with another.
        /// </summary>
        private const int ROW = 8;
        //[Variable]
        private Button[,] btnKey = new Button[COL, ROW];
        /// <summary>
        /// btnKey holds the transparent buttons laid over the keyboard picture, and tipKey holds
        /// the tooltips they get in MakeKey. updateSelectedMode later gives a button a freshly
        /// built tooltip, so once the first layout has run, the tooltip on a button is no longer
        /// the one stored here.
        /// </summary>
        private ToolTip[,] tipKey = new ToolTip[COL, ROW];
        
        private string m_strLayout = string.Empty;
        private int m_iLayoutType = 0;

        /// <summary>
        /// Within the code shown, only the Default branch of OnClick writes these flags; it clears
        /// all four and sends matching zero commands to the agent. The Save path reads the
        /// checkboxes, not these fields.
        /// </summary>
        public bool bAltTab = false;
        public bool bAltF4 = false;
        public bool bWin = false;
        public bool bFan = false;
        
        private static Customize instance = null;
        /// <summary>
        /// Stays 0 when the constant query below fails. In that case LoadDefaultThread cancels no
        /// macros, and the shortcut slots, computed as SIZE_MACRO_EACH_PROFILE - 1 - index, come
        /// out negative.
        /// </summary>
        public int SIZE_MACRO_EACH_PROFILE = 0;
        public LoadingAnimation Loadinganimation = new LoadingAnimation();
        /// <summary>
        /// Holds the profile entries as they were last read from or written to XML, all stored as
        /// strings. SaveThread reads this before overwriting it, so during a save it still
        /// describes what the device currently has: which macro slot to cancel, and whether a
        /// launch, macro or shortcut was set before.
        /// </summary>
        private KeyAssignmentInfo m_keyAssignmentInfo = null;
        /// <summary>
        /// Holds two bytes read from the device: index 0 selects the ANSI or ISO layout and index 1
        /// the language. ConvertKeyName, ConvertVirtualKeyCode and MakeLayout all read both bytes,
        /// so the array must hold at least two entries before any of them runs.
        /// </summary>
        private byte[] m_bLayoutType;

        public Customize()
        {
            // Every step sits in one try block. If a step throws, the message goes to the debug
            // output and all remaining steps are skipped; for example, a failing LoadProfile
            // leaves the grid unbuilt and the layout bytes unread.
            try{                
                // InitializeComponent has to run first because LoadProfile sets the checkboxes and
                // MakeKey uses FindResource and MainCanvas, which exist only after the markup is
                // loaded.
                InitializeComponent();
                if (m_instance == null)   m_instance = this;
                // Each time the control is shown, _IsVisibleChanged re-reads the layout and calls
                // MakeLayout, which is what first positions the buttons. Until then, every button
                // created by MakeKey stays hidden.
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                LoadProfile();
                // MakeKey runs after LoadProfile but before the layout bytes are read. It only
                // creates hidden buttons, so nothing in it needs the layout yet.
                MakeKey();
                // Read here as well as in MakeLayout, so that ConvertKeyName works as soon as
                // construction ends, even before the control is first shown.
                m_bLayoutType = Interface.getInstance().getCybeLioLayout();
                ProtocolInfo info = new ProtocolInfo();
                // The macro slots of a profile: the last ones hold the Windows shortcuts (execueChange).
                if (Protocol.getInstance().getConstantValue((int)Command.GetConstantValue_All, out info))
                    SIZE_MACRO_EACH_PROFILE = info.constantValue.byteSizeMacroEachProfile;
                // Gives the dialog z-index 98, below the 115 given to the loading animation
                // further down, so the animation is ranked above it.
                Canvas.SetZIndex(Customize_KeyAssignment.getInstance(), 98);
                MainCanvas.Children.Add(Loadinganimation);
                Canvas.SetLeft(Loadinganimation, -73);
                Canvas.SetTop(Loadinganimation, -160);
                // The animation starts hidden. OnClick shows it when a save or reset thread
                // starts, and those threads hide it again through the dispatcher.
                Loadinganimation.Visibility = Visibility.Hidden;
                Canvas.SetZIndex(Loadinganimation, 115);
            }
            catch (Exception ex){   OutputDebugString("[CybeLio][Customize] Exception: " + ex.Message.ToString()); }
        }
                
        /// <summary>
        /// Returns the label for a cell from the KeyTable name table that matches the layout bytes.
        /// Only ISO boards get localized tables; ANSI or any unknown layout byte always gets
        /// KEY_NAME. Within ISO, the branches marked Default fall through to KEY_NAME. Example: ISO
        /// with de_DE gives KEY_NAME_DE[2,3] for cell (2,3), while ANSI with de_DE gives
        /// KEY_NAME[2,3]. iCol must be below 16, iRow below 8, and m_bLayoutType must already hold
        /// two bytes.
        /// </summary>
        public string ConvertKeyName(int iCol, int iRow)
        {
            if (m_bLayoutType[0] == (byte)CybeLioProtocol.CybeLioLayout.Layout_ISO) //ISO
            {
                if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_en_US)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ar_SA)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_th_TH)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_uk_UA)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_he_IL)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ru_RU)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_tw_TW)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ko_KR)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_de_DE)
                {
                    return KeyTable.KEY_NAME_DE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_en_GB)
                {
                    if (m_bLayoutType[0] == (byte)CybeLioProtocol.CybeLioLayout.Layout_ISO)
                        return KeyTable.KEY_NAME_UK[iCol, iRow];   //UK
                    else
                        return KeyTable.KEY_NAME[iCol, iRow];      //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_fr_FR)
                {
                    return KeyTable.KEY_NAME_FR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_hu_HU)
                {
                    return KeyTable.KEY_NAME_HU[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_it_IT)
                {
                    return KeyTable.KEY_NAME_IT[iCol, iRow];
                }                
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_nb_NO)
                {
                    return KeyTable.KEY_NAME_NO[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_pt_PT)
                {
                    return KeyTable.KEY_NAME_PT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_es_ES)
                {
                    return KeyTable.KEY_NAME_ES[iCol, iRow];
                }

                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_tr_TR)
                {
                    return KeyTable.KEY_NAME_TR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_cs_CZ)
                {
                    return KeyTable.KEY_NAME_CZ[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_pl_PL)
                {
                    //Default            
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_zh_HK)
                {
                    //Default            
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_sl_SI)
                {
                    //Default            
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ta_IN)
                {
                    // ta_IN uses the WB tables here and in ConvertVirtualKeyCode, and MakeLayout
                    // shows the WB picture for it on ISO boards.
                    return KeyTable.KEY_NAME_WB[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_sv_SE)
                {
                    return KeyTable.KEY_NAME_SW[iCol, iRow];
                }
            }
            // Reached for every ANSI layout, for any unknown layout byte, and for ISO languages
            // whose branch is marked Default, for example ISO with pl_PL or en_US.
            return KeyTable.KEY_NAME[iCol, iRow];
        }

        /// <summary>
        /// Returns the virtual key code for a cell, using the same layout and language dispatch as
        /// ConvertKeyName and falling back to VIRTUAL_KEY_CODE. The table chosen per language is
        /// not identical to the name tables: cs_CZ has its own name table but gets the default code
        /// table here, and en_US, ar_SA, th_TH and ko_KR return the default table explicitly.
        /// Example: ISO with fr_FR and cell (2,3) returns VIRTUAL_KEY_CODE_FR[2,3].
        /// </summary>
        public int ConvertVirtualKeyCode(int iCol, int iRow)
        {
            if (m_bLayoutType[0] == (byte)CybeLioProtocol.CybeLioLayout.Layout_ISO) //ISO
            {
                if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_en_US)
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ar_SA)
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_th_TH)
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_uk_UA)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_he_IL)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ru_RU)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_tw_TW)
                {
                    //Default
                } 
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ko_KR)
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_de_DE)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_DE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_en_GB)
                {
                    if (m_bLayoutType[0] == (byte)CybeLioProtocol.CybeLioLayout.Layout_ISO)
                        return KeyTable.VIRTUAL_KEY_CODE_UK[iCol, iRow];   //UK
                    else
                        return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];      //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_fr_FR)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_FR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_hu_HU)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_HU[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_it_IT)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_IT[iCol, iRow];
                }                
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_nb_NO)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_NO[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_pt_PT)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_PT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_es_ES)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_ES[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_tr_TR)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_TR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_cs_CZ)
                {
                    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_pl_PL)
                {
                    //Default            
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_zh_HK)
                {
                    //Default            
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_sl_SI)
                {
                    //Default            
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ta_IN)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_WB[iCol, iRow];
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_sv_SE)
                {
                    return KeyTable.VIRTUAL_KEY_CODE_SW[iCol, iRow];
                }
            }
            // ANSI boards, unknown layout bytes and the remaining ISO languages all use
            // VIRTUAL_KEY_CODE.
            return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
        }

        /// <summary>
        /// Shows the picture for the current layout, positions the key buttons over it, then
        /// refreshes every tooltip. All 22 pictures are hidden first, so at most one is visible
        /// afterwards. ANSI boards use the 104 row and keypad methods, and ISO boards use the 105
        /// ones. A layout byte that is neither shows no picture and moves no button, though the
        /// tooltips are still rebuilt.
        /// </summary>
        private void MakeLayout()
        {
            ////=======================Hide All Layouts=========================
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

            ////==============================================================
            m_bLayoutType = Interface.getInstance().getCybeLioLayout();
            if (m_bLayoutType[0] == (byte)CybeLioProtocol.CybeLioLayout.Layout_ANSI) //ANSI
            {
                // On ANSI, ar_SA, th_TH, uk_UA, he_IL, ru_RU, tw_TW and ko_KR have their own 104
                // pictures. en_US, every other listed language and any unlisted value show
                // Img_Layout_Default_104.
                if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_en_US)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ar_SA)
                {
                    Img_Layout_104_AR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_th_TH)
                {
                    Img_Layout_104_TH.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_uk_UA)            
                {
                    Img_Layout_104_UA.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_he_IL)
                {
                    Img_Layout_104_HE.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ru_RU)
                {
                    Img_Layout_104_RU.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_tw_TW)
                {
                    Img_Layout_104_TW.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ko_KR)
                {
                    Img_Layout_104_KR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_de_DE)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_en_GB)
                {
                    
                        Img_Layout_Default_104.Visibility = Visibility.Visible;    //Default
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_fr_FR)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_hu_HU)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_it_IT)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }                
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_nb_NO)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_pt_PT)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_es_ES)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_tr_TR)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_cs_CZ)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_pl_PL)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_zh_HK)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_sl_SI)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ta_IN)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_sv_SE)
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else
                    Img_Layout_Default_104.Visibility = Visibility.Visible;         //Default
                // The six row methods and the keypad method place and reveal the cells used on an
                // ANSI board. Cells they do not touch keep whatever visibility and position they
                // already had.
                SetKeyCoordinates_Row1_104();
                SetKeyCoordinates_Row2_104();
                SetKeyCoordinates_Row3_104();
                SetKeyCoordinates_Row4_104();
                SetKeyCoordinates_Row5_104();
                SetKeyCoordinates_Row6_104();
                ShowKeyPad_104();
            }
            else if (m_bLayoutType[0] == (byte)CybeLioProtocol.CybeLioLayout.Layout_ISO) //ISO
            {                
                // On ISO, eleven languages have their own 105 pictures. de_DE uses the GR image
                // and ta_IN the WB image, which pair with the DE and WB name tables chosen by
                // ConvertKeyName.
                if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_de_DE)
                {
                    Img_Layout_105_GR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_fr_FR)
                {
                    Img_Layout_105_FR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_hu_HU)
                {
                    Img_Layout_105_HU.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_it_IT)
                {                   
                    Img_Layout_105_IT.Visibility = Visibility.Visible;
                }                
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_nb_NO)
                {
                    Img_Layout_105_NO.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_pt_PT)
                {
                    Img_Layout_105_PT.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_es_ES)
                {
                    Img_Layout_105_ES.Visibility = Visibility.Visible;
                }

                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_tr_TR)
                {
                    Img_Layout_105_TR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_cs_CZ)
                {
                    Img_Layout_105_CZ.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_sv_SE)
                {
                    Img_Layout_105_SW.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == (byte)CybeLioProtocol.CybeLioLayout.Language_ta_IN)
                {
                    Img_Layout_105_WB.Visibility = Visibility.Visible;
                }
                else
                {
                    // ISO with any other language, including en_US and en_GB, shows the generic
                    // 105 picture.
                    Img_Layout_Default_105.Visibility = Visibility.Visible;         //Default
                }
                // The 105 row methods differ from the 104 ones mainly in the lower rows. Row three
                // gets a 32 by 52 button at [7,7] that reaches down into row four, row four adds
                // [10,3] instead of widening [7,7], and row five narrows [0,4] to 30 and adds
                // [3,6] beside it.
                SetKeyCoordinates_Row1_105();
                SetKeyCoordinates_Row2_105();
                SetKeyCoordinates_Row3_105();
                SetKeyCoordinates_Row4_105();
                SetKeyCoordinates_Row5_105();
                SetKeyCoordinates_Row6_105();
                ShowKeyPad_105();
            }

            ///////////////////////////////////////////////////////
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    updateSelectedMode(i, j);
                }
            }
        }

        /// <summary>
        /// Runs on every visibility change but acts only when the control becomes visible; hiding
        /// it leaves the buttons and tooltips as they are. Exceptions from MakeLayout are logged
        /// and dropped, which can leave part of the layout applied.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue == true)
                {
                    ProtocolInfo info = new ProtocolInfo();
                    m_bLayoutType = Interface.getInstance().getCybeLioLayout();
                    MakeLayout();
                }
            }
            catch (Exception ex) { OutputDebugString("[CybeLio][Customize][_IsVisibleChanged] Exception: " + ex.Message.ToString()); }
        }

        /// <summary>
        /// Fills the checkboxes from the ini file and the KeyAssignment tables from the XML profile
        /// at the current profile index, and keeps the loaded profile in m_keyAssignmentInfo for
        /// later saves. It writes straight into the shared tables, replacing earlier state cell by
        /// cell. It has no try block of its own, so when it runs from the constructor, that catch
        /// handles its exceptions.
        /// </summary>
        public void LoadProfile()
        {
            // Profile numbers start at 1, so an index of 0 or below is raised to 1 before it is
            // used to read the XML profile.
            if (MainPage.getInstance().iProfileIndex < 1)
                MainPage.getInstance().iProfileIndex = 1;

            // Convert.ToInt32 turns a null ini value into 0 but throws on any other text that is
            // not a number.
            int iFunAltF4 = Convert.ToInt32(IniHelper.getInstance().getProfile("GAMING MODE", "AltF4"));
            int iFunAltTab = Convert.ToInt32(IniHelper.getInstance().getProfile("GAMING MODE", "AltTab"));

            // Only a stored value of exactly 1 ticks the box; "0", "2" or a missing value leave it
            // unchecked.
            if (iFunAltF4 == 1)
                ckAltF4.IsChecked = true;
            else
                ckAltF4.IsChecked = false;

            if (iFunAltTab == 1)
                ckAltTab.IsChecked = true;
            else
                ckAltTab.IsChecked = false;

            // The loop below indexes keyAssignmentList up to entry 127, so the returned list must
            // hold at least 128 entries.
            m_keyAssignmentInfo = XmlHelper.getInstance().ReadProfile(MainPage.getInstance().iProfileIndex);

            // Walks the cells column by column, which matches the list order ROW*iCol+iRow.
            for (int iCol = 0; iCol < COL; iCol++)
            {
                for (int iRow = 0; iRow < ROW; iRow++)
                {
                    // A null entry ends loading for the whole profile, not just for that cell.
                    // With a null at entry 16, which is cell (2,0), columns 0 and 1 are loaded and
                    // every later cell keeps whatever the tables held before.
                    if (m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow] == null)
                        return;

                    KeyAssignment.getInstance().strKbFunc[iCol, iRow] = m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strKeyboardFunc;
                    // Numeric fields are stored as text. Convert.ToInt32 turns "-1" into the -1
                    // marker that the rest of the code treats as unset, and it throws on text that
                    // is not a number.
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
                    // iSelectedMode chooses which of the fields above is in effect;
                    // updateSelectedMode and execueChange both switch on it.
                    KeyAssignment.getInstance().iSelectedMode[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strSelectedMode);
                }
            }
        }
        
        

        /* MakeKey
     * @Overview:   Initialize keys
     * @Param:      void
     * @Return:     void
     * */
        private void MakeKey()
        {
            // Creates all 128 buttons up front, including cells that no layout shows, so every
            // index of btnKey refers to an existing button.
            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    btnKey[i, j] = new Button();
                    tipKey[i, j] = new ToolTip();

                    // Opacity 0 makes the button invisible over the keyboard picture while it
                    // still takes clicks and hovers once made Visible. The Hidden visibility set
                    // below is what blocks input until a layout method reveals the button.
                    btnKey[i, j].Opacity = 0d;

                    tipKey[i, j].Style = this.FindResource("TooltipStyle_101x100_Up_Black") as Style;
                    btnKey[i, j].Visibility = Visibility.Hidden;
                    btnKey[i, j].ToolTip = tipKey[i, j];

                    // Every button starts at 20 by 20. Layout methods change width or height only
                    // for larger keys, and those sizes stay on the button afterwards.
                    btnKey[i, j].Width = 20;
                    btnKey[i, j].Height = 20;

                    // All buttons share one Click handler, which finds the pressed cell by
                    // comparing the sender against the grid.
                    btnKey[i, j].Click += new RoutedEventHandler(OnClick);
                    btnKey[i, j].MouseEnter += new MouseEventHandler(OnMouseEnter);
                    btnKey[i, j].MouseLeave += new MouseEventHandler(OnMouseLeave);
                    // The buttons go on MainCanvas so that the Canvas.SetLeft and SetTop calls in
                    // the layout methods place them.
                    MainCanvas.Children.Add(btnKey[i, j]);
                }
            }            
        }

        /// <summary>
        /// Places the top row at y 115. Grid index and screen order differ: after [10,0] at x 585
        /// come [5,6] and [5,7] at 618 and 649, then [11,0]. The cell, not its position, selects
        /// the name and code used elsewhere, so moving a key on screen only means changing its
        /// coordinates here.
        /// </summary>
        private void SetKeyCoordinates_Row1_104()
        {
            int iOffsetTop = 115;

            Canvas.SetLeft(btnKey[0, 0], 205);
            Canvas.SetTop(btnKey[0, 0], iOffsetTop);
            btnKey[0, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 0], 269);
            Canvas.SetTop(btnKey[1, 0], iOffsetTop);
            btnKey[1, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 0], 300);
            Canvas.SetTop(btnKey[2, 0], iOffsetTop);
            btnKey[2, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 0], 331);
            Canvas.SetTop(btnKey[3, 0], iOffsetTop);
            btnKey[3, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 0], 363);
            Canvas.SetTop(btnKey[4, 0], iOffsetTop);
            btnKey[4, 0].Visibility = Visibility.Visible;


            // The step from 363 to 410 is wider than the 31 or 32 pixel pitch between neighbours,
            // as is the later step from 505 to 554.
            Canvas.SetLeft(btnKey[5, 0], 410);
            Canvas.SetTop(btnKey[5, 0], iOffsetTop);
            btnKey[5, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 0], 442);
            Canvas.SetTop(btnKey[6, 0], iOffsetTop);
            btnKey[6, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 0], 474);
            Canvas.SetTop(btnKey[7, 0], iOffsetTop);
            btnKey[7, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 0], 505);
            Canvas.SetTop(btnKey[8, 0], iOffsetTop);
            btnKey[8, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 0], 554);
            Canvas.SetTop(btnKey[9, 0], iOffsetTop);
            btnKey[9, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 0], 585);
            Canvas.SetTop(btnKey[10, 0], iOffsetTop);
            btnKey[10, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 6], 618);
            Canvas.SetTop(btnKey[5, 6], iOffsetTop);
            btnKey[5, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 7], 649);
            Canvas.SetTop(btnKey[5, 7], iOffsetTop);
            btnKey[5, 7].Visibility = Visibility.Visible;

            // Cells [11,0] to [11,2], at x 690, 721 and 753, form the block to the right of the
            // main rows. Later rows reuse these three x positions for cells such as [8,6], [9,6]
            // and [11,6].
            Canvas.SetLeft(btnKey[11, 0], 690);
            Canvas.SetTop(btnKey[11, 0], iOffsetTop);
            btnKey[11, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 1], 721);
            Canvas.SetTop(btnKey[11, 1], iOffsetTop);
            btnKey[11, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 2], 753);
            Canvas.SetTop(btnKey[11, 2], iOffsetTop);
            btnKey[11, 2].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Places row two at y 160. It starts at x 207, steps by about 31 pixels, and mixes cells
        /// from columns 0 to 10 with [0,6] and [0,7].
        /// </summary>
        private void SetKeyCoordinates_Row2_104()
        {
            int iOffsetTop = 160;

            Canvas.SetLeft(btnKey[0, 1], 207);
            Canvas.SetTop(btnKey[0, 1], iOffsetTop);
            btnKey[0, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[0, 6], 238);
            Canvas.SetTop(btnKey[0, 6], iOffsetTop);
            btnKey[0, 6].Visibility = Visibility.Visible;
            
            Canvas.SetLeft(btnKey[0, 7], 269);
            Canvas.SetTop(btnKey[0, 7], iOffsetTop);
            btnKey[0, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 1], 301);
            Canvas.SetTop(btnKey[1, 1], iOffsetTop);
            btnKey[1, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 1], 332);
            Canvas.SetTop(btnKey[2, 1], iOffsetTop);
            btnKey[2, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 1], 363);
            Canvas.SetTop(btnKey[3, 1], iOffsetTop);
            btnKey[3, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 1], 396);
            Canvas.SetTop(btnKey[4, 1], iOffsetTop);
            btnKey[4, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 1], 426);
            Canvas.SetTop(btnKey[5, 1], iOffsetTop);
            btnKey[5, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 1], 458);
            Canvas.SetTop(btnKey[6, 1], iOffsetTop);
            btnKey[6, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 1], 490);
            Canvas.SetTop(btnKey[7, 1], iOffsetTop);
            btnKey[7, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 1], 522);
            Canvas.SetTop(btnKey[8, 1], iOffsetTop);
            btnKey[8, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 1], 553);
            Canvas.SetTop(btnKey[9, 1], iOffsetTop);
            btnKey[9, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 1], 584);
            Canvas.SetTop(btnKey[10, 1], iOffsetTop);
            btnKey[10, 1].Visibility = Visibility.Visible;

            // A width of 54 makes this button end at 670, the same right edge reached by the wide
            // keys of rows three to five: 632+38, 608+62 and 594+76.
            btnKey[6, 7].Width = 54;
            Canvas.SetLeft(btnKey[6, 7], 616);
            Canvas.SetTop(btnKey[6, 7], iOffsetTop);
            btnKey[6, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 6], 690);
            Canvas.SetTop(btnKey[8, 6], iOffsetTop);
            btnKey[8, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 6], 722);
            Canvas.SetTop(btnKey[9, 6], iOffsetTop);
            btnKey[9, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 6], 753);
            Canvas.SetTop(btnKey[11, 6], iOffsetTop);
            btnKey[11, 6].Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Places row three at y 192, starting with the 38 wide [0,2]. The next key at 254 leaves
        /// an 11 pixel gap after 205+38=243.
        /// </summary>
        private void SetKeyCoordinates_Row3_104()
        {
            int iOffsetTop = 192;

            btnKey[0, 2].Width = 38;
            Canvas.SetLeft(btnKey[0, 2], 205);
            Canvas.SetTop(btnKey[0, 2], iOffsetTop);
            btnKey[0, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 6], 254);
            Canvas.SetTop(btnKey[1, 6], iOffsetTop);
            btnKey[1, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 7], 285);
            Canvas.SetTop(btnKey[1, 7], iOffsetTop);
            btnKey[1, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 2], 317);
            Canvas.SetTop(btnKey[1, 2], iOffsetTop);
            btnKey[1, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 2], 349);
            Canvas.SetTop(btnKey[2, 2], iOffsetTop);
            btnKey[2, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 2], 380);
            Canvas.SetTop(btnKey[3, 2], iOffsetTop);
            btnKey[3, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 2], 411);
            Canvas.SetTop(btnKey[4, 2], iOffsetTop);
            btnKey[4, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 2], 442);
            Canvas.SetTop(btnKey[5, 2], iOffsetTop);
            btnKey[5, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 2], 474);
            Canvas.SetTop(btnKey[6, 2], iOffsetTop);
            btnKey[6, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 2], 506);
            Canvas.SetTop(btnKey[7, 2], iOffsetTop);
            btnKey[7, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 2], 538);
            Canvas.SetTop(btnKey[8, 2], iOffsetTop);
            btnKey[8, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 2], 569);
            Canvas.SetTop(btnKey[9, 2], iOffsetTop);
            btnKey[9, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 2], 601);
            Canvas.SetTop(btnKey[10, 2], iOffsetTop);
            btnKey[10, 2].Visibility = Visibility.Visible;


            btnKey[7, 6].Width = 38;
            Canvas.SetLeft(btnKey[7, 6], 632);
            Canvas.SetTop(btnKey[7, 6], iOffsetTop);
            btnKey[7, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 7], 690);
            Canvas.SetTop(btnKey[8, 7], iOffsetTop);
            btnKey[8, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 7], 722);
            Canvas.SetTop(btnKey[9, 7], iOffsetTop);
            btnKey[9, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 7], 753);
            Canvas.SetTop(btnKey[11, 7], iOffsetTop);
            btnKey[11, 7].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Places row four at y 224. [0,3] is 47 wide and [7,7] is 62 wide at 608, so the row ends
        /// at 670 like rows two and three.
        /// </summary>
        private void SetKeyCoordinates_Row4_104()
        {
            int iOffsetTop = 224;

            btnKey[0, 3].Width = 47;
            Canvas.SetLeft(btnKey[0, 3], 205);
            Canvas.SetTop(btnKey[0, 3], iOffsetTop);
            btnKey[0, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 6], 262);
            Canvas.SetTop(btnKey[2, 6], iOffsetTop);
            btnKey[2, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 7], 293);
            Canvas.SetTop(btnKey[2, 7], iOffsetTop);
            btnKey[2, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 3], 325);
            Canvas.SetTop(btnKey[1, 3], iOffsetTop);
            btnKey[1, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 3], 356);
            Canvas.SetTop(btnKey[2, 3], iOffsetTop);
            btnKey[2, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 3], 388);
            Canvas.SetTop(btnKey[3, 3], iOffsetTop);
            btnKey[3, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 3], 419);
            Canvas.SetTop(btnKey[4, 3], iOffsetTop);
            btnKey[4, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 3], 451);
            Canvas.SetTop(btnKey[5, 3], iOffsetTop);
            btnKey[5, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 3], 483);
            Canvas.SetTop(btnKey[6, 3], iOffsetTop);
            btnKey[6, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 3], 514);
            Canvas.SetTop(btnKey[7, 3], iOffsetTop);
            btnKey[7, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 3], 545);
            Canvas.SetTop(btnKey[8, 3], iOffsetTop);
            btnKey[8, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 3], 577);
            Canvas.SetTop(btnKey[9, 3], iOffsetTop);
            btnKey[9, 3].Visibility = Visibility.Visible;

            btnKey[7, 7].Width = 62;
            Canvas.SetLeft(btnKey[7, 7], 608);
            Canvas.SetTop(btnKey[7, 7], iOffsetTop);
            btnKey[7, 7].Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Places row five at y 254. [0,4] is 63 wide, [10,4] is 76 wide and reaches 670, and
        /// [10,7] stands alone at x 721 in the right block.
        /// </summary>
        private void SetKeyCoordinates_Row5_104()
        {
            int iOffsetTop = 254;

            btnKey[0, 4].Width = 63;
            Canvas.SetLeft(btnKey[0, 4], 205);
            Canvas.SetTop(btnKey[0, 4], iOffsetTop);
            btnKey[0, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 7], 278);
            Canvas.SetTop(btnKey[3, 7], iOffsetTop);
            btnKey[3, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 4], 309);
            Canvas.SetTop(btnKey[1, 4], iOffsetTop);
            btnKey[1, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 5], 340);
            Canvas.SetTop(btnKey[1, 5], iOffsetTop);
            btnKey[1, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 4], 372);
            Canvas.SetTop(btnKey[2, 4], iOffsetTop);
            btnKey[2, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 4], 403);
            Canvas.SetTop(btnKey[3, 4], iOffsetTop);
            btnKey[3, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 4], 435);
            Canvas.SetTop(btnKey[4, 4], iOffsetTop);
            btnKey[4, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 4], 467);
            Canvas.SetTop(btnKey[5, 4], iOffsetTop);
            btnKey[5, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 4], 498);
            Canvas.SetTop(btnKey[6, 4], iOffsetTop);
            btnKey[6, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 4], 530);
            Canvas.SetTop(btnKey[7, 4], iOffsetTop);
            btnKey[7, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 4], 562);
            Canvas.SetTop(btnKey[8, 4], iOffsetTop);
            btnKey[8, 4].Visibility = Visibility.Visible;

            btnKey[10, 4].Width = 76;
            Canvas.SetLeft(btnKey[10, 4], 594);
            Canvas.SetTop(btnKey[10, 4], iOffsetTop);
            btnKey[10, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 7], 721);
            Canvas.SetTop(btnKey[10, 7], iOffsetTop);
            btnKey[10, 7].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Places the bottom row at y 287, giving explicit widths to every key left of the right
        /// block. [3,5] spans 188 pixels, from 323 to 511.
        /// </summary>
        private void SetKeyCoordinates_Row6_104()
        {
            int iOffsetTop = 287;

            btnKey[0, 5].Width = 32;
            Canvas.SetLeft(btnKey[0, 5], 205);
            Canvas.SetTop(btnKey[0, 5], iOffsetTop);
            btnKey[0, 5].Visibility = Visibility.Visible;

            btnKey[4, 6].Width = 27;
            Canvas.SetLeft(btnKey[4, 6], 247);
            Canvas.SetTop(btnKey[4, 6], iOffsetTop);
            btnKey[4, 6].Visibility = Visibility.Visible;

            btnKey[4, 7].Width = 29;
            Canvas.SetLeft(btnKey[4, 7], 284);
            Canvas.SetTop(btnKey[4, 7], iOffsetTop);
            btnKey[4, 7].Visibility = Visibility.Visible;

            btnKey[3, 5].Width = 188;
            Canvas.SetLeft(btnKey[3, 5], 323);
            Canvas.SetTop(btnKey[3, 5], iOffsetTop);
            btnKey[3, 5].Visibility = Visibility.Visible;

            btnKey[7, 5].Width = 28;
            Canvas.SetLeft(btnKey[7, 5], 522);
            Canvas.SetTop(btnKey[7, 5], iOffsetTop);
            btnKey[7, 5].Visibility = Visibility.Visible;

            // [8,5] is sized and placed like its neighbours but left Hidden, so it shows no
            // tooltip and takes no clicks on this layout.
            btnKey[8, 5].Width = 30;
            Canvas.SetLeft(btnKey[8, 5], 561);
            Canvas.SetTop(btnKey[8, 5], iOffsetTop);
            btnKey[8, 5].Visibility = Visibility.Hidden;

            btnKey[9, 5].Width = 30;
            Canvas.SetLeft(btnKey[9, 5], 601);
            Canvas.SetTop(btnKey[9, 5], iOffsetTop);
            btnKey[9, 5].Visibility = Visibility.Visible;

            btnKey[10, 5].Width = 30;
            Canvas.SetLeft(btnKey[10, 5], 639);
            Canvas.SetTop(btnKey[10, 5], iOffsetTop);
            btnKey[10, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 6], 690);
            Canvas.SetTop(btnKey[10, 6], iOffsetTop);
            btnKey[10, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 5], 721);
            Canvas.SetTop(btnKey[11, 5], iOffsetTop);
            btnKey[11, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 4], 753);
            Canvas.SetTop(btnKey[11, 4], iOffsetTop);
            btnKey[11, 4].Visibility = Visibility.Visible;
        }

        //////////////////////////////

        private void SetKeyCoordinates_Row1_105()
        {
            // Identical to the first 104 row except that [5,6] sits at 617 instead of 618.
            int iOffsetTop = 115;

            Canvas.SetLeft(btnKey[0, 0], 205);
            Canvas.SetTop(btnKey[0, 0], iOffsetTop);
            btnKey[0, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 0], 269);
            Canvas.SetTop(btnKey[1, 0], iOffsetTop);
            btnKey[1, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 0], 300);
            Canvas.SetTop(btnKey[2, 0], iOffsetTop);
            btnKey[2, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 0], 331);
            Canvas.SetTop(btnKey[3, 0], iOffsetTop);
            btnKey[3, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 0], 363);
            Canvas.SetTop(btnKey[4, 0], iOffsetTop);
            btnKey[4, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 0], 410);
            Canvas.SetTop(btnKey[5, 0], iOffsetTop);
            btnKey[5, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 0], 442);
            Canvas.SetTop(btnKey[6, 0], iOffsetTop);
            btnKey[6, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 0], 474);
            Canvas.SetTop(btnKey[7, 0], iOffsetTop);
            btnKey[7, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 0], 505);
            Canvas.SetTop(btnKey[8, 0], iOffsetTop);
            btnKey[8, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 0], 554);
            Canvas.SetTop(btnKey[9, 0], iOffsetTop);
            btnKey[9, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 0], 585);
            Canvas.SetTop(btnKey[10, 0], iOffsetTop);
            btnKey[10, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 6], 617);
            Canvas.SetTop(btnKey[5, 6], iOffsetTop);
            btnKey[5, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 7], 649);
            Canvas.SetTop(btnKey[5, 7], iOffsetTop);
            btnKey[5, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 0], 690);
            Canvas.SetTop(btnKey[11, 0], iOffsetTop);
            btnKey[11, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 1], 721);
            Canvas.SetTop(btnKey[11, 1], iOffsetTop);
            btnKey[11, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 2], 753);
            Canvas.SetTop(btnKey[11, 2], iOffsetTop);
            btnKey[11, 2].Visibility = Visibility.Visible;
        }

        private void SetKeyCoordinates_Row2_105()
        {
            // Same cells, coordinates and widths as SetKeyCoordinates_Row2_104.
            int iOffsetTop = 160;

            Canvas.SetLeft(btnKey[0, 1], 207);
            Canvas.SetTop(btnKey[0, 1], iOffsetTop);
            btnKey[0, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[0, 6], 238);
            Canvas.SetTop(btnKey[0, 6], iOffsetTop);
            btnKey[0, 6].Visibility = Visibility.Visible;
            
            Canvas.SetLeft(btnKey[0, 7], 269);
            Canvas.SetTop(btnKey[0, 7], iOffsetTop);
            btnKey[0, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 1], 301);
            Canvas.SetTop(btnKey[1, 1], iOffsetTop);
            btnKey[1, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 1], 332);
            Canvas.SetTop(btnKey[2, 1], iOffsetTop);
            btnKey[2, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 1], 363);
            Canvas.SetTop(btnKey[3, 1], iOffsetTop);
            btnKey[3, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 1], 396);
            Canvas.SetTop(btnKey[4, 1], iOffsetTop);
            btnKey[4, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 1], 426);
            Canvas.SetTop(btnKey[5, 1], iOffsetTop);
            btnKey[5, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 1], 458);
            Canvas.SetTop(btnKey[6, 1], iOffsetTop);
            btnKey[6, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 1], 490);
            Canvas.SetTop(btnKey[7, 1], iOffsetTop);
            btnKey[7, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 1], 522);
            Canvas.SetTop(btnKey[8, 1], iOffsetTop);
            btnKey[8, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 1], 553);
            Canvas.SetTop(btnKey[9, 1], iOffsetTop);
            btnKey[9, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 1], 584);
            Canvas.SetTop(btnKey[10, 1], iOffsetTop);
            btnKey[10, 1].Visibility = Visibility.Visible;

            btnKey[6, 7].Width = 54;
            Canvas.SetLeft(btnKey[6, 7], 616);
            Canvas.SetTop(btnKey[6, 7], iOffsetTop);
            btnKey[6, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 6], 690);
            Canvas.SetTop(btnKey[8, 6], iOffsetTop);
            btnKey[8, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 6], 722);
            Canvas.SetTop(btnKey[9, 6], iOffsetTop);
            btnKey[9, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 6], 753);
            Canvas.SetTop(btnKey[11, 6], iOffsetTop);
            btnKey[11, 6].Visibility = Visibility.Visible;

        }

        private void SetKeyCoordinates_Row3_105()
        {
            int iOffsetTop = 192;

            btnKey[0, 2].Width = 38;
            Canvas.SetLeft(btnKey[0, 2], 205);
            Canvas.SetTop(btnKey[0, 2], iOffsetTop);
            btnKey[0, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 6], 254);
            Canvas.SetTop(btnKey[1, 6], iOffsetTop);
            btnKey[1, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 7], 285);
            Canvas.SetTop(btnKey[1, 7], iOffsetTop);
            btnKey[1, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 2], 317);
            Canvas.SetTop(btnKey[1, 2], iOffsetTop);
            btnKey[1, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 2], 349);
            Canvas.SetTop(btnKey[2, 2], iOffsetTop);
            btnKey[2, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 2], 380);
            Canvas.SetTop(btnKey[3, 2], iOffsetTop);
            btnKey[3, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 2], 411);
            Canvas.SetTop(btnKey[4, 2], iOffsetTop);
            btnKey[4, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 2], 442);
            Canvas.SetTop(btnKey[5, 2], iOffsetTop);
            btnKey[5, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 2], 474);
            Canvas.SetTop(btnKey[6, 2], iOffsetTop);
            btnKey[6, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 2], 506);
            Canvas.SetTop(btnKey[7, 2], iOffsetTop);
            btnKey[7, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 2], 538);
            Canvas.SetTop(btnKey[8, 2], iOffsetTop);
            btnKey[8, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 2], 569);
            Canvas.SetTop(btnKey[9, 2], iOffsetTop);
            btnKey[9, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 2], 601);
            Canvas.SetTop(btnKey[10, 2], iOffsetTop);
            btnKey[10, 2].Visibility = Visibility.Visible;


            // [7,7] becomes 32 wide and 52 tall from y 192, reaching y 244, so it also covers part
            // of row four's band at 224. Row four on ISO therefore leaves that spot free and ends
            // with [10,3] at 609.
            btnKey[7, 7].Width = 32;
            btnKey[7, 7].Height = 52;
            Canvas.SetLeft(btnKey[7, 7], 639);
            Canvas.SetTop(btnKey[7, 7], iOffsetTop);
            btnKey[7, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 7], 690);
            Canvas.SetTop(btnKey[8, 7], iOffsetTop);
            btnKey[8, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 7], 722);
            Canvas.SetTop(btnKey[9, 7], iOffsetTop);
            btnKey[9, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 7], 753);
            Canvas.SetTop(btnKey[11, 7], iOffsetTop);
            btnKey[11, 7].Visibility = Visibility.Visible;
        }

        private void SetKeyCoordinates_Row4_105()
        {
            int iOffsetTop = 224;

            btnKey[0, 3].Width = 47;
            Canvas.SetLeft(btnKey[0, 3], 205);
            Canvas.SetTop(btnKey[0, 3], iOffsetTop);
            btnKey[0, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 6], 262);
            Canvas.SetTop(btnKey[2, 6], iOffsetTop);
            btnKey[2, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 7], 293);
            Canvas.SetTop(btnKey[2, 7], iOffsetTop);
            btnKey[2, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 3], 325);
            Canvas.SetTop(btnKey[1, 3], iOffsetTop);
            btnKey[1, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 3], 356);
            Canvas.SetTop(btnKey[2, 3], iOffsetTop);
            btnKey[2, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 3], 388);
            Canvas.SetTop(btnKey[3, 3], iOffsetTop);
            btnKey[3, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 3], 419);
            Canvas.SetTop(btnKey[4, 3], iOffsetTop);
            btnKey[4, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 3], 451);
            Canvas.SetTop(btnKey[5, 3], iOffsetTop);
            btnKey[5, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 3], 483);
            Canvas.SetTop(btnKey[6, 3], iOffsetTop);
            btnKey[6, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 3], 514);
            Canvas.SetTop(btnKey[7, 3], iOffsetTop);
            btnKey[7, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 3], 545);
            Canvas.SetTop(btnKey[8, 3], iOffsetTop);
            btnKey[8, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 3], 577);
            Canvas.SetTop(btnKey[9, 3], iOffsetTop);
            btnKey[9, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 3], 609);
            Canvas.SetTop(btnKey[10, 3], iOffsetTop);
            btnKey[10, 3].Visibility = Visibility.Visible;
        }

        private void SetKeyCoordinates_Row5_105()
        {
            int iOffsetTop = 254;

            // [0,4] shrinks from 63 to 30 to make room for the extra [3,6] at 245, which the 104
            // row does not have.
            btnKey[0, 4].Width = 30;
            Canvas.SetLeft(btnKey[0, 4], 205);
            Canvas.SetTop(btnKey[0, 4], iOffsetTop);
            btnKey[0, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 6], 245);
            Canvas.SetTop(btnKey[3, 6], iOffsetTop);
            btnKey[3, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 7], 278);
            Canvas.SetTop(btnKey[3, 7], iOffsetTop);
            btnKey[3, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 4], 309);
            Canvas.SetTop(btnKey[1, 4], iOffsetTop);
            btnKey[1, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 5], 340);
            Canvas.SetTop(btnKey[1, 5], iOffsetTop);
            btnKey[1, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 4], 372);
            Canvas.SetTop(btnKey[2, 4], iOffsetTop);
            btnKey[2, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 4], 403);
            Canvas.SetTop(btnKey[3, 4], iOffsetTop);
            btnKey[3, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 4], 435);
            Canvas.SetTop(btnKey[4, 4], iOffsetTop);
            btnKey[4, 4].Visibility = Visibility.Visible;

            // [5,4] sits at 468 here, against 467 on the 104 layout; the other row five positions
            // match.
            Canvas.SetLeft(btnKey[5, 4], 468);
            Canvas.SetTop(btnKey[5, 4], iOffsetTop);
            btnKey[5, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 4], 498);
            Canvas.SetTop(btnKey[6, 4], iOffsetTop);
            btnKey[6, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 4], 530);
            Canvas.SetTop(btnKey[7, 4], iOffsetTop);
            btnKey[7, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 4], 562);
            Canvas.SetTop(btnKey[8, 4], iOffsetTop);
            btnKey[8, 4].Visibility = Visibility.Visible;

            btnKey[10, 4].Width = 76;
            Canvas.SetLeft(btnKey[10, 4], 594);
            Canvas.SetTop(btnKey[10, 4], iOffsetTop);
            btnKey[10, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 7], 721);
            Canvas.SetTop(btnKey[10, 7], iOffsetTop);
            btnKey[10, 7].Visibility = Visibility.Visible;
        }

        private void SetKeyCoordinates_Row6_105()
        {
            int iOffsetTop = 287;

            btnKey[0, 5].Width = 32;
            Canvas.SetLeft(btnKey[0, 5], 205);
            Canvas.SetTop(btnKey[0, 5], iOffsetTop);
            btnKey[0, 5].Visibility = Visibility.Visible;

            btnKey[4, 6].Width = 27;
            Canvas.SetLeft(btnKey[4, 6], 247);
            Canvas.SetTop(btnKey[4, 6], iOffsetTop);
            btnKey[4, 6].Visibility = Visibility.Visible;

            btnKey[4, 7].Width = 29;
            Canvas.SetLeft(btnKey[4, 7], 284);
            Canvas.SetTop(btnKey[4, 7], iOffsetTop);
            btnKey[4, 7].Visibility = Visibility.Visible;

            btnKey[3, 5].Width = 188;
            Canvas.SetLeft(btnKey[3, 5], 323);
            Canvas.SetTop(btnKey[3, 5], iOffsetTop);
            btnKey[3, 5].Visibility = Visibility.Visible;

            btnKey[7, 5].Width = 28;
            Canvas.SetLeft(btnKey[7, 5], 522);
            Canvas.SetTop(btnKey[7, 5], iOffsetTop);
            btnKey[7, 5].Visibility = Visibility.Visible;

            // As on the 104 layout, [8,5] is placed but kept Hidden.
            btnKey[8, 5].Width = 30;
            Canvas.SetLeft(btnKey[8, 5], 561);
            Canvas.SetTop(btnKey[8, 5], iOffsetTop);
            btnKey[8, 5].Visibility = Visibility.Hidden;

            btnKey[9, 5].Width = 30;
            Canvas.SetLeft(btnKey[9, 5], 601);
            Canvas.SetTop(btnKey[9, 5], iOffsetTop);
            btnKey[9, 5].Visibility = Visibility.Visible;

            btnKey[10, 5].Width = 30;
            // 638 here, against 639 on the 104 layout.
            Canvas.SetLeft(btnKey[10, 5], 638);
            Canvas.SetTop(btnKey[10, 5], iOffsetTop);
            btnKey[10, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 6], 690);
            Canvas.SetTop(btnKey[10, 6], iOffsetTop);
            btnKey[10, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 5], 721);
            Canvas.SetTop(btnKey[11, 5], iOffsetTop);
            btnKey[11, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 4], 753);
            Canvas.SetTop(btnKey[11, 4], iOffsetTop);
            btnKey[11, 4].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Places columns 12 to 15 as a block at x 795 to 890, over bands from y 160 down to 287.
        /// The first band holds the row 4 cells [12,4] to [15,4], so grid rows again do not follow
        /// screen rows.
        /// </summary>
        private void ShowKeyPad_104()
        {
            int iOffsetTop = 160;

            //Left
            Canvas.SetLeft(btnKey[12, 4], 795);
            Canvas.SetTop(btnKey[12, 4], iOffsetTop);
            btnKey[12, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 4], 827);
            Canvas.SetTop(btnKey[13, 4], iOffsetTop);
            btnKey[13, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 4], 859);
            Canvas.SetTop(btnKey[14, 4], iOffsetTop);
            btnKey[14, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[15, 4], 889);
            Canvas.SetTop(btnKey[15, 4], iOffsetTop);
            btnKey[15, 4].Visibility = Visibility.Visible;

            // The bands below reuse the tops 192, 224, 254 and 287 of rows three to six of the
            // main block.
            iOffsetTop = 192;

            Canvas.SetLeft(btnKey[12, 0], 795);
            Canvas.SetTop(btnKey[12, 0], iOffsetTop);
            btnKey[12, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 0], 826);
            Canvas.SetTop(btnKey[13, 0], iOffsetTop);
            btnKey[13, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 0], 857);
            Canvas.SetTop(btnKey[14, 0], iOffsetTop);
            btnKey[14, 0].Visibility = Visibility.Visible;

            // Height 54 makes [15,0] span from 192 to 246, covering the 224 band, where column 15
            // has no other button.
            btnKey[15, 0].Height = 54;
            Canvas.SetLeft(btnKey[15, 0], 889);
            Canvas.SetTop(btnKey[15, 0], iOffsetTop);
            btnKey[15, 0].Visibility = Visibility.Visible;

            iOffsetTop = 224;

            Canvas.SetLeft(btnKey[12, 1], 795);
            Canvas.SetTop(btnKey[12, 1], iOffsetTop);
            btnKey[12, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 1], 826);
            Canvas.SetTop(btnKey[13, 1], iOffsetTop);
            btnKey[13, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 1], 857);
            Canvas.SetTop(btnKey[14, 1], iOffsetTop);
            btnKey[14, 1].Visibility = Visibility.Visible;

            iOffsetTop = 254;

            Canvas.SetLeft(btnKey[12, 2], 795);
            Canvas.SetTop(btnKey[12, 2], iOffsetTop);
            btnKey[12, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 2], 826);
            Canvas.SetTop(btnKey[13, 2], iOffsetTop);
            btnKey[13, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 2], 857);
            Canvas.SetTop(btnKey[14, 2], iOffsetTop);
            btnKey[14, 2].Visibility = Visibility.Visible;

            // [15,2] likewise spans from 254 to 308, covering the 287 band, where only [13,3] and
            // [14,3] sit.
            btnKey[15, 2].Height = 54;
            Canvas.SetLeft(btnKey[15, 2], 890);
            Canvas.SetTop(btnKey[15, 2], iOffsetTop);
            btnKey[15, 2].Visibility = Visibility.Visible;

            iOffsetTop = 287;

            // [13,3] is 52 wide, from 795 to 847, taking the room of two keypad columns; [14,3]
            // follows at 858.
            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 795);
            Canvas.SetTop(btnKey[13, 3], iOffsetTop);
            btnKey[13, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 3], 858);
            Canvas.SetTop(btnKey[14, 3], iOffsetTop);
            btnKey[14, 3].Visibility = Visibility.Visible;
               
        }

        /// <summary>
        /// Hides the same seventeen cells that ShowKeyPad_104 shows and moves each one 11 pixels
        /// right and 40 up; for example, [12,4] goes from 795,160 to 806,120. Because they are
        /// Hidden, they take no clicks wherever they sit.
        /// </summary>
        private void HideKeyPad_104()
        {
            int iOffsetTop = 120;

            //Left
            Canvas.SetLeft(btnKey[12, 4], 806);
            Canvas.SetTop(btnKey[12, 4], iOffsetTop);
            btnKey[12, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 4], 838 );
            Canvas.SetTop(btnKey[13, 4], iOffsetTop);
            btnKey[13, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 4], 870);
            Canvas.SetTop(btnKey[14, 4], iOffsetTop);
            btnKey[14, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[15, 4], 900);
            Canvas.SetTop(btnKey[15, 4], iOffsetTop);
            btnKey[15, 4].Visibility = Visibility.Hidden;

            iOffsetTop = 152;

            Canvas.SetLeft(btnKey[12, 0], 806);
            Canvas.SetTop(btnKey[12, 0], iOffsetTop);
            btnKey[12, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 0], 837);
            Canvas.SetTop(btnKey[13, 0], iOffsetTop);
            btnKey[13, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 0], 868);
            Canvas.SetTop(btnKey[14, 0], iOffsetTop);
            btnKey[14, 0].Visibility = Visibility.Hidden;

            btnKey[15, 0].Height = 54;
            Canvas.SetLeft(btnKey[15, 0], 900);
            Canvas.SetTop(btnKey[15, 0], iOffsetTop);
            btnKey[15, 0].Visibility = Visibility.Hidden;

            iOffsetTop = 184;

            Canvas.SetLeft(btnKey[12, 1], 806);
            Canvas.SetTop(btnKey[12, 1], iOffsetTop);
            btnKey[12, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 1], 837);
            Canvas.SetTop(btnKey[13, 1], iOffsetTop);
            btnKey[13, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 1], 868);
            Canvas.SetTop(btnKey[14, 1], iOffsetTop);
            btnKey[14, 1].Visibility = Visibility.Hidden;

            iOffsetTop = 214;

            Canvas.SetLeft(btnKey[12, 2], 806);
            Canvas.SetTop(btnKey[12, 2], iOffsetTop);
            btnKey[12, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 2], 837);
            Canvas.SetTop(btnKey[13, 2], iOffsetTop);
            btnKey[13, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 2], 868);
            Canvas.SetTop(btnKey[14, 2], iOffsetTop);
            btnKey[14, 2].Visibility = Visibility.Hidden;

            btnKey[15, 2].Height = 54;
            Canvas.SetLeft(btnKey[15, 2], 901);
            Canvas.SetTop(btnKey[15, 2], iOffsetTop);
            btnKey[15, 2].Visibility = Visibility.Hidden;

            iOffsetTop = 247;

            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 806);
            Canvas.SetTop(btnKey[13, 3], iOffsetTop);
            btnKey[13, 3].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 3], 869);
            Canvas.SetTop(btnKey[14, 3], iOffsetTop);
            btnKey[14, 3].Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Same cells, coordinates and sizes as ShowKeyPad_104.
        /// </summary>
        private void ShowKeyPad_105()
        {
            int iOffsetTop = 160;

            //Left
            Canvas.SetLeft(btnKey[12, 4], 795);
            Canvas.SetTop(btnKey[12, 4], iOffsetTop);
            btnKey[12, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 4], 827);
            Canvas.SetTop(btnKey[13, 4], iOffsetTop);
            btnKey[13, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 4], 859);
            Canvas.SetTop(btnKey[14, 4], iOffsetTop);
            btnKey[14, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[15, 4], 889);
            Canvas.SetTop(btnKey[15, 4], iOffsetTop);
            btnKey[15, 4].Visibility = Visibility.Visible;

            iOffsetTop = 192;

            Canvas.SetLeft(btnKey[12, 0], 795);
            Canvas.SetTop(btnKey[12, 0], iOffsetTop);
            btnKey[12, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 0], 826);
            Canvas.SetTop(btnKey[13, 0], iOffsetTop);
            btnKey[13, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 0], 857);
            Canvas.SetTop(btnKey[14, 0], iOffsetTop);
            btnKey[14, 0].Visibility = Visibility.Visible;

            btnKey[15, 0].Height = 54;
            Canvas.SetLeft(btnKey[15, 0], 889);
            Canvas.SetTop(btnKey[15, 0], iOffsetTop);
            btnKey[15, 0].Visibility = Visibility.Visible;

            iOffsetTop = 224;

            Canvas.SetLeft(btnKey[12, 1], 795);
            Canvas.SetTop(btnKey[12, 1], iOffsetTop);
            btnKey[12, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 1], 826);
            Canvas.SetTop(btnKey[13, 1], iOffsetTop);
            btnKey[13, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 1], 857);
            Canvas.SetTop(btnKey[14, 1], iOffsetTop);
            btnKey[14, 1].Visibility = Visibility.Visible;

            iOffsetTop = 254;

            Canvas.SetLeft(btnKey[12, 2], 795);
            Canvas.SetTop(btnKey[12, 2], iOffsetTop);
            btnKey[12, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 2], 826);
            Canvas.SetTop(btnKey[13, 2], iOffsetTop);
            btnKey[13, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 2], 857);
            Canvas.SetTop(btnKey[14, 2], iOffsetTop);
            btnKey[14, 2].Visibility = Visibility.Visible;

            btnKey[15, 2].Height = 54;
            Canvas.SetLeft(btnKey[15, 2], 890);
            Canvas.SetTop(btnKey[15, 2], iOffsetTop);
            btnKey[15, 2].Visibility = Visibility.Visible;

            iOffsetTop = 287;

            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 795);
            Canvas.SetTop(btnKey[13, 3], iOffsetTop);
            btnKey[13, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 3], 858);
            Canvas.SetTop(btnKey[14, 3], iOffsetTop);
            btnKey[14, 3].Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Same moves and hiding as HideKeyPad_104.
        /// </summary>
        private void HideKeyPad_105()
        {
            int iOffsetTop = 120;

            //Left
            Canvas.SetLeft(btnKey[12, 4], 806);
            Canvas.SetTop(btnKey[12, 4], iOffsetTop);
            btnKey[12, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 4], 838);
            Canvas.SetTop(btnKey[13, 4], iOffsetTop);
            btnKey[13, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 4], 870);
            Canvas.SetTop(btnKey[14, 4], iOffsetTop);
            btnKey[14, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[15, 4], 900);
            Canvas.SetTop(btnKey[15, 4], iOffsetTop);
            btnKey[15, 4].Visibility = Visibility.Hidden;

            iOffsetTop = 152;

            Canvas.SetLeft(btnKey[12, 0], 806);
            Canvas.SetTop(btnKey[12, 0], iOffsetTop);
            btnKey[12, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 0], 837);
            Canvas.SetTop(btnKey[13, 0], iOffsetTop);
            btnKey[13, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 0], 868);
            Canvas.SetTop(btnKey[14, 0], iOffsetTop);
            btnKey[14, 0].Visibility = Visibility.Hidden;

            btnKey[15, 0].Height = 54;
            Canvas.SetLeft(btnKey[15, 0], 900);
            Canvas.SetTop(btnKey[15, 0], iOffsetTop);
            btnKey[15, 0].Visibility = Visibility.Hidden;

            iOffsetTop = 184;

            Canvas.SetLeft(btnKey[12, 1], 806);
            Canvas.SetTop(btnKey[12, 1], iOffsetTop);
            btnKey[12, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 1], 837);
            Canvas.SetTop(btnKey[13, 1], iOffsetTop);
            btnKey[13, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 1], 868);
            Canvas.SetTop(btnKey[14, 1], iOffsetTop);
            btnKey[14, 1].Visibility = Visibility.Hidden;

            iOffsetTop = 214;

            Canvas.SetLeft(btnKey[12, 2], 806);
            Canvas.SetTop(btnKey[12, 2], iOffsetTop);
            btnKey[12, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 2], 837);
            Canvas.SetTop(btnKey[13, 2], iOffsetTop);
            btnKey[13, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 2], 868);
            Canvas.SetTop(btnKey[14, 2], iOffsetTop);
            btnKey[14, 2].Visibility = Visibility.Hidden;

            btnKey[15, 2].Height = 54;
            Canvas.SetLeft(btnKey[15, 2], 901);
            Canvas.SetTop(btnKey[15, 2], iOffsetTop);
            btnKey[15, 2].Visibility = Visibility.Hidden;

            iOffsetTop = 247;

            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 806);
            Canvas.SetTop(btnKey[13, 3], iOffsetTop);
            btnKey[13, 3].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 3], 869);
            Canvas.SetTop(btnKey[14, 3], iOffsetTop);
            btnKey[14, 3].Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Rebuilds the tooltip for one cell. The title is the localized key name, and the content
        /// describes the assignment held in the KeyAssignment tables. MakeLayout and
        /// LoadDefaultThread call it for every cell. Any failure, such as an index of -1 or a
        /// template without the expected parts, is logged and leaves the button's previous tooltip
        /// in place.
        /// </summary>
        public void updateSelectedMode(int iCol, int iRow)
        {
            try
            {
                // Only the upper bounds are checked; a negative index throws on the array access
                // and is logged by the catch.
                if (iCol >= COL || iRow >= ROW)
                    return;

                // A new tooltip is built on each call instead of editing tipKey. ApplyTemplate
                // must run before FindName so that the template's Title and Content text blocks
                // exist; without them, FindName yields null and setting Text throws.
                ToolTip newToolTip = new ToolTip();
                newToolTip.Style = this.FindResource("TooltipStyle_101x100_Up_Black") as Style;
                newToolTip.ApplyTemplate();
                TextBlock title = newToolTip.Template.FindName("Title", newToolTip) as TextBlock;
                title.Text = ConvertKeyName(iCol, iRow);
                TextBlock content = newToolTip.Template.FindName("Content", newToolTip) as TextBlock;
                // Example: with mode Multimedia and iMultimedia 3, the content shows
                // MULTIMEDIA[3]. A mode value not listed below leaves the content as the template
                // set it.
                switch (KeyAssignment.getInstance().iSelectedMode[iCol, iRow])
                {
                    case (int)KeyAssignment_Mode.Key_Ori:
                        {
                            content.Text = ConvertKeyName(iCol, iRow);
                            break;
                        }
                    case (int)KeyAssignment_Mode.Key_Func:
                        {
                            content.Text = KeyAssignment.getInstance().strKbFunc[iCol, iRow];
                            break;
                        }
                    case (int)KeyAssignment_Mode.Mouse_Func:
                        {
                            // If iMsFunc is -1 while the mode is Mouse_Func, this lookup throws
                            // and the old tooltip stays.
                            content.Text = KeyTable.MOUSE_NAME[KeyAssignment.getInstance().iMsFunc[iCol, iRow]];
                            break;
                        }
                    case (int)KeyAssignment_Mode.Macro:
                        {
                            content.Text = KeyAssignment.getInstance().strAssignedMacroName[iCol, iRow];
                            break;
                        }
                    case (int)KeyAssignment_Mode.Lauch:
                        {
                            // Launch and Disable show only the mode's own label from
                            // KEY_ASSIGNMENT_MODE, not the program path, the website or any code.
                            content.Text = KeyTable.KEY_ASSIGNMENT_MODE[(int)KeyAssignment_Mode.Lauch];
                            break;
                        }
                    case (int)KeyAssignment_Mode.Multimedia:
                        {
                            // The multimedia and shortcut labels are looked up by the stored
                            // index, so an index of -1 under these modes throws and keeps the old
                            // tooltip.
                            content.Text = KeyTable.MULTIMEDIA[KeyAssignment.getInstance().iMultimedia[iCol, iRow]];
                            break;
                        }
                    case (int)KeyAssignment_Mode.WinShortcutKey:
                        {
                            content.Text = KeyTable.WINDOWS_SHORTCUTS[KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow]];
                            break;
                        }
                    case (int)KeyAssignment_Mode.Disable:
                        {
                            content.Text = KeyTable.KEY_ASSIGNMENT_MODE[(int)KeyAssignment_Mode.Disable];
                            break;
                        }
                }
                // Assigning the new tooltip is the only step the user sees, so an exception
                // anywhere above leaves the old text on the button.
                btnKey[iCol, iRow].ToolTip = newToolTip;
            }
            catch (Exception ex) { OutputDebugString("[CybeLio][Customize][updateSelectedMode] Exception: " + ex.Message.ToString()); }
        }

        #region Save, Execute

        /// <summary>
        /// Copies one cell from the KeyAssignment tables into its profile entry, writing numbers as
        /// text so that -1 becomes "-1"; it is the reverse of reloadProfile. It only changes
        /// memory. SaveThread writes the whole profile to XML after calling it for every cell, and
        /// it must run after execueChange for the same cell.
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
        /// Prepares a cell for a newly chosen mode, iKeyMode. It undoes on the device whatever
        /// conflicts with that mode and clears the table entries of every other mode, keeping the
        /// chosen mode's own entries. Example: choosing Multimedia for a key with iAssignedMacro 4
        /// cancels macro slot 4, sets the macro fields to -1 and empty, clears the keyboard, mouse,
        /// launch and shortcut fields, sets iDisable to 0, and leaves iMultimedia and
        /// iMultimediaKeyCode untouched. It does not touch m_keyAssignmentInfo.
        /// </summary>
        private void emptyKeyAssignment(int iKeyMode, int i, int j)
        {
            // Key_Ori, Macro and WinShortcutKey cannot coexist with a key-level remap. If the cell
            // still has a keyboard, mouse or multimedia code, or is disabled, code 255 is sent for
            // its KEY_CODE.
            if (iKeyMode == (int)KeyAssignment_Mode.Key_Ori
                || iKeyMode == (int)KeyAssignment_Mode.Macro
                || iKeyMode == (int)KeyAssignment_Mode.WinShortcutKey)
            {
                if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1
                    || KeyAssignment.getInstance().iMsFuncKeyCode[i, j] != -1
                    || KeyAssignment.getInstance().iMultimediaKeyCode[i, j] != -1
                    || KeyAssignment.getInstance().iDisable[i, j] > 0)
                    Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 255);
            }

            // Key_Ori and the modes that remap the key itself cannot coexist with a macro, so any
            // assigned macro slot and any shortcut slot for the cell are cancelled.
            if (iKeyMode == (int)KeyAssignment_Mode.Key_Ori
                || iKeyMode == (int)KeyAssignment_Mode.Key_Func
                || iKeyMode == (int)KeyAssignment_Mode.Mouse_Func
                || iKeyMode == (int)KeyAssignment_Mode.Multimedia
                || iKeyMode == (int)KeyAssignment_Mode.Disable)
            {
                if (KeyAssignment.getInstance().iAssignedMacro[i, j] != -1)
                    Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[i, j]);

                // Shortcut slots count down from the top of the profile: with 20 slots, shortcut
                // index 2 uses slot 20 - 1 - 2 = 17.
                if (KeyAssignment.getInstance().iWindowsShortcuts[i, j] != -1)
                    Interface.getInstance().cancelMacro(getInstance().SIZE_MACRO_EACH_PROFILE - 1 - KeyAssignment.getInstance().iWindowsShortcuts[i, j]);
            }

            // From here on, every mode's fields except the chosen one are reset: -1 for numbers,
            // empty text for names, and 0 for iDisable. These are the same values rewriteProfile
            // writes. Lauch is in neither list above, so choosing it sends nothing to the device
            // here, but the other fields are still cleared.
            if (iKeyMode != (int)KeyAssignment_Mode.Key_Func)
            {
                KeyAssignment.getInstance().strKbFunc[i, j] = string.Empty;
                KeyAssignment.getInstance().iKbFuncKeyCode[i, j] = -1;
            }

            if (iKeyMode != (int)KeyAssignment_Mode.Mouse_Func)
            {
                KeyAssignment.getInstance().iMsFunc[i, j] = -1;
                KeyAssignment.getInstance().iMsFuncKeyCode[i, j] = -1;
            }

            if (iKeyMode != (int)KeyAssignment_Mode.Macro)
            {
                KeyAssignment.getInstance().iAssignedMacro[i, j] = -1;
                KeyAssignment.getInstance().strAssignedMacroName[i, j] = string.Empty;
            }

            if (iKeyMode != (int)KeyAssignment_Mode.Lauch)
            {             
                KeyAssignment.getInstance().iLaunch[i, j] = -1;
                KeyAssignment.getInstance().strLaunchProgram[i, j] = string.Empty;
                KeyAssignment.getInstance().strLaunchWebsite[i, j] = string.Empty;
            }

            if (iKeyMode != (int)KeyAssignment_Mode.Multimedia)
            {
                KeyAssignment.getInstance().iMultimedia[i, j] = -1;
                KeyAssignment.getInstance().iMultimediaKeyCode[i, j] = -1;
            }

            if (iKeyMode != (int)KeyAssignment_Mode.WinShortcutKey)
            {
                KeyAssignment.getInstance().iWindowsShortcuts[i, j] = -1;
            }

            if (iKeyMode != (int)KeyAssignment_Mode.Disable)
            {
                KeyAssignment.getInstance().iDisable[i, j] = 0;
            }
        }

        /// <summary>
        /// Sends one cell's current assignment, as held in the KeyAssignment tables, to the device.
        /// It relies on SaveThread having already sent code 255 for keys that had a key-level
        /// change, so Key_Ori and Lauch send nothing. A table value of -1 means unset and skips the
        /// call. Only the upper bounds of i and j are checked.
        /// </summary>
        private void execueChange(int i, int j)
        {
            if (i >= COL || j >= ROW)
                return;

            int from, to;
            string[] strMacroList;
            int iListIndex;
            switch (KeyAssignment.getInstance().iSelectedMode[i, j])
            {
                // Key_Ori needs no call here, because the first pass of SaveThread has already
                // sent code 255 for a key that carried any other assignment.
                case (int)KeyAssignment_Mode.Key_Ori:
                    {
                        break;
                    }
                case (int)KeyAssignment_Mode.Key_Func:
                    {
                        // A keyboard function is sent as a remap from the cell's KEY_CODE to the
                        // stored code iKbFuncKeyCode.
                        if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1)
                        {
                            from = KeyTable.KEY_CODE[i, j];
                            to = KeyAssignment.getInstance().iKbFuncKeyCode[i, j];
                            Interface.getInstance().changeKey(from, to);
                        }
                        break;
                    }
                case (int)KeyAssignment_Mode.Mouse_Func:
                    {
                        // The guard tests the mouse function index, but the code sent is
                        // iMsFuncKeyCode, the value stored beside it.
                        if (KeyAssignment.getInstance().iMsFunc[i, j] >= 0)
                        {
                            Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], KeyAssignment.getInstance().iMsFuncKeyCode[i, j]);
                        }
                        break;
                    }
                case (int)KeyAssignment_Mode.Macro:
                    {
                        // A macro is applied only if its file, MACRO_DIR\name.GMAC, exists. When
                        // the file is missing, nothing is sent and the key keeps the state left by
                        // the reset pass.
                        if (KeyAssignment.getInstance().iAssignedMacro[i, j] >= 0)
                        {                            
                            if (File.Exists(ElteVex.Define.MACRO_DIR + "\\" + KeyAssignment.getInstance().strAssignedMacroName[i, j] + ".GMAC"))
                            {
                                // Carriage returns become spaces, outer whitespace is trimmed, and
                                // the text is split on line feeds. Example: A\r\nB\r\n becomes "A
                                // \nB \n", then "A \nB", giving the two lines "A " and "B".
                                strMacroList = File.ReadAllText(ElteVex.Define.MACRO_DIR + "\\" + KeyAssignment.getInstance().strAssignedMacroName[i, j] + ".GMAC").Replace('\r', ' ').Trim().Split('\n');
                                iListIndex = KeyAssignment.getInstance().iAssignedMacro[i, j];
                                // The slot cancelled comes from the saved profile, which still
                                // holds the value from before this save, because SaveThread calls
                                // saveChange only after execueChange. With no earlier macro, the
                                // saved text is "-1" and cancelMacro receives -1. The new list
                                // then goes to slot iListIndex.
                                Interface.getInstance().cancelMacro(Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacro));
                                Interface.getInstance().setMacro(iListIndex, i, j, strMacroList);
                            }
                        }
                        break;
                    }
                case (int)KeyAssignment_Mode.Lauch:
                    {
                        break;
                    }
                case (int)KeyAssignment_Mode.Multimedia:
                    {
                        if (KeyAssignment.getInstance().iMultimedia[i, j] >= 0)
                        {
                            Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], KeyAssignment.getInstance().iMultimediaKeyCode[i, j]);
                        }
                        break;
                    }
                case (int)KeyAssignment_Mode.WinShortcutKey:
                    {
                        if (KeyAssignment.getInstance().iWindowsShortcuts[i, j] >= 0)
                        {
                            strMacroList = null;

                            switch (KeyAssignment.getInstance().iWindowsShortcuts[i, j])
                            {
                                case (int)KeyTable.WinShortcuts.Win_D:
                                    {
                                        // Each shortcut list uses the same line format as a .GMAC
                                        // file: press and release lines with a key label and a
                                        // number, delay lines in between, and a final line "1".
                                        strMacroList = new string[7];
                                        strMacroList[0] = "Press,L-Win,91";
                                        strMacroList[1] = "Delay,10 ";
                                        strMacroList[2] = "Press,D,68";
                                        strMacroList[3] = "Release,D,68";
                                        strMacroList[4] = "Delay,10 ";
                                        strMacroList[5] = "Release,L-Win,91";
                                        strMacroList[6] = "1";
                                        break;
                                    }
                                // In Alt_Tab the delay comes between pressing and releasing Tab,
                                // whereas the other shortcuts release their second key at once and
                                // delay before releasing the modifier.
                                case (int)KeyTable.WinShortcuts.Alt_Tab:
                                    {
                                        strMacroList = new string[7];
                                        strMacroList[0] = "Press,L-Alt,164";
                                        strMacroList[1] = "Delay,10 ";
                                        strMacroList[2] = "Press,Tab,9";
                                        strMacroList[3] = "Delay,10 ";
                                        strMacroList[4] = "Release,Tab,9";
                                        strMacroList[5] = "Release,L-Alt,164";
                                        strMacroList[6] = "1";
                                        break;
                                    }
                                case (int)KeyTable.WinShortcuts.Alt_F4:
                                    {
                                        strMacroList = new string[7];
                                        strMacroList[0] = "Press,L-Alt,164";
                                        strMacroList[1] = "Delay,10 ";
                                        strMacroList[2] = "Press,F4,115";
                                        strMacroList[3] = "Release,F4,115";
                                        strMacroList[4] = "Delay,10 ";
                                        strMacroList[5] = "Release,L-Alt,164";
                                        strMacroList[6] = "1";
                                        break;
                                    }
                                case (int)KeyTable.WinShortcuts.Ctrl_X:
                                    {
                                        strMacroList = new string[7];
                                        strMacroList[0] = "Press,L-Ctrl,162";
                                        strMacroList[1] = "Delay,10 ";
                                        strMacroList[2] = "Press,X,88";
                                        strMacroList[3] = "Release,X,88";
                                        strMacroList[4] = "Delay,10 ";
                                        strMacroList[5] = "Release,L-Ctrl,162";
                                        strMacroList[6] = "1";
                                        break;
                                    }
                                case (int)KeyTable.WinShortcuts.Ctrl_C:
                                    {
                                        strMacroList = new string[7];
                                        strMacroList[0] = "Press,L-Ctrl,162";
                                        strMacroList[1] = "Delay,10 ";
                                        strMacroList[2] = "Press,C,67";
                                        strMacroList[3] = "Release,C,67";
                                        strMacroList[4] = "Delay,10 ";
                                        strMacroList[5] = "Release,L-Ctrl,162";
                                        strMacroList[6] = "1";
                                        break;
                                    }
                                case (int)KeyTable.WinShortcuts.Ctrl_V:
                                    {
                                        strMacroList = new string[7];
                                        strMacroList[0] = "Press,L-Ctrl,162";
                                        strMacroList[1] = "Delay,10 ";
                                        strMacroList[2] = "Press,V,86";
                                        strMacroList[3] = "Release,V,86";
                                        strMacroList[4] = "Delay,10 ";
                                        strMacroList[5] = "Release,L-Ctrl,162";
                                        strMacroList[6] = "1";
                                        break;
                                    }
                            }
                            // The shortcut goes to a slot counted down from the top: with
                            // SIZE_MACRO_EACH_PROFILE 20 and shortcut index 2, the slot is 20 - 1
                            // - 2 = 17. If the index matches none of the six cases above,
                            // strMacroList is still null when it is passed on.
                            Interface.getInstance().setMacro(SIZE_MACRO_EACH_PROFILE - 1 - KeyAssignment.getInstance().iWindowsShortcuts[i, j], i, j, strMacroList);
                        }
                        break;
                    }
                // A disabled key is sent as a remap from its KEY_CODE to code 0.
                case (int)KeyAssignment_Mode.Disable:
                    {
                        if (KeyAssignment.getInstance().iSelectedMode[i, j] == (int)KeyAssignment_Mode.Disable)
                            Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0);
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets one profile entry to the unset values: "-1" for numeric fields, empty text for
        /// names, paths and websites, and "0" for disable and selected mode. LoadDefaultThread
        /// follows it with reloadProfile, so the tables receive the same values.
        /// </summary>
        private void rewriteProfile(int i, int j)
        {
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strKeyboardFunc = "";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strKeyboardFuncKeyLocation = "-1";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMouseFunc = "-1";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMouseFuncKey = "-1";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacro = "-1";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacroName = "";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunch = "-1";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunchProgram = "";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunchWebsite = "";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMultimedia = "-1";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strMultimediaKeyCode = "-1";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strWindowsShortcuts = "-1";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strDisable = "0";
            m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strSelectedMode = "0";
        }

        /// <summary>
        /// Copies one profile entry into the tables, using the same field mapping as LoadProfile
        /// but for a single cell and without the null check, so a null entry throws here. Every
        /// numeric field must hold integer text.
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
        #endregion


        #region EventHandler
        /// <summary>
        /// Switches the whole control's cursor, not the button's, to a hand while the pointer is
        /// over any key button; OnMouseLeave sets it back to the arrow.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = System.Windows.Input.Cursors.Hand;
            }
            catch (Exception ex) { OutputDebugString("[CybeLio][Customize][OnMouseEnter] Exception: " + ex.Message.ToString()); }
        }
        private void OnMouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }
            catch (Exception ex) { OutputDebugString("[CybeLio][Customize][OnMouseLeave] Exception: " + ex.Message.ToString()); }
        }

        /// <summary>
        /// Runs on a worker thread started by the Default button and returns every key to an
        /// unassigned state. It cancels every macro slot of the profile, sends code 255 for each
        /// cell with a nonzero KEY_CODE, resets each profile entry and table cell, writes the
        /// profile to XML and sends CMD_SETTING_DONE to the agent. The closing UI part refreshes
        /// the tooltips, clears the assignment dialog and disables Save on the dispatcher thread.
        /// </summary>
        private void LoadDefaultThread()
        {
            int iMacroIndex;
            // Slots 0 to SIZE_MACRO_EACH_PROFILE - 1 cover both the ordinary macros and the
            // shortcut slots at the top; with a count of 0, nothing is cancelled.
            for (iMacroIndex = 0; iMacroIndex < SIZE_MACRO_EACH_PROFILE; iMacroIndex++)
            {
                Interface.getInstance().cancelMacro(iMacroIndex);
            }

            for (int i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    // Cells whose KEY_CODE is 0 get no device call, but their profile entry and
                    // table cell are still reset below.
                    if (KeyTable.KEY_CODE[i, j] != 0)
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 255);
                    }
                    // Calling rewriteProfile and then reloadProfile leaves both the entry and the
                    // tables at the unset values, so the tables match what is written to XML next.
                    rewriteProfile(i, j);
                    reloadProfile(i, j);
                }
            }
            // The whole profile is written once, after every cell has been reset; an exception
            // before this point stops the thread and leaves the XML file as it was.
            XmlHelper.getInstance().WriteProfile(MainPage.getInstance().iProfileIndex, m_keyAssignmentInfo);

            SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_SETTING_DONE, "");

            //UI handling
            ThreadPool.QueueUserWorkItem(new WaitCallback(o =>
            {
                // The worker thread cannot touch WPF controls, so the UI updates are posted to the
                // control's Dispatcher; the thread pool step in between only queues that post.
                // OnClick runs on the dispatcher and shows the animation after starting this
                // thread, so this posted action cannot run until OnClick returns, and the
                // animation is hidden only after it was shown.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    for (int i = 0; i < COL; i++)
                    {
                        for (int j = 0; j < ROW; j++)
                        {

                            updateSelectedMode(i, j);
                        }
                    }

                    // Clears the dialog's fields so it does not show values from before the reset.
                    Customize_KeyAssignment.getInstance().tbKeyboardFunc.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().cbMouseFunc.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().rbLaunchPro.IsChecked = false;
                    Customize_KeyAssignment.getInstance().rbLaunchWeb.IsChecked = false;
                    Customize_KeyAssignment.getInstance().cbAssignMacro.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().tbProgramPath.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().tbWebUrl.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().cbMultimedia.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().cbWinShortcut.SelectedIndex = -1;
                    
                    // Save is disabled again; OnCheck enables it the next time it fires for either
                    // checkbox.
                    btnSave.IsEnabled = false;
                    Loadinganimation.Visibility = Visibility.Hidden;
                }));
            }));
        }

        /// <summary>
        /// Runs on a worker thread started by the Save button. A first pass sends code 255 for
        /// every cell that had a key-level change, launch, macro or shortcut, judged from the
        /// current tables and the saved profile. A second pass applies each cell with execueChange
        /// and copies it into the profile with saveChange. Then the profile is written to XML and
        /// the agent is sent CMD_SETTING_DONE, and finally the UI is updated through the
        /// dispatcher.
        /// </summary>
        private void SaveThread()
        {
            bool bReload = false;

            int i, j;
            for (i = 0; i < COL; i++)
            {
                for (j = 0; j < ROW; j++)
                {
                    // Any cell in Lauch mode makes the method send the done command a second time
                    // at the end.
                    if (KeyAssignment.getInstance().iSelectedMode[i, j] == (int)KeyAssignment_Mode.Lauch)
                        bReload = true;

                    // The reset test mixes the new tables with the saved profile. A key that now
                    // has a keyboard, mouse or launch value, had a launch saved before, or is now
                    // disabled gets code 255, so execueChange starts from the key's plain state.
                    if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1
                        || KeyAssignment.getInstance().iMsFuncKeyCode[i, j] != -1
                        || KeyAssignment.getInstance().iLaunch[i, j] != -1
                        || m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunch != "-1"
                        || KeyAssignment.getInstance().iDisable[i, j] > 0)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 255);

                    // The macro and shortcut tests use the saved profile values, so a key that had
                    // a macro or shortcut before the save is reset even if its new mode is
                    // something else.
                    int iAssignedMacro = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacro);
                    if (iAssignedMacro != -1)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 255);

                    int iWindowsShortcuts = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strWindowsShortcuts);
                    if (iWindowsShortcuts != -1)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 255);                    
                }
            }

            // For each cell, execueChange must run before saveChange: the macro case reads the old
            // slot from m_keyAssignmentInfo, which saveChange then overwrites with the new value.
            for (i = 0; i < COL; i++)
            {
                for (j = 0; j < ROW; j++)
                {
                    execueChange(i, j);
                    saveChange(i, j);
                }
            }
            XmlHelper.getInstance().WriteProfile(MainPage.getInstance().iProfileIndex, m_keyAssignmentInfo);

            SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_SETTING_DONE, "");
            // When any key is in Lauch mode, the done command is sent twice. execueChange itself
            // sends nothing for launch keys.
            if (bReload)
                SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_SETTING_DONE, "");

            //UI handling
            ThreadPool.QueueUserWorkItem(new WaitCallback(o =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    btnSave.IsEnabled = false;
                    Loadinganimation.Visibility = Visibility.Hidden;
                }));
            }));
        }
        
        /// <summary>
        /// Handles three kinds of button: Save, Default and any key cell. Save and Default send the
        /// AltF4 and AltTab settings to the agent and the ini file, then hand the device work to a
        /// new thread so the dispatcher stays free while it runs. A key cell opens the assignment
        /// dialog for that cell. Exceptions are logged and dropped.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                // The cast assumes the sender is a Button; any other sender type throws and is
                // only logged.
                if ((Button)sender == btnSave)
                {
                    // The checkbox states go both to the agent and to the ini file, which
                    // LoadProfile reads back at construction.
                    if (ckAltF4.IsChecked == true)
                    {
                        SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_ALTF4, "1");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "1");
                    }
                    else
                    {
                        SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_ALTF4, "0");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "0");
                    }

                    if (ckAltTab.IsChecked == true)
                    {
                        SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_ALTTAB, "1");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "1");
                    }
                    else
                    {
                        SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_ALTTAB, "0");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "0");
                    }

                    // The animation is shown before the thread starts; SaveThread hides it through
                    // the dispatcher when it is done.
                    Loadinganimation.Visibility = Visibility.Visible;
                    // The thread is started without being joined, so OnClick returns at once and
                    // the thread reports back only through the dispatcher.
                    Thread myThread = new Thread(new ThreadStart(SaveThread));
                    myThread.Start();
                }                
                else if ((Button)sender == btnDefault)
                {
                    // Default also clears bAltF4, bAltTab, bFan and bWin and sends 0 for all four
                    // agent commands. Only AltF4 and AltTab are written to the ini file, matching
                    // the two values LoadProfile reads.
                    ckAltF4.IsChecked = false;
                    ckAltTab.IsChecked = false;
                    bAltF4 = false;
                    bAltTab = false;
                    bFan = false;
                    bWin = false;

                    SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_ALTF4, "0");
                    SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_ALTTAB, "0");
                    SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_WIN, "0");
                    SendDataToAgent.getInstance().SendCopyData((int)Win32Command.CMD_FAN, "0");

                    IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "0");
                    IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "0");

                    Thread myThread = new Thread(new ThreadStart(LoadDefaultThread));
                    myThread.Start();

                    // Shown after the thread starts. The thread hides it only through a dispatcher
                    // action, which cannot run before this handler returns, so the Visible set
                    // here always comes first.
                    Loadinganimation.Visibility = Visibility.Visible;
                }
                else
                {
                    // The mask is shown before the dialog opens; nothing in this method hides it
                    // again.
                    ImPopup_mask.Visibility = Visibility.Visible;

                    for (int i = 0; i < COL; i++)
                    {
                        for (int j = 0; j < ROW; j++)
                        {
                            // The break leaves only the inner loop. The outer loop keeps scanning
                            // the remaining columns, which cannot match again because each button
                            // sits in one cell.
                            if ((Button)sender == btnKey[i, j])
                            {
                                // The dialog receives the cell's localized name from
                                // ConvertKeyName, together with its column and row.
                                Customize_KeyAssignment.getInstance().SetKeyInfo(ConvertKeyName(i, j), i, j);
                                Customize_KeyAssignment.getInstance().ShowDialog();
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { OutputDebugString("[CybeLio][Customize][OnClick] Exception: " + ex.Message.ToString()); }
        }

        /// <summary>
        /// Enables Save whenever this handler fires for either checkbox, so the new state is sent
        /// with the next save. Other checkboxes are ignored, and a sender that is not a CheckBox
        /// throws and is logged.
        /// </summary>
        private void OnCheck(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((CheckBox)sender == ckAltF4 || (CheckBox)sender == ckAltTab)
                {
                    btnSave.IsEnabled = true;
                }
            }
            catch (Exception ex) { OutputDebugString("[CybeLio][Customize][OnCheck] Exception: " + ex.Message.ToString()); }
        }
        #endregion
    }
}
