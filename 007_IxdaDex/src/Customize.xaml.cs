/*
 * Lets the user remap a keyboard shown as a picture: 128 transparent buttons, one per cell of a
 * 16-by-8 key matrix, are laid over the image of the current 104- or 105-key layout, and clicking
 * one opens the key-assignment popup. Each cell's assignment lives in arrays of the shared
 * KeyAssignment object and is mirrored as strings in m_keyAssignmentInfo at index ROW * column +
 * row. The constructor loads the profile and builds the buttons, and becoming visible rebuilds the
 * layout and tooltips. Save or Default start a worker thread that programs the device through
 * Interface, writes the profile through XmlHelper, notifies the agent, then updates the UI through
 * the Dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Automation;
using System.Windows.Threading;

namespace IxdaDex
{
    public partial class Customize : UserControl
    {
        /// <summary>
        /// Number of macro slots per profile, read from the device at the end of the constructor.
        /// It stays 0 if that read fails or if an earlier step throws. Windows shortcut k uses slot
        /// SIZE_MACRO_EACH_PROFILE - 1 - k, so with 40 slots shortcut 2 lands in slot 37.
        /// LoadDefaultThread cancels slots 0 through SIZE_MACRO_EACH_PROFILE - 1, so with a count
        /// of 0 it cancels none.
        /// </summary>
        public int SIZE_MACRO_EACH_PROFILE = 0;
        private static Customize instance;
        /// <summary>
        /// Returns the shared control and builds one on the first call. A control created first by
        /// XAML registers itself in its constructor, so later calls return that control instead of
        /// building a second one.
        /// </summary>
        public static Customize getInstance()
        {
            if (m_instance == null) m_instance = new Customize();//Create a new instance if it doesn't exist.
            return m_instance;
        }
        /// <summary>
        /// Win32 debug output. Every catch block in this control reports the exception message here
        /// with a [CybeLio][Customize] prefix and does not rethrow, so failures show only in a
        /// debug viewer.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// One invisible button per key-matrix cell, indexed [column, row]. The indices follow the
        /// matrix and not the picture, so the buttons of one visual row come from several matrix
        /// rows and columns.
        /// </summary>
        Button[,] btnKey = new Button[COL, ROW];
        /// <summary>
        /// Tooltips made for each button in MakeKey. updateSelectedMode assigns a new ToolTip
        /// object to a button, so after a refresh the entry here is no longer the one attached to
        /// that button.
        /// </summary>
        ToolTip[,] tipKey = new ToolTip[COL, ROW];

        /// <summary>
        /// Layout bytes from Interface.getCybeLioLayout. Byte 0 selects the 104-key branch (1) or
        /// the 105-key branch (2), and byte 1 selects a language variant. The array is refreshed in
        /// the constructor, on becoming visible and in MakeLayout, and it must be non-null before
        /// ConvertKeyName runs.
        /// </summary>
        byte[] m_bLayoutType;
        /// <summary>
        /// Matrix size: 16 columns by 8 rows gives 128 cells. A cell's flat profile index is ROW *
        /// column + row, so column 3, row 5 is entry 29.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;
        private string m_strLayout = string.Empty;
        private int m_iLayoutType = 0;

        /// <summary>
        /// Gaming-mode flags. The Default button sets all four back to false.
        /// </summary>
        public bool bAltTab = false;
        public bool bAltF4 = false;
        public bool bWin = false;
        public bool bFan = false;//Press on the Default button to reset the functions to the defaults
        /// <summary>
        /// Overlay shown while SaveThread or LoadDefaultThread runs. The constructor adds it to
        /// MainCanvas, and the worker's Dispatcher callback hides it again.
        /// </summary>
        public LoadingAnimation Loadinganimation = new LoadingAnimation();
        private static Customize m_instance = null;
        /// <summary>
        /// The profile as read from XML, one entry per cell at ROW * column + row. Until saveChange
        /// overwrites an entry, it still holds the values last saved. SaveThread and execueChange
        /// rely on that to reset old remaps and to cancel the previous macro slot.
        /// </summary>
        private KeyAssignmentInfo m_keyAssignmentInfo = null;

        /// <summary>
        /// The order of steps matters. InitializeComponent creates the named XAML elements that
        /// LoadProfile needs (the checkboxes) and that MakeKey needs (MainCanvas and the tooltip
        /// style resource). Any exception is logged and ends the constructor early, so later steps
        /// such as adding the overlay or reading the macro slot count are then skipped.
        /// </summary>
        public Customize()
        {
            try
            {
                InitializeComponent();
                // The first control built takes the singleton slot, so getInstance returns a
                // XAML-created control instead of building another one.
                if (m_instance == null) m_instance = this;      //Set instance 
                // Layout and tooltips are built each time the control is shown rather than here,
                // because the layout bytes may have changed by then.
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // LoadProfile fills the KeyAssignment arrays that updateSelectedMode reads, so it
                // has to run before any tooltip is built.
                LoadProfile();
                MakeKey();
                // Read here so that ConvertKeyName already has layout bytes if the popup or
                // tooltips ask for a key label before the first MakeLayout.
                m_bLayoutType = Interface.getInstance().getCybeLioLayout();
                // Only a holder for the out parameter below; getConstantValue replaces its
                // contents.
                ProtocolInfo pinfo = new ProtocolInfo();

                // The popup gets z-order 98, which keeps it below the loading overlay at 115 and
                // above the key buttons at the default of 0.
                Canvas.SetZIndex(Customize_KeyAssignment.getInstance(), 98);
                //add loading animation
                MainCanvas.Children.Add(Loadinganimation);
                // The negative offsets are measured from the origin of MainCanvas. The overlay
                // starts hidden, and only Save or Default make it visible.
                Canvas.SetLeft(Loadinganimation, -73);
                Canvas.SetTop(Loadinganimation, -160);
                Loadinganimation.Visibility = Visibility.Hidden;
                Canvas.SetZIndex(Loadinganimation, 115);

                // The macro slots of a profile: the last ones hold the Windows shortcuts.
                if (Protocol.getInstance().getConstantValue((int)DordeLix.Command.GetConstantValue_All, out pinfo))
                    SIZE_MACRO_EACH_PROFILE = pinfo.constantValue.byteSizeMacroEachProfile;
            }
            catch (Exception ex)
            {
                Customize.OutputDebugString("[CybeLio][Customize] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Returns the label of the key at a matrix cell for the current layout. Only the 105-key
        /// layout (byte 0 = 2) with variant 3, 4, 5, 7, 8, 11, 12, 15 or 18 uses its own table.
        /// Every other case, including the variants whose branches are empty, reaches KEY_NAME at
        /// the end. For example byte 1 = 3 gives KEY_NAME_DE, while a 104-key layout gives KEY_NAME
        /// for any variant. Column and row must be within 16 by 8, or the table lookup throws.
        /// </summary>
        public string ConvertKeyName(int iCol, int iRow)
        {
            // Byte 1 is read only inside this branch, so for a 104-key layout only byte 0 matters.
            if (m_bLayoutType[0] == 2)
            {
                // Branches with empty bodies do nothing and drop through to the final return of
                // the base table.
                if (m_bLayoutType[1] == 1)      //DE
                {
                }
                else if (m_bLayoutType[1] == 2) //UK
                {
                }
                else if (m_bLayoutType[1] == 6) //ES Alt
                {
                }
                else if (m_bLayoutType[1] == 9) //NW Alt
                {
                }
                else if (m_bLayoutType[1] == 10)    //IT Alt
                {
                }
                else if (m_bLayoutType[1] == 13)    //PO
                {
                }
                else if (m_bLayoutType[1] == 14)    //BY
                {
                }
                else if (m_bLayoutType[1] == 16)    //ARABIC
                {
                }
                else if (m_bLayoutType[1] == 17)    //UA
                {
                }
                else if (m_bLayoutType[1] == 21)    //TW
                {
                }
                else if (m_bLayoutType[1] == 22)    //Nordic Alt
                {
                }
                else if (m_bLayoutType[1] == 3)    //GR
                {
                    // Variant 3 uses the DE name table.
                    return KeyTable.KEY_NAME_DE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 4)     //US
                {
					// Byte 0 is already 2 inside this branch, so the condition always chooses
					// KEY_NAME_UK.
					return (m_bLayoutType[0] == 2 ? KeyTable.KEY_NAME_UK[iCol, iRow] : KeyTable.KEY_NAME[iCol, iRow]);
				}
                else if (m_bLayoutType[1] == 5)    //FR
                {
                    return KeyTable.KEY_NAME_FR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 7)     //HU
                {
                    return KeyTable.KEY_NAME_HU[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 8)    //IT
                {
                    return KeyTable.KEY_NAME_IT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 11)     //NW
                {
                    return KeyTable.KEY_NAME_NO[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 12)     //PT
                {
                    return KeyTable.KEY_NAME_PT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 15)     //ES
                {
                    return KeyTable.KEY_NAME_ES[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 18)     //TR
                {
                    return KeyTable.KEY_NAME_TR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 19)    //CZ
                {
                }
                else if (m_bLayoutType[1] == 20)    //SD
                {
                }
                else if (m_bLayoutType[1] == 23)    //AZERTY
                {
                }
                else if (m_bLayoutType[1] == 24)    //WB
                {
                }
                else if (m_bLayoutType[1] == 25)    //SG
                {
                }
            }
            // Result for the 104-key layout, for variants not listed, and for every empty branch
            // above.
            return KeyTable.KEY_NAME[iCol, iRow];
        }
        /// <summary>
        /// Uses the same selection as ConvertKeyName but returns a virtual key code. Variants 1, 2,
        /// 6 and 16 return the base VIRTUAL_KEY_CODE table explicitly, which is also what the empty
        /// branches and the 104-key layout reach. Variant tables are used only for 3, 4, 5, 7, 8,
        /// 11, 12, 15 and 18, matching the name tables above.
        /// </summary>
        public int ConvertVirtualKeyCode(int iCol, int iRow)
        {
            if (m_bLayoutType[0] == 2)
            {
                // These explicit returns give the same result as falling through to the end.
                if (m_bLayoutType[1] == 1)      //DE
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 2) //UK
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 6) //ES Alternative (OEM Default)
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 9) //NW Alternative (OEM default)
                {
                }
                else if (m_bLayoutType[1] == 10) //IT Alternative (OEM default)
                {
                }
                else if (m_bLayoutType[1] == 13)    //PO
                {
                }
                else if (m_bLayoutType[1] == 14)    //BY
                {
                }
                else if (m_bLayoutType[1] == 16)    //ARABIC
                {
                    return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 17)    //UA
                {
                }
                else if (m_bLayoutType[1] == 21)    //TW
                {
                }
                else if (m_bLayoutType[1] == 22)    //Nordic Alt
                {
                }
                else if (m_bLayoutType[1] == 3)    //GR
                {
                    // Variant 3 uses the DE code table, the same choice ConvertKeyName makes for
                    // names.
                    return KeyTable.VIRTUAL_KEY_CODE_DE[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 4)     //US
                {
					// Byte 0 is 2 here, so this always returns VIRTUAL_KEY_CODE_UK.
					return (m_bLayoutType[0] == 2 ? KeyTable.VIRTUAL_KEY_CODE_UK[iCol, iRow] : KeyTable.VIRTUAL_KEY_CODE[iCol, iRow]);
				}
                else if (m_bLayoutType[1] == 5)    //FR
                {
                    return KeyTable.VIRTUAL_KEY_CODE_FR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 7)     //HU
                {
                    return KeyTable.VIRTUAL_KEY_CODE_HU[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 8)    //IT
                {
                    return KeyTable.VIRTUAL_KEY_CODE_IT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 11)     //NW
                {
                    return KeyTable.VIRTUAL_KEY_CODE_NO[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 12)     //PT
                {
                    return KeyTable.VIRTUAL_KEY_CODE_PT[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 15)     //ES
                {
                    return KeyTable.VIRTUAL_KEY_CODE_ES[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 18)     //TR
                {
                    return KeyTable.VIRTUAL_KEY_CODE_TR[iCol, iRow];
                }
                else if (m_bLayoutType[1] == 19)    //CZ
                {
                }
                else if (m_bLayoutType[1] == 20)    //SD
                {
                }
                else if (m_bLayoutType[1] == 23)    //AZERTY
                {
                }
                else if (m_bLayoutType[1] == 24)    //WB
                {
                }
                else if (m_bLayoutType[1] == 25)    //SG
                {
                }
            }
            // Base table for all remaining cases.
            return KeyTable.VIRTUAL_KEY_CODE[iCol, iRow];
        }
        /// <summary>
        /// Rebuilds the keyboard view from the current layout bytes. It first hides every
        /// background image so that only one stays visible, then shows the matching image and
        /// places the buttons for the 104 or 105 geometry. Finally it rebuilds every cell's
        /// tooltip. If byte 0 is neither 1 nor 2, no image is shown and no button is moved, but the
        /// tooltip refresh still runs.
        /// </summary>
        private void MakeLayout()
        {
            // Hiding all images first lets each branch below turn on just one image.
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

            // Re-read so that a layout change on the device takes effect each time the control is
            // shown.
            m_bLayoutType = Interface.getInstance().getCybeLioLayout();

            // In the 104 branch, variants 1, 6, 17, 21 and any value not listed show the default
            // 104 picture; the other listed variants have their own image.
            if (m_bLayoutType[0] == 1)           //104
            {
                if (m_bLayoutType[1] == 1)     //US International
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;

                }
                else if (m_bLayoutType[1] == 2) //Arabic
                {
                    Img_Layout_104_AR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 6) //Danish
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 9) //Thai
                {
                    Img_Layout_104_TH.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 10)    //UA
                {
                    Img_Layout_104_UA.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 13)    //Hebrew
                {
                    Img_Layout_104_HE.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 14)    //RU
                {
                    Img_Layout_104_RU.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 16)    //TW
                {
                    Img_Layout_104_TW.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 17)    //Korean
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 21)    //SD
                {
                    Img_Layout_Default_104.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 22)    //KR
                {
                    Img_Layout_104_KR.Visibility = Visibility.Visible;
                }
                else
                    Img_Layout_Default_104.Visibility = Visibility.Visible;

                // Each helper places its buttons with Canvas.SetLeft and SetTop and makes them
                // visible. The 104 and 105 helpers differ in coordinates, in some widths and in a
                // few cells they use.
                SetKeyCoordinates_Row1_104();
                SetKeyCoordinates_Row2_104();
                SetKeyCoordinates_Row3_104();
                SetKeyCoordinates_Row4_104();
                SetKeyCoordinates_Row5_104();
                SetKeyCoordinates_Row6_104();

                ShowKeyPad_104();
            }
            else if (m_bLayoutType[0] == 2)       //105
            {
                // In the 105 branch, any value not listed, such as 1, 2 or 4, shows the default
                // 105 picture, although ConvertKeyName has its own name table for 4.
                if (m_bLayoutType[1] == 3)     //DE
                {
                    Img_Layout_105_GR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 5) //FR
                {
                    Img_Layout_105_FR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 7)     //HU
                {
                    Img_Layout_105_HU.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 8)    //IT
                {
                    Img_Layout_105_IT.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 11)     //NW
                {
                    Img_Layout_105_NO.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 12)     //PT
                {
                    Img_Layout_105_PT.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 15)     //ES
                {
                    Img_Layout_105_ES.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 18)     //TR
                {
                    Img_Layout_105_TR.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 19)    //CZ
                {
                    Img_Layout_105_CZ.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 25)    //Swiss
                {
                    Img_Layout_105_SW.Visibility = Visibility.Visible;
                }
                else if (m_bLayoutType[1] == 24)    //Belgium/France (AZERTY)
                {
                    Img_Layout_105_WB.Visibility = Visibility.Visible;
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

            // Tooltip titles depend on the layout through ConvertKeyName, so all 128 tooltips are
            // rebuilt after the layout bytes are read.
            for (int iCol = 0; iCol < COL; iCol++)
            {
                for (int iRow = 0; iRow < ROW; iRow++)
                {
                    updateSelectedMode(iCol, iRow);
                }
            }
        }
        /// <summary>
        /// Acts only when the control becomes visible; hiding does nothing. An exception during the
        /// rebuild is logged and leaves the view in whatever state it had reached.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed new value of IsVisible.
                if ((bool)e.NewValue == true)
                {
                    ProtocolInfo pinfo = new ProtocolInfo();
                    m_bLayoutType = Interface.getInstance().getCybeLioLayout();

                    MakeLayout();
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                Customize.OutputDebugString("[CybeLio][Customize][_IsVisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Loads the current profile into the shared KeyAssignment arrays and the two gaming-mode
        /// checkboxes, and tells the agent which profile is active. A profile index of 0 or below
        /// is first raised to 1 and written back to MainPage, so the XML read and the agent message
        /// both use at least 1.
        /// </summary>
        public void LoadProfile()
        {
            if (MainPage.getInstance().iProfileIndex < 1)
                MainPage.getInstance().iProfileIndex = 1;

            // Only the value 1 checks a box; any other number leaves it unchecked.
            int iAltF4 = Convert.ToInt32(IniHelper.getInstance().getProfile("GAMING MODE", "AltF4"));
            int iAltTab = Convert.ToInt32(IniHelper.getInstance().getProfile("GAMING MODE", "AltTab"));

            if (iAltF4 == 1) ckAltF4.IsChecked = true;
            else ckAltF4.IsChecked = false;

            if (iAltTab == 1) ckAltTab.IsChecked = true;
            else ckAltTab.IsChecked = false;

            // Kept as m_keyAssignmentInfo so later saves can compare against what was read and
            // write the same object back.
            m_keyAssignmentInfo = XmlHelper.getInstance().ReadProfile(MainPage.getInstance().iProfileIndex);
            SendDataToAgent.getInstance().SendCopyData(0x7005, MainPage.getInstance().iProfileIndex.ToString());   // the agent's launch keys follow the profile
            for (int iCol = 0; iCol < COL; iCol++)
            {
                for (int iRow = 0; iRow < ROW; iRow++)
                {
                    // Entries are read in flat order ROW * iCol + iRow, so column 1, row 2 is
                    // entry 10. The first null entry ends the whole load, and that cell and every
                    // later one keep whatever the arrays held before.
                    if (m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow] == null)
                        return;
                    KeyAssignment.getInstance().strKbFunc[iCol, iRow] = m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strKeyboardFunc;
                    // Numeric fields are stored as text and turned back into numbers by
                    // Convert.ToInt32. In each of them -1 is the cleared value that rewriteProfile
                    // and emptyKeyAssignment write.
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
                    // iSelectedMode picks which of the fields above is active for the cell, as
                    // execueChange handles them: 1 keyboard, 2 mouse, 3 macro, 4 launch, 5
                    // multimedia, 6 Windows shortcut, 7 disable. Modes 0 and 4 send nothing to the
                    // device.
                    KeyAssignment.getInstance().iSelectedMode[iCol, iRow] = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * iCol + iRow].strSelectedMode);
                }
            }
        }

        /// <summary>
        /// Creates all 128 buttons once. They start hidden and fully transparent so the keyboard
        /// picture shows through, and only the layout helpers make a cell visible and move it into
        /// place. Every button shares the same three handlers, so OnClick finds the clicked cell by
        /// comparing the sender.
        /// </summary>
        private void MakeKey()
        {
            int iChild = 0;
            for (int iCol = 0; iCol < COL; iCol++)
            {
                for (int iRow = 0; iRow < ROW; iRow++)
                {
                    btnKey[iCol, iRow] = new Button();
                    tipKey[iCol, iRow] = new ToolTip();
                    // A button with opacity 0 still takes mouse input, unlike a Hidden one, so a
                    // visible but transparent button can be clicked.
                    btnKey[iCol, iRow].Opacity = 0;
                    // FindResource throws if no resource has this key, and the constructor's catch
                    // would then skip everything after MakeKey.
                    tipKey[iCol, iRow].Style = FindResource("TooltipStyle_101x100_Up_Black") as Style;
                    btnKey[iCol, iRow].Visibility = Visibility.Hidden;
                    btnKey[iCol, iRow].ToolTip = tipKey[iCol, iRow];
                    // 20 by 20 is the base size; the layout helpers change Width or Height for the
                    // larger keys.
                    btnKey[iCol, iRow].Width = 20;
                    btnKey[iCol, iRow].Height = 20;
                    btnKey[iCol, iRow].Click += new RoutedEventHandler(OnClick);
                    btnKey[iCol, iRow].MouseEnter += new MouseEventHandler(OnMouseEnter);
                    btnKey[iCol, iRow].MouseLeave += new MouseEventHandler(OnMouseLeave);
                    MainCanvas.Children.Add(btnKey[iCol, iRow]);
                    iChild++;
                }
            }
        }
        #region set main keys coordinates
        /// <summary>
        /// Top visual row of the 104-key picture. It holds the cells of matrix row 0 plus [5,6] and
        /// [5,7] in the middle and the [11,0..2] group on the right, ordered left to right by x.
        /// </summary>
        private void SetKeyCoordinates_Row1_104()
        {
            // Every button in this helper shares the top y of 122.
            int row = 122;

            //iRow0
            Canvas.SetLeft(btnKey[0, 0], 220);
            Canvas.SetTop(btnKey[0, 0], row);
            btnKey[0, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 0], 279);
            Canvas.SetTop(btnKey[1, 0], row);
            btnKey[1, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 0], 310);
            Canvas.SetTop(btnKey[2, 0], row);
            btnKey[2, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 0], 341);
            Canvas.SetTop(btnKey[3, 0], row);
            btnKey[3, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 0], 373);
            Canvas.SetTop(btnKey[4, 0], row);
            btnKey[4, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 0], 420);
            Canvas.SetTop(btnKey[5, 0], row);
            btnKey[5, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 0], 450);
            Canvas.SetTop(btnKey[6, 0], row);
            btnKey[6, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 0], 480);
            Canvas.SetTop(btnKey[7, 0], row);
            btnKey[7, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 0], 511);
            Canvas.SetTop(btnKey[8, 0], row);
            btnKey[8, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 0], 554);
            Canvas.SetTop(btnKey[9, 0], row);
            btnKey[9, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 0], 585);
            Canvas.SetTop(btnKey[10, 0], row);
            btnKey[10, 0].Visibility = Visibility.Visible;

            // Cells from matrix rows 6 and 7 sit inside this visual row, so a matrix index does
            // not tell where a key is drawn.
            Canvas.SetLeft(btnKey[5, 6], 618);
            Canvas.SetTop(btnKey[5, 6], row);
            btnKey[5, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 7], 649);
            Canvas.SetTop(btnKey[5, 7], row);
            btnKey[5, 7].Visibility = Visibility.Visible;

            // [11,0], [11,1] and [11,2] form a group of three to the right of the main block at x
            // 685, 716 and 748. The rows below fill the same three x slots with other column 8 to
            // 11 cells.
            Canvas.SetLeft(btnKey[11, 0], 685);
            Canvas.SetTop(btnKey[11, 0], row);
            btnKey[11, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 1], 716);
            Canvas.SetTop(btnKey[11, 1], row);
            btnKey[11, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 2], 748);
            Canvas.SetTop(btnKey[11, 2], row);
            btnKey[11, 2].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Second visual row of the 104 layout, at y 165, which is 43 below the top row.
        /// </summary>
        private void SetKeyCoordinates_Row2_104()
        {
            // The 105 layout uses 160 for this row.
            int row = 165;

            //iRow1
            Canvas.SetLeft(btnKey[0, 1], 220);
            Canvas.SetTop(btnKey[0, 1], row);
            btnKey[0, 1].Visibility = Visibility.Visible;


            // [0,6] and [0,7] come between [0,1] and [1,1]; buttons are placed by x, not by index
            // order.
            Canvas.SetLeft(btnKey[0, 6], 248);
            Canvas.SetTop(btnKey[0, 6], row);
            btnKey[0, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[0, 7], 279);
            Canvas.SetTop(btnKey[0, 7], row);
            btnKey[0, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 1], 311);
            Canvas.SetTop(btnKey[1, 1], row);
            btnKey[1, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 1], 342);
            Canvas.SetTop(btnKey[2, 1], row);
            btnKey[2, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 1], 373);
            Canvas.SetTop(btnKey[3, 1], row);
            btnKey[3, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 1], 404);
            Canvas.SetTop(btnKey[4, 1], row);
            btnKey[4, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 1], 434);
            Canvas.SetTop(btnKey[5, 1], row);
            btnKey[5, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 1], 466);
            Canvas.SetTop(btnKey[6, 1], row);
            btnKey[6, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 1], 496);
            Canvas.SetTop(btnKey[7, 1], row);
            btnKey[7, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 1], 524);
            Canvas.SetTop(btnKey[8, 1], row);
            btnKey[8, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 1], 554);
            Canvas.SetTop(btnKey[9, 1], row);
            btnKey[9, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 1], 585);
            Canvas.SetTop(btnKey[10, 1], row);
            btnKey[10, 1].Visibility = Visibility.Visible;

            // [6,7] is widened to 54 to cover the wider key at the right end of the main block.
            btnKey[6, 7].Width = 54;
            Canvas.SetLeft(btnKey[6, 7], 616);
            Canvas.SetTop(btnKey[6, 7], row);
            btnKey[6, 7].Visibility = Visibility.Visible;

            // [8,6], [9,6] and [11,6] take the same x slots (685, 716, 748) as the group in the
            // row above.
            Canvas.SetLeft(btnKey[8, 6], 685);
            Canvas.SetTop(btnKey[8, 6], row);
            btnKey[8, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 6], 716);
            Canvas.SetTop(btnKey[9, 6], row);
            btnKey[9, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 6], 748);
            Canvas.SetTop(btnKey[11, 6], row);
            btnKey[11, 6].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Third visual row of the 104 layout, at y 197. [0,2] is widened to 38 at the left end and
        /// [7,6] to 38 at the right end.
        /// </summary>
        private void SetKeyCoordinates_Row3_104()
        {
            int row = 197;

            //iRow2
            btnKey[0, 2].Width = 38;
            Canvas.SetLeft(btnKey[0, 2], 220);
            Canvas.SetTop(btnKey[0, 2], row);
            btnKey[0, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 6], 264);
            Canvas.SetTop(btnKey[1, 6], row);
            btnKey[1, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 7], 295);
            Canvas.SetTop(btnKey[1, 7], row);
            btnKey[1, 7].Visibility = Visibility.Visible;


            // [1,6] and [1,7] come before [1,2] here, again following x rather than the matrix
            // index.
            Canvas.SetLeft(btnKey[1, 2], 327);
            Canvas.SetTop(btnKey[1, 2], row);
            btnKey[1, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 2], 357);
            Canvas.SetTop(btnKey[2, 2], row);
            btnKey[2, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 2], 388);
            Canvas.SetTop(btnKey[3, 2], row);
            btnKey[3, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 2], 419);
            Canvas.SetTop(btnKey[4, 2], row);
            btnKey[4, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 2], 452);
            Canvas.SetTop(btnKey[5, 2], row);
            btnKey[5, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 2], 484);
            Canvas.SetTop(btnKey[6, 2], row);
            btnKey[6, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 2], 506);
            Canvas.SetTop(btnKey[7, 2], row);
            btnKey[7, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 2], 538);
            Canvas.SetTop(btnKey[8, 2], row);
            btnKey[8, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 2], 569);
            Canvas.SetTop(btnKey[9, 2], row);
            btnKey[9, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 2], 601);
            Canvas.SetTop(btnKey[10, 2], row);
            btnKey[10, 2].Visibility = Visibility.Visible;

            // [7,6] takes the wide slot at the right end of this row.
            btnKey[7, 6].Width = 38;
            Canvas.SetLeft(btnKey[7, 6], 632);
            Canvas.SetTop(btnKey[7, 6], row);
            btnKey[7, 6].Visibility = Visibility.Visible;

            // The right-hand group uses [8,7], [9,7] and [11,7] in this row.
            Canvas.SetLeft(btnKey[8, 7], 685);
            Canvas.SetTop(btnKey[8, 7], row);
            btnKey[8, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 7], 716);
            Canvas.SetTop(btnKey[9, 7], row);
            btnKey[9, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 7], 748);
            Canvas.SetTop(btnKey[11, 7], row);
            btnKey[11, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Fourth visual row of the 104 layout, at y 229. [0,3] gets width 47 on the left and [7,7]
        /// width 62 on the right. The matrix cells [2,6] and [2,7] fall between [0,3] and [1,3]. No
        /// button in this row uses the right-hand group slots.
        /// </summary>
        private void SetKeyCoordinates_Row4_104()
        {
            int row = 229;

            //iRow3
            btnKey[0, 3].Width = 47;
            Canvas.SetLeft(btnKey[0, 3], 220);
            Canvas.SetTop(btnKey[0, 3], row);
            btnKey[0, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 6], 272);
            Canvas.SetTop(btnKey[2, 6], row);
            btnKey[2, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 7], 303);
            Canvas.SetTop(btnKey[2, 7], row);
            btnKey[2, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 3], 335);
            Canvas.SetTop(btnKey[1, 3], row);
            btnKey[1, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 3], 366);
            Canvas.SetTop(btnKey[2, 3], row);
            btnKey[2, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 3], 396);
            Canvas.SetTop(btnKey[3, 3], row);
            btnKey[3, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 3], 427);
            Canvas.SetTop(btnKey[4, 3], row);
            btnKey[4, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 3], 459);
            Canvas.SetTop(btnKey[5, 3], row);
            btnKey[5, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 3], 485);
            Canvas.SetTop(btnKey[6, 3], row);
            btnKey[6, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 3], 516);
            Canvas.SetTop(btnKey[7, 3], row);
            btnKey[7, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 3], 547);
            Canvas.SetTop(btnKey[8, 3], row);
            btnKey[8, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 3], 579);
            Canvas.SetTop(btnKey[9, 3], row);
            btnKey[9, 3].Visibility = Visibility.Visible;


            // The 104 layout makes [7,7] a 62-wide button in this row. The 105 layout instead
            // makes it 32 wide and 52 tall one row higher.
            btnKey[7, 7].Width = 62;
            Canvas.SetLeft(btnKey[7, 7], 610);
            Canvas.SetTop(btnKey[7, 7], row);
            btnKey[7, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Fifth visual row of the 104 layout, at y 259. [0,4] is 63 wide on the left and [10,4] 76
        /// wide on the right. [1,4] and [1,5] sit side by side, so matrix row 5 is not only the
        /// bottom row.
        /// </summary>
        private void SetKeyCoordinates_Row5_104()
        {
            int row = 259;

            //iRow4
            btnKey[0, 4].Width = 63;
            Canvas.SetLeft(btnKey[0, 4], 220);
            Canvas.SetTop(btnKey[0, 4], row);
            btnKey[0, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 7], 288);
            Canvas.SetTop(btnKey[3, 7], row);
            btnKey[3, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 4], 319);
            Canvas.SetTop(btnKey[1, 4], row);
            btnKey[1, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 5], 350);
            Canvas.SetTop(btnKey[1, 5], row);
            btnKey[1, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 4], 381);
            Canvas.SetTop(btnKey[2, 4], row);
            btnKey[2, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 4], 411);
            Canvas.SetTop(btnKey[3, 4], row);
            btnKey[3, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 4], 443);
            Canvas.SetTop(btnKey[4, 4], row);
            btnKey[4, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 4], 474);
            Canvas.SetTop(btnKey[5, 4], row);
            btnKey[5, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 4], 501);
            Canvas.SetTop(btnKey[6, 4], row);
            btnKey[6, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 4], 530);
            Canvas.SetTop(btnKey[7, 4], row);
            btnKey[7, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 4], 562);
            Canvas.SetTop(btnKey[8, 4], row);
            btnKey[8, 4].Visibility = Visibility.Visible;


            btnKey[10, 4].Width = 76;
            Canvas.SetLeft(btnKey[10, 4], 594);
            Canvas.SetTop(btnKey[10, 4], row);
            btnKey[10, 4].Visibility = Visibility.Visible;

            // Only the middle slot of the right-hand group (x 716) is used in this row.
            Canvas.SetLeft(btnKey[10, 7], 716);
            Canvas.SetTop(btnKey[10, 7], row);
            btnKey[10, 7].Visibility = Visibility.Visible;

        }
        /// <summary>
        /// Bottom visual row of the 104 layout, at y 290. The modifier cells get widths from 27 to
        /// 32, and the right-hand group is filled by [10,6], [11,5] and [11,4].
        /// </summary>
        private void SetKeyCoordinates_Row6_104()
        {
            int row = 290;

            //iRow5
            btnKey[0, 5].Width = 32;
            Canvas.SetLeft(btnKey[0, 5], 220);
            Canvas.SetTop(btnKey[0, 5], row);
            btnKey[0, 5].Visibility = Visibility.Visible;

            btnKey[4, 6].Width = 27;
            Canvas.SetLeft(btnKey[4, 6], 262);
            Canvas.SetTop(btnKey[4, 6], row);
            btnKey[4, 6].Visibility = Visibility.Visible;

            btnKey[4, 7].Width = 29;
            Canvas.SetLeft(btnKey[4, 7], 299);
            Canvas.SetTop(btnKey[4, 7], row);
            btnKey[4, 7].Visibility = Visibility.Visible;

            // The widest button, 188 wide from x 333, so it ends at 521, just before [7,5] at 527.
            btnKey[3, 5].Width = 188;
            Canvas.SetLeft(btnKey[3, 5], 333);
            Canvas.SetTop(btnKey[3, 5], row);
            btnKey[3, 5].Visibility = Visibility.Visible;

            btnKey[7, 5].Width = 28;
            Canvas.SetLeft(btnKey[7, 5], 527);
            Canvas.SetTop(btnKey[7, 5], row);
            btnKey[7, 5].Visibility = Visibility.Visible;

            btnKey[8, 5].Width = 30;
            Canvas.SetLeft(btnKey[8, 5], 561);
            Canvas.SetTop(btnKey[8, 5], row);
            // [8,5] gets a position but is kept Hidden, so that cell has no clickable button; the
            // 105 layout does the same.
            btnKey[8, 5].Visibility = Visibility.Hidden;

            btnKey[9, 5].Width = 30;
            Canvas.SetLeft(btnKey[9, 5], 601);
            Canvas.SetTop(btnKey[9, 5], row);
            btnKey[9, 5].Visibility = Visibility.Visible;

            btnKey[10, 5].Width = 30;
            Canvas.SetLeft(btnKey[10, 5], 639);
            Canvas.SetTop(btnKey[10, 5], row);
            btnKey[10, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 6], 685);
            Canvas.SetTop(btnKey[10, 6], row);
            btnKey[10, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 5], 716);
            Canvas.SetTop(btnKey[11, 5], row);
            btnKey[11, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 4], 748);
            Canvas.SetTop(btnKey[11, 4], row);
            btnKey[11, 4].Visibility = Visibility.Visible;

        }
        /// <summary>
        /// Top visual row of the 105-key picture. It uses the same cells as the 104 top row, with
        /// the first key at x 215 instead of 220.
        /// </summary>
        private void SetKeyCoordinates_Row1_105()
        {
            // The 105 rows sit at 115, 160, 192, 224, 254 and 287, against 122, 165, 197, 229, 259
            // and 290 in the 104 layout.
            int row = 115;

            //iRow0
            Canvas.SetLeft(btnKey[0, 0], 215);
            Canvas.SetTop(btnKey[0, 0], row);
            btnKey[0, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 0], 279);
            Canvas.SetTop(btnKey[1, 0], row);
            btnKey[1, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 0], 310);
            Canvas.SetTop(btnKey[2, 0], row);
            btnKey[2, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 0], 338);
            Canvas.SetTop(btnKey[3, 0], row);
            btnKey[3, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 0], 373);
            Canvas.SetTop(btnKey[4, 0], row);
            btnKey[4, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 0], 417);
            Canvas.SetTop(btnKey[5, 0], row);
            btnKey[5, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 0], 449);
            Canvas.SetTop(btnKey[6, 0], row);
            btnKey[6, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 0], 481);
            Canvas.SetTop(btnKey[7, 0], row);
            btnKey[7, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 0], 512);
            Canvas.SetTop(btnKey[8, 0], row);
            btnKey[8, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 0], 554);
            Canvas.SetTop(btnKey[9, 0], row);
            btnKey[9, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 0], 585);
            Canvas.SetTop(btnKey[10, 0], row);
            btnKey[10, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 6], 617);
            Canvas.SetTop(btnKey[5, 6], row);
            btnKey[5, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 7], 649);
            Canvas.SetTop(btnKey[5, 7], row);
            btnKey[5, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 0], 687);
            Canvas.SetTop(btnKey[11, 0], row);
            btnKey[11, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 1], 718);
            Canvas.SetTop(btnKey[11, 1], row);
            btnKey[11, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 2], 750);
            Canvas.SetTop(btnKey[11, 2], row);
            btnKey[11, 2].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Second visual row of the 105 layout at y 160, with the same cells as the 104 version and
        /// x values shifted by a few pixels.
        /// </summary>
        private void SetKeyCoordinates_Row2_105()
        {
            int row = 160;

            //iRow1
            Canvas.SetLeft(btnKey[0, 1], 215);
            Canvas.SetTop(btnKey[0, 1], row);
            btnKey[0, 1].Visibility = Visibility.Visible;


            Canvas.SetLeft(btnKey[0, 6], 248);
            Canvas.SetTop(btnKey[0, 6], row);
            btnKey[0, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[0, 7], 279);
            Canvas.SetTop(btnKey[0, 7], row);
            btnKey[0, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 1], 308);
            Canvas.SetTop(btnKey[1, 1], row);
            btnKey[1, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 1], 339);
            Canvas.SetTop(btnKey[2, 1], row);
            btnKey[2, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 1], 370);
            Canvas.SetTop(btnKey[3, 1], row);
            btnKey[3, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 1], 402);
            Canvas.SetTop(btnKey[4, 1], row);
            btnKey[4, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 1], 431);
            Canvas.SetTop(btnKey[5, 1], row);
            btnKey[5, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 1], 463);
            Canvas.SetTop(btnKey[6, 1], row);
            btnKey[6, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 1], 494);
            Canvas.SetTop(btnKey[7, 1], row);
            btnKey[7, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 1], 522);
            Canvas.SetTop(btnKey[8, 1], row);
            btnKey[8, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 1], 553);
            Canvas.SetTop(btnKey[9, 1], row);
            btnKey[9, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 1], 584);
            Canvas.SetTop(btnKey[10, 1], row);
            btnKey[10, 1].Visibility = Visibility.Visible;

            // Same width 54 as in the 104 layout.
            btnKey[6, 7].Width = 54;
            Canvas.SetLeft(btnKey[6, 7], 616);
            Canvas.SetTop(btnKey[6, 7], row);
            btnKey[6, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 6], 687);
            Canvas.SetTop(btnKey[8, 6], row);
            btnKey[8, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 6], 718);
            Canvas.SetTop(btnKey[9, 6], row);
            btnKey[9, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 6], 750);
            Canvas.SetTop(btnKey[11, 6], row);
            btnKey[11, 6].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Third visual row of the 105 layout at y 192. Unlike the 104 layout, [7,7] is placed here
        /// instead of [7,6], with width 32 and height 52.
        /// </summary>
        private void SetKeyCoordinates_Row3_105()
        {
            int row = 192;

            //iRow2
            btnKey[0, 2].Width = 38;
            Canvas.SetLeft(btnKey[0, 2], 215);
            Canvas.SetTop(btnKey[0, 2], row);
            btnKey[0, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 6], 261);
            Canvas.SetTop(btnKey[1, 6], row);
            btnKey[1, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 7], 292);
            Canvas.SetTop(btnKey[1, 7], row);
            btnKey[1, 7].Visibility = Visibility.Visible;


            Canvas.SetLeft(btnKey[1, 2], 324);
            Canvas.SetTop(btnKey[1, 2], row);
            btnKey[1, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 2], 356);
            Canvas.SetTop(btnKey[2, 2], row);
            btnKey[2, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 2], 387);
            Canvas.SetTop(btnKey[3, 2], row);
            btnKey[3, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 2], 418);
            Canvas.SetTop(btnKey[4, 2], row);
            btnKey[4, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 2], 447);
            Canvas.SetTop(btnKey[5, 2], row);
            btnKey[5, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 2], 478);
            Canvas.SetTop(btnKey[6, 2], row);
            btnKey[6, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 2], 511);
            Canvas.SetTop(btnKey[7, 2], row);
            btnKey[7, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 2], 541);
            Canvas.SetTop(btnKey[8, 2], row);
            btnKey[8, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 2], 569);
            Canvas.SetTop(btnKey[9, 2], row);
            btnKey[9, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 2], 601);
            Canvas.SetTop(btnKey[10, 2], row);
            btnKey[10, 2].Visibility = Visibility.Visible;

            // From y 192, a height of 52 reaches 244, past the next row's top of 224, so this one
            // button covers two visual rows.
            btnKey[7, 7].Width = 32;
            btnKey[7, 7].Height = 52;
            Canvas.SetLeft(btnKey[7, 7], 639);
            Canvas.SetTop(btnKey[7, 7], row);
            btnKey[7, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 7], 687);
            Canvas.SetTop(btnKey[8, 7], row);
            btnKey[8, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 7], 718);
            Canvas.SetTop(btnKey[9, 7], row);
            btnKey[9, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 7], 750);
            Canvas.SetTop(btnKey[11, 7], row);
            btnKey[11, 7].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Fourth visual row of the 105 layout at y 224. It adds [10,3] at x 609, a cell the 104
        /// layout never places. It has no [7,7], because that key was placed in the row above.
        /// </summary>
        private void SetKeyCoordinates_Row4_105()
        {
            int row = 224;

            //iRow3
            btnKey[0, 3].Width = 47;
            Canvas.SetLeft(btnKey[0, 3], 215);
            Canvas.SetTop(btnKey[0, 3], row);
            btnKey[0, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 6], 270);
            Canvas.SetTop(btnKey[2, 6], row);
            btnKey[2, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 7], 300);
            Canvas.SetTop(btnKey[2, 7], row);
            btnKey[2, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 3], 332);
            Canvas.SetTop(btnKey[1, 3], row);
            btnKey[1, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 3], 363);
            Canvas.SetTop(btnKey[2, 3], row);
            btnKey[2, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 3], 395);
            Canvas.SetTop(btnKey[3, 3], row);
            btnKey[3, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 3], 422);
            Canvas.SetTop(btnKey[4, 3], row);
            btnKey[4, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 3], 454);
            Canvas.SetTop(btnKey[5, 3], row);
            btnKey[5, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 3], 483);
            Canvas.SetTop(btnKey[6, 3], row);
            btnKey[6, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 3], 514);
            Canvas.SetTop(btnKey[7, 3], row);
            btnKey[7, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 3], 545);
            Canvas.SetTop(btnKey[8, 3], row);
            btnKey[8, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[9, 3], 577);
            Canvas.SetTop(btnKey[9, 3], row);
            btnKey[9, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 3], 609);
            Canvas.SetTop(btnKey[10, 3], row);
            btnKey[10, 3].Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Fifth visual row of the 105 layout at y 254. [0,4] is only 30 wide here, leaving room
        /// for [3,6] at x 255, another cell the 104 layout does not place.
        /// </summary>
        private void SetKeyCoordinates_Row5_105()
        {
            int row = 254;

            //iRow4
            btnKey[0, 4].Width = 30;
            Canvas.SetLeft(btnKey[0, 4], 215);
            Canvas.SetTop(btnKey[0, 4], row);
            btnKey[0, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 6], 255);
            Canvas.SetTop(btnKey[3, 6], row);
            btnKey[3, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 7], 288);
            Canvas.SetTop(btnKey[3, 7], row);
            btnKey[3, 7].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 4], 317);
            Canvas.SetTop(btnKey[1, 4], row);
            btnKey[1, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[1, 5], 348);
            Canvas.SetTop(btnKey[1, 5], row);
            btnKey[1, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[2, 4], 377);
            Canvas.SetTop(btnKey[2, 4], row);
            btnKey[2, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[3, 4], 410);
            Canvas.SetTop(btnKey[3, 4], row);
            btnKey[3, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[4, 4], 441);
            Canvas.SetTop(btnKey[4, 4], row);
            btnKey[4, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[5, 4], 472);
            Canvas.SetTop(btnKey[5, 4], row);
            btnKey[5, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[6, 4], 500);
            Canvas.SetTop(btnKey[6, 4], row);
            btnKey[6, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[7, 4], 530);
            Canvas.SetTop(btnKey[7, 4], row);
            btnKey[7, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[8, 4], 562);
            Canvas.SetTop(btnKey[8, 4], row);
            btnKey[8, 4].Visibility = Visibility.Visible;


            btnKey[10, 4].Width = 76;
            Canvas.SetLeft(btnKey[10, 4], 594);
            Canvas.SetTop(btnKey[10, 4], row);
            btnKey[10, 4].Visibility = Visibility.Visible;

            // The middle slot of the right-hand group, as in the 104 layout.
            Canvas.SetLeft(btnKey[10, 7], 718);
            Canvas.SetTop(btnKey[10, 7], row);
            btnKey[10, 7].Visibility = Visibility.Visible;

        }
        /// <summary>
        /// Bottom visual row of the 105 layout at y 287. It uses the same cells and widths as the
        /// 104 version, with the long 188-wide button starting at 353 instead of 333.
        /// </summary>
        private void SetKeyCoordinates_Row6_105()
        {
            int row = 287;

            //iRow5
            btnKey[0, 5].Width = 32;
            Canvas.SetLeft(btnKey[0, 5], 215);
            Canvas.SetTop(btnKey[0, 5], row);
            btnKey[0, 5].Visibility = Visibility.Visible;

            btnKey[4, 6].Width = 27;
            Canvas.SetLeft(btnKey[4, 6], 257);
            Canvas.SetTop(btnKey[4, 6], row);
            btnKey[4, 6].Visibility = Visibility.Visible;

            btnKey[4, 7].Width = 29;
            Canvas.SetLeft(btnKey[4, 7], 294);
            Canvas.SetTop(btnKey[4, 7], row);
            btnKey[4, 7].Visibility = Visibility.Visible;

            btnKey[3, 5].Width = 188;
            Canvas.SetLeft(btnKey[3, 5], 353);
            Canvas.SetTop(btnKey[3, 5], row);
            btnKey[3, 5].Visibility = Visibility.Visible;

            btnKey[7, 5].Width = 28;
            Canvas.SetLeft(btnKey[7, 5], 525);
            Canvas.SetTop(btnKey[7, 5], row);
            btnKey[7, 5].Visibility = Visibility.Visible;

            btnKey[8, 5].Width = 30;
            Canvas.SetLeft(btnKey[8, 5], 561);
            Canvas.SetTop(btnKey[8, 5], row);
            // Hidden here as in the 104 layout.
            btnKey[8, 5].Visibility = Visibility.Hidden;

            btnKey[9, 5].Width = 30;
            Canvas.SetLeft(btnKey[9, 5], 601);
            Canvas.SetTop(btnKey[9, 5], row);
            btnKey[9, 5].Visibility = Visibility.Visible;

            btnKey[10, 5].Width = 30;
            Canvas.SetLeft(btnKey[10, 5], 638);
            Canvas.SetTop(btnKey[10, 5], row);
            btnKey[10, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[10, 6], 687);
            Canvas.SetTop(btnKey[10, 6], row);
            btnKey[10, 6].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 5], 718);
            Canvas.SetTop(btnKey[11, 5], row);
            btnKey[11, 5].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[11, 4], 750);
            Canvas.SetTop(btnKey[11, 4], row);
            btnKey[11, 4].Visibility = Visibility.Visible;

        }
        #endregion
        #region set keypad coordinate
        /// <summary>
        /// Places the 17 numeric-keypad buttons of columns 12 to 15 to the right of the main block.
        /// The rows hold 4, 4, 3, 4 and 2 buttons, because two keys span two rows and one spans two
        /// columns.
        /// </summary>
        private void ShowKeyPad_104()
        {
            // row is reused for each keypad row: 165, 197, 229, 259, then 290, the same tops as
            // the 104 main rows.
            int row = 165;
            Canvas.SetLeft(btnKey[12, 4], 785);
            Canvas.SetTop(btnKey[12, 4], row);
            btnKey[12, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 4], 817);
            Canvas.SetTop(btnKey[13, 4], row);
            btnKey[13, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 4], 849);
            Canvas.SetTop(btnKey[14, 4], row);
            btnKey[14, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[15, 4], 879);
            Canvas.SetTop(btnKey[15, 4], row);
            btnKey[15, 4].Visibility = Visibility.Visible;


            row = 197;
            Canvas.SetLeft(btnKey[12, 0], 785);
            Canvas.SetTop(btnKey[12, 0], row);
            btnKey[12, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 0], 816);
            Canvas.SetTop(btnKey[13, 0], row);
            btnKey[13, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 0], 847);
            Canvas.SetTop(btnKey[14, 0], row);
            btnKey[14, 0].Visibility = Visibility.Visible;

            // [15,0] is 54 tall: from y 197 it reaches 251, covering the 229 row as well, so that
            // row has only three buttons.
            btnKey[15, 0].Height = 54;
            Canvas.SetLeft(btnKey[15, 0], 879);
            Canvas.SetTop(btnKey[15, 0], row);
            btnKey[15, 0].Visibility = Visibility.Visible;

            row = 229;
            Canvas.SetLeft(btnKey[12, 1], 785);
            Canvas.SetTop(btnKey[12, 1], row);
            btnKey[12, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 1], 816);
            Canvas.SetTop(btnKey[13, 1], row);
            btnKey[13, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 1], 847);
            Canvas.SetTop(btnKey[14, 1], row);
            btnKey[14, 1].Visibility = Visibility.Visible;

            row = 259;
            Canvas.SetLeft(btnKey[12, 2], 785);
            Canvas.SetTop(btnKey[12, 2], row);
            btnKey[12, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 2], 816);
            Canvas.SetTop(btnKey[13, 2], row);
            btnKey[13, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 2], 847);
            Canvas.SetTop(btnKey[14, 2], row);
            btnKey[14, 2].Visibility = Visibility.Visible;

            // [15,2] likewise spans the 259 and 290 rows from x 880.
            btnKey[15, 2].Height = 54;
            Canvas.SetLeft(btnKey[15, 2], 880);
            Canvas.SetTop(btnKey[15, 2], row);
            btnKey[15, 2].Visibility = Visibility.Visible;


            row = 290;
            // [13,3] is 52 wide and spans two columns, which leaves two buttons in the last row.
            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 785);
            Canvas.SetTop(btnKey[13, 3], row);
            btnKey[13, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 3], 848);
            Canvas.SetTop(btnKey[14, 3], row);
            btnKey[14, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Moves the keypad buttons 21 pixels to the right of their shown places and hides them,
        /// keeping the same sizes as ShowKeyPad_104. A Hidden button takes no clicks, so the keypad
        /// cells cannot be chosen.
        /// </summary>
        private void HideKeyPad_104()
        {
            int row = 165;
            Canvas.SetLeft(btnKey[12, 4], 806);
            Canvas.SetTop(btnKey[12, 4], row);
            btnKey[12, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 4], 838);
            Canvas.SetTop(btnKey[13, 4], row);
            btnKey[13, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 4], 870);
            Canvas.SetTop(btnKey[14, 4], row);
            btnKey[14, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[15, 4], 900);
            Canvas.SetTop(btnKey[15, 4], row);
            btnKey[15, 4].Visibility = Visibility.Hidden;


            row = 197;
            Canvas.SetLeft(btnKey[12, 0], 806);
            Canvas.SetTop(btnKey[12, 0], row);
            btnKey[12, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 0], 837);
            Canvas.SetTop(btnKey[13, 0], row);
            btnKey[13, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 0], 868);
            Canvas.SetTop(btnKey[14, 0], row);
            btnKey[14, 0].Visibility = Visibility.Hidden;

            btnKey[15, 0].Height = 54;
            Canvas.SetLeft(btnKey[15, 0], 900);
            Canvas.SetTop(btnKey[15, 0], row);
            btnKey[15, 0].Visibility = Visibility.Hidden;

            row = 229;
            Canvas.SetLeft(btnKey[12, 1], 806);
            Canvas.SetTop(btnKey[12, 1], row);
            btnKey[12, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 1], 837);
            Canvas.SetTop(btnKey[13, 1], row);
            btnKey[13, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 1], 868);
            Canvas.SetTop(btnKey[14, 1], row);
            btnKey[14, 1].Visibility = Visibility.Hidden;

            row = 259;
            Canvas.SetLeft(btnKey[12, 2], 806);
            Canvas.SetTop(btnKey[12, 2], row);
            btnKey[12, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 2], 837);
            Canvas.SetTop(btnKey[13, 2], row);
            btnKey[13, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 2], 868);
            Canvas.SetTop(btnKey[14, 2], row);
            btnKey[14, 2].Visibility = Visibility.Hidden;

            btnKey[15, 2].Height = 54;
            Canvas.SetLeft(btnKey[15, 2], 901);
            Canvas.SetTop(btnKey[15, 2], row);
            btnKey[15, 2].Visibility = Visibility.Hidden;


            row = 290;
            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 806);
            Canvas.SetTop(btnKey[13, 3], row);
            btnKey[13, 3].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 3], 869);
            Canvas.SetTop(btnKey[14, 3], row);
            btnKey[14, 3].Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Same 17 keypad cells as ShowKeyPad_104, but on the 105 row tops (160, 192, 224, 254,
        /// 287) and about 4 pixels further right.
        /// </summary>
        private void ShowKeyPad_105()
        {
            // The tall and wide keypad keys keep the same sizes as in the 104 version.
            int row = 160;
            Canvas.SetLeft(btnKey[12, 4], 789);
            Canvas.SetTop(btnKey[12, 4], row);
            btnKey[12, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 4], 821);
            Canvas.SetTop(btnKey[13, 4], row);
            btnKey[13, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 4], 853);
            Canvas.SetTop(btnKey[14, 4], row);
            btnKey[14, 4].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[15, 4], 883);
            Canvas.SetTop(btnKey[15, 4], row);
            btnKey[15, 4].Visibility = Visibility.Visible;


            row = 192;
            Canvas.SetLeft(btnKey[12, 0], 789);
            Canvas.SetTop(btnKey[12, 0], row);
            btnKey[12, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 0], 820);
            Canvas.SetTop(btnKey[13, 0], row);
            btnKey[13, 0].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 0], 851);
            Canvas.SetTop(btnKey[14, 0], row);
            btnKey[14, 0].Visibility = Visibility.Visible;

            btnKey[15, 0].Height = 54;
            Canvas.SetLeft(btnKey[15, 0], 883);
            Canvas.SetTop(btnKey[15, 0], row);
            btnKey[15, 0].Visibility = Visibility.Visible;

            row = 224;
            Canvas.SetLeft(btnKey[12, 1], 789);
            Canvas.SetTop(btnKey[12, 1], row);
            btnKey[12, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 1], 820);
            Canvas.SetTop(btnKey[13, 1], row);
            btnKey[13, 1].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 1], 851);
            Canvas.SetTop(btnKey[14, 1], row);
            btnKey[14, 1].Visibility = Visibility.Visible;

            row = 254;
            Canvas.SetLeft(btnKey[12, 2], 789);
            Canvas.SetTop(btnKey[12, 2], row);
            btnKey[12, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[13, 2], 820);
            Canvas.SetTop(btnKey[13, 2], row);
            btnKey[13, 2].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 2], 851);
            Canvas.SetTop(btnKey[14, 2], row);
            btnKey[14, 2].Visibility = Visibility.Visible;

            btnKey[15, 2].Height = 54;
            Canvas.SetLeft(btnKey[15, 2], 884);
            Canvas.SetTop(btnKey[15, 2], row);
            btnKey[15, 2].Visibility = Visibility.Visible;


            row = 287;
            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 789);
            Canvas.SetTop(btnKey[13, 3], row);
            btnKey[13, 3].Visibility = Visibility.Visible;

            Canvas.SetLeft(btnKey[14, 3], 852);
            Canvas.SetTop(btnKey[14, 3], row);
            btnKey[14, 3].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides the keypad cells. The x positions match HideKeyPad_104, but the row tops here are
        /// 120, 152, 184, 214 and 247, different from both the shown 105 tops and the 104 hidden
        /// tops.
        /// </summary>
        private void HideKeyPad_105()
        {
            int row = 120;
            Canvas.SetLeft(btnKey[12, 4], 806);
            Canvas.SetTop(btnKey[12, 4], row);
            btnKey[12, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 4], 838);
            Canvas.SetTop(btnKey[13, 4], row);
            btnKey[13, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 4], 870);
            Canvas.SetTop(btnKey[14, 4], row);
            btnKey[14, 4].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[15, 4], 900);
            Canvas.SetTop(btnKey[15, 4], row);
            btnKey[15, 4].Visibility = Visibility.Hidden;


            row = 152;
            Canvas.SetLeft(btnKey[12, 0], 806);
            Canvas.SetTop(btnKey[12, 0], row);
            btnKey[12, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 0], 837);
            Canvas.SetTop(btnKey[13, 0], row);
            btnKey[13, 0].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 0], 868);
            Canvas.SetTop(btnKey[14, 0], row);
            btnKey[14, 0].Visibility = Visibility.Hidden;

            btnKey[15, 0].Height = 54;
            Canvas.SetLeft(btnKey[15, 0], 900);
            Canvas.SetTop(btnKey[15, 0], row);
            btnKey[15, 0].Visibility = Visibility.Hidden;

            row = 184;
            Canvas.SetLeft(btnKey[12, 1], 806);
            Canvas.SetTop(btnKey[12, 1], row);
            btnKey[12, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 1], 837);
            Canvas.SetTop(btnKey[13, 1], row);
            btnKey[13, 1].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 1], 868);
            Canvas.SetTop(btnKey[14, 1], row);
            btnKey[14, 1].Visibility = Visibility.Hidden;

            row = 214;
            Canvas.SetLeft(btnKey[12, 2], 806);
            Canvas.SetTop(btnKey[12, 2], row);
            btnKey[12, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[13, 2], 837);
            Canvas.SetTop(btnKey[13, 2], row);
            btnKey[13, 2].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 2], 868);
            Canvas.SetTop(btnKey[14, 2], row);
            btnKey[14, 2].Visibility = Visibility.Hidden;

            btnKey[15, 2].Height = 54;
            Canvas.SetLeft(btnKey[15, 2], 901);
            Canvas.SetTop(btnKey[15, 2], row);
            btnKey[15, 2].Visibility = Visibility.Hidden;


            row = 247;
            btnKey[13, 3].Width = 52;
            Canvas.SetLeft(btnKey[13, 3], 806);
            Canvas.SetTop(btnKey[13, 3], row);
            btnKey[13, 3].Visibility = Visibility.Hidden;

            Canvas.SetLeft(btnKey[14, 3], 869);
            Canvas.SetTop(btnKey[14, 3], row);
            btnKey[14, 3].Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Rebuilds the hover tooltip of one cell from the shared KeyAssignment arrays. The title
        /// is always the key's label, and the content shows what the key is set to under its
        /// iSelectedMode. Each call makes a new ToolTip and assigns it to the button. Any exception
        /// is logged and leaves the previous tooltip on the button.
        /// </summary>
        public void updateSelectedMode(int iCol, int iRow)
        {
            try
            {
                // Only upper bounds are checked; a negative index throws at the first array lookup
                // and ends in the catch.
                if (iCol >= COL || iRow >= ROW) return;
                ToolTip tipKey = new ToolTip();
                tipKey.Style = FindResource("TooltipStyle_101x100_Up_Black") as Style;
                // ApplyTemplate has to run before Template.FindName, because the named Title and
                // Content parts exist only once the template is applied to this ToolTip.
                tipKey.ApplyTemplate();
                TextBlock txtTipTitle = tipKey.Template.FindName("Title", tipKey) as TextBlock;
                txtTipTitle.Text = ConvertKeyName(iCol, iRow);  //Sub-Title Text Block in Black Tooltip Up

                TextBlock txtTipContent = tipKey.Template.FindName("Content", tipKey) as TextBlock;
                // Modes that look up a name table (2, 5, 6) need an index of 0 or more. For
                // example, mode 5 with iMultimedia -1 throws, so the old tooltip stays. A mode
                // outside 0 to 7 leaves the content as the template sets it.
                switch (KeyAssignment.getInstance().iSelectedMode[iCol, iRow])
                {
                    case 0:
                        txtTipContent.Text = ConvertKeyName(iCol, iRow);
                        break;
                    case 1:
                        txtTipContent.Text = KeyAssignment.getInstance().strKbFunc[iCol, iRow];
                        break;
                    case 2:
                        txtTipContent.Text = KeyTable.MOUSE_NAME[KeyAssignment.getInstance().iMsFunc[iCol, iRow]];
                        break;
                    case 3:
                        txtTipContent.Text = KeyAssignment.getInstance().strAssignedMacroName[iCol, iRow];
                        break;
                    // Launch (4) and disable (7) show a fixed label from KEY_ASSIGNMENT_MODE, not
                    // the stored program, website or state.
                    case 4:
                        txtTipContent.Text = KeyTable.KEY_ASSIGNMENT_MODE[4];
                        break;
                    case 5:
                        txtTipContent.Text = KeyTable.MULTIMEDIA[KeyAssignment.getInstance().iMultimedia[iCol, iRow]];
                        break;
                    case 6:
                        txtTipContent.Text = KeyTable.WINDOWS_SHORTCUTS[KeyAssignment.getInstance().iWindowsShortcuts[iCol, iRow]];
                        break;
                    case 7:
                        txtTipContent.Text = KeyTable.KEY_ASSIGNMENT_MODE[7];
                        break;
                }
                // The new ToolTip replaces the old one; the tipKey array entry from MakeKey is no
                // longer attached to this button.
                btnKey[iCol, iRow].ToolTip = tipKey;
            }
            catch (Exception ex)
            {
                Customize.OutputDebugString("[CybeLio][Customize][updateSelectedMode] Exception: " + ex.Message.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Copies one cell's edited values from the KeyAssignment arrays into m_keyAssignmentInfo
        /// as strings, the reverse of reloadProfile. It changes only memory; WriteProfile in
        /// SaveThread writes the file afterwards. SaveThread calls it after execueChange, because
        /// execueChange still reads the cell's previous macro slot from this entry.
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
        /// Prepares a cell for a new mode iKeyMode. It first undoes device state that the new mode
        /// replaces, then clears every field group except the one that belongs to iKeyMode. For
        /// example, with iKeyMode 3 the macro fields stay while keyboard, mouse, launch,
        /// multimedia, shortcut and disable are reset. iSelectedMode is not changed here.
        /// </summary>
        private void emptyKeyAssignment(int iKeyMode, int i, int j)
        {
            // For modes 0, 3 and 6, a key remapped by keyboard, mouse or multimedia, or disabled,
            // is sent 0xff, the same value LoadDefaultThread sends to every key.
            if (iKeyMode == 0 || iKeyMode == 3 || iKeyMode == 6)
            {
                if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1 || KeyAssignment.getInstance().iMsFuncKeyCode[i, j] != -1 || KeyAssignment.getInstance().iMultimediaKeyCode[i, j] != -1 || KeyAssignment.getInstance().iDisable[i, j] > 0)
                    Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xff);
            }

            // For modes 0, 1, 2, 5 and 7, any assigned macro slot and any Windows shortcut slot
            // (SIZE_MACRO_EACH_PROFILE - 1 - index) are cancelled. Mode 4 is in neither list, so
            // it makes no device calls.
            if (iKeyMode == 0 || iKeyMode == 1 || iKeyMode == 2 || iKeyMode == 5 || iKeyMode == 7)
            {
                if (KeyAssignment.getInstance().iAssignedMacro[i, j] != -1)
                    Interface.getInstance().cancelMacro(KeyAssignment.getInstance().iAssignedMacro[i, j]);
                if (KeyAssignment.getInstance().iWindowsShortcuts[i, j] != -1)
                    Interface.getInstance().cancelMacro(getInstance().SIZE_MACRO_EACH_PROFILE - 1 - KeyAssignment.getInstance().iWindowsShortcuts[i, j]);
            }

            // Cleared values are -1 for numbers, empty text for names, and 0 for iDisable, the
            // same values rewriteProfile writes to the profile.
            if (iKeyMode != 1)
            {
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
                KeyAssignment.getInstance().iDisable[i, j] = 0;
            }
        }

        /// <summary>
        /// Sends one cell's selected mode to the device through Interface. It does not undo the
        /// previous assignment itself; SaveThread resets the keys to 0xff first. Modes 0 and 4 send
        /// nothing, and a mode without a valid value, such as a keyboard code of -1, is skipped.
        /// </summary>
        private void execueChange(int i, int j)
        {
            // Only upper bounds are checked; SaveThread passes loop indices that start at 0.
            if (i >= COL || j >= ROW) return;

            switch (KeyAssignment.getInstance().iSelectedMode[i, j])
            {
                case 0:
                    break;
                case 1:     //Keyboard function
                    if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1)
                    {
                        // The cell's own code from KEY_CODE is remapped to the chosen key code.
                        int iKeyCode = KeyTable.KEY_CODE[i, j];
                        int iNewKeyCode = KeyAssignment.getInstance().iKbFuncKeyCode[i, j];
                        Interface.getInstance().changeKey(iKeyCode, iNewKeyCode);
                    }
                    break;
                case 2:     //Mouse function
                    // The mouse choice is tested on iMsFunc, but the code sent is iMsFuncKeyCode.
                    if (KeyAssignment.getInstance().iMsFunc[i, j] >= 0)
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], KeyAssignment.getInstance().iMsFuncKeyCode[i, j]);
                    }
                    break;
                case 3:     //Macro
                    if (KeyAssignment.getInstance().iAssignedMacro[i, j] >= 0)
                    {
                        // Macro files are read from a fixed folder under the user's Documents
                        // folder, named after the macro with a .GMAC extension. If the file does
                        // not exist, nothing is sent for this cell.
                        string strMacroFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro\\";
                        if (File.Exists(strMacroFolder + KeyAssignment.getInstance().strAssignedMacroName[i, j] + ".GMAC"))
                        {
                            // Carriage returns become spaces, outer whitespace is trimmed, and the
                            // text is split on line feeds. For example, a, CR, LF, b, CR, LF
                            // becomes the two lines "a " and "b".
                            string[] macro = File.ReadAllText(strMacroFolder + KeyAssignment.getInstance().strAssignedMacroName[i, j] + ".GMAC").Replace('\r', ' ').Trim().Split(new char[] { '\n' });
                            int iMacro = KeyAssignment.getInstance().iAssignedMacro[i, j];
                            // Cancels the slot stored in the profile entry, which still holds the
                            // previous value because saveChange has not yet run for this cell. The
                            // new macro is then written to slot iMacro.
                            Interface.getInstance().cancelMacro(Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacro));
                            Interface.getInstance().setMacro(iMacro, i, j, macro);
                        }
                    }
                    break;
                // A launch key sends nothing to the device; SaveThread records launch keys in
                // bLaunch instead.
                case 4:     //Launch
                    break;
                case 5:     //Multimedia
                    if (KeyAssignment.getInstance().iMultimedia[i, j] >= 0)
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], KeyAssignment.getInstance().iMultimediaKeyCode[i, j]);
                    }
                    break;
                case 6:     //Windows shortcuts
                    if (KeyAssignment.getInstance().iWindowsShortcuts[i, j] >= 0)
                    {
                        string[] shortcut = null;
                        // Each entry is one step: Press or Release with a key name and its Windows
                        // virtual-key code, or a Delay of 10. The six indices build Win+D,
                        // Alt+Tab, Alt+F4, Ctrl+X, Ctrl+C and Ctrl+V. An index above 5 leaves
                        // shortcut null, and that null is passed to setMacro.
                        switch (KeyAssignment.getInstance().iWindowsShortcuts[i, j])
                        {
                            case 0:
                                shortcut = new string[] { "Press,L-Win,91", "Delay,10 ", "Press,D,68", "Release,D,68", "Delay,10 ", "Release,L-Win,91", "1" };
                                break;
                            case 1:
                                shortcut = new string[] { "Press,L-Alt,164", "Delay,10 ", "Press,Tab,9", "Delay,10 ", "Release,Tab,9", "Release,L-Alt,164", "1" };
                                break;
                            case 2:
                                shortcut = new string[] { "Press,L-Alt,164", "Delay,10 ", "Press,F4,115", "Release,F4,115", "Delay,10 ", "Release,L-Alt,164", "1" };
                                break;
                            case 3:
                                shortcut = new string[] { "Press,L-Ctrl,162", "Delay,10 ", "Press,X,88", "Release,X,88", "Delay,10 ", "Release,L-Ctrl,162", "1" };
                                break;
                            case 4:
                                shortcut = new string[] { "Press,L-Ctrl,162", "Delay,10 ", "Press,C,67", "Release,C,67", "Delay,10 ", "Release,L-Ctrl,162", "1" };
                                break;
                            case 5:
                                shortcut = new string[] { "Press,L-Ctrl,162", "Delay,10 ", "Press,V,86", "Release,V,86", "Delay,10 ", "Release,L-Ctrl,162", "1" };
                                break;
                        }
                        // Shortcut slots count down from the end: index 0 takes slot
                        // SIZE_MACRO_EACH_PROFILE - 1 and index 5 takes SIZE_MACRO_EACH_PROFILE -
                        // 6. emptyKeyAssignment cancels the same slots.
                        Interface.getInstance().setMacro(SIZE_MACRO_EACH_PROFILE - 1 - KeyAssignment.getInstance().iWindowsShortcuts[i, j], i, j, shortcut);
                    }
                    break;
                case 7:     //Disable
                    if (KeyAssignment.getInstance().iSelectedMode[i, j] == 7)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0);
                    break;
            }
        }

        #region 

        /// <summary>
        /// Resets one profile entry to an empty assignment: "-1" in every numeric field except
        /// disable and mode, which become "0", and empty text for the names, program and website.
        /// LoadDefaultThread calls it just before reloadProfile copies the entry into the arrays.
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
        /// Copies one profile entry back into the KeyAssignment arrays, parsing numbers with
        /// Convert.ToInt32. The conversions are the same as in LoadProfile, but for one cell and
        /// without the null check, so the entry must exist.
        /// </summary>
        private void reloadProfile(int i, int j)
        {
            //Update key assignment variables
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


        /// <summary>
        /// Shows the hand cursor while the mouse is over any key button. The cursor is set on the
        /// whole control, and OnMouseLeave restores the arrow.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = System.Windows.Input.Cursors.Hand;
            }
            catch (Exception ex)
            {
                Customize.OutputDebugString("[CybeLio][Customize][OnMouseEnter] Exception: " + ex.Message.ToString());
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
                Customize.OutputDebugString("[CybeLio][Customize][OnMouseLeave] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Worker for the Default button. It clears every macro slot and key remap on the device,
        /// resets every profile entry and the matching arrays, saves the profile and tells the
        /// agent. Only then does it clear the popup's fields and the tooltips on the UI thread. It
        /// runs off the UI thread, so it touches no WPF element before the Dispatcher callback.
        /// </summary>
        private void LoadDefaultThread()
        {
            int i = 0;
            // Every slot from 0 to SIZE_MACRO_EACH_PROFILE - 1 is cancelled, including the Windows
            // shortcut slots at the end.
            for (; i < SIZE_MACRO_EACH_PROFILE; i++)
            {
                Interface.getInstance().cancelMacro(i);
            }

            i = 0;
            for (; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    // Cells whose KEY_CODE is 0 get no device call, but their profile entries are
                    // still reset below.
                    if (KeyTable.KEY_CODE[i, j] != 0)   //Accepts all KB values
                    {
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xff);
                    }

                    // rewriteProfile has to come first so that reloadProfile copies the reset
                    // values into the arrays.
                    rewriteProfile(i, j);
                    reloadProfile(i, j);
                }
            }

            // The file is written once, after all 128 entries are reset.
            XmlHelper.getInstance().WriteProfile(MainPage.getInstance().iProfileIndex, m_keyAssignmentInfo);

            SendDataToAgent.getInstance().SendCopyData(0x7005, MainPage.getInstance().iProfileIndex.ToString());

            //UI Thread
            ThreadPool.QueueUserWorkItem(o =>
            {
                // WPF elements can be changed only on the UI thread, so every control update goes
                // through Dispatcher.BeginInvoke. The thread-pool item only queues that call.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    for (int j = 0; j < COL; j++)
                    {
                        for (int k = 0; k < ROW; k++)
                        {
                            updateSelectedMode(j, k);
                        }
                    }

                    // The popup's inputs are cleared so they do not show values from before the
                    // reset.
                    Customize_KeyAssignment.getInstance().tbKeyboardFunc.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().cbMouseFunc.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().rbLaunchPro.IsChecked = false;
                    Customize_KeyAssignment.getInstance().rbLaunchWeb.IsChecked = false;
                    Customize_KeyAssignment.getInstance().cbAssignMacro.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().tbProgramPath.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().tbWebUrl.Text = string.Empty;
                    Customize_KeyAssignment.getInstance().cbMultimedia.SelectedIndex = -1;
                    Customize_KeyAssignment.getInstance().cbWinShortcut.SelectedIndex = -1;
                    // Nothing is left to save after the reset, so Save is disabled and the overlay
                    // hidden.
                    btnSave.IsEnabled = false;
                    Loadinganimation.Visibility = Visibility.Hidden;

                }));

            });
        }
        /// <summary>
        /// Worker for the Save button, in two passes over all 128 cells. The first pass sends 0xff
        /// to each key that has a remap, launch, disable, macro or shortcut, either in the edited
        /// arrays or in the saved profile, so old assignments are cleared before new ones go out.
        /// The second pass applies each cell with execueChange and copies it into the profile with
        /// saveChange. The profile is then written and the agent notified.
        /// </summary>
        private void SaveThread()
        {
            bool bLaunch = false;
            int i = 0;
            for (i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    // Records whether any cell is in launch mode, which adds a second agent
                    // message at the end.
                    if (KeyAssignment.getInstance().iSelectedMode[i, j] == 4) bLaunch = true;   //Launch

                    // Both the edited arrays and the saved launch value are checked. A key that
                    // had a launch in the profile but now has another mode is therefore still
                    // reset.
                    if (KeyAssignment.getInstance().iKbFuncKeyCode[i, j] != -1 || KeyAssignment.getInstance().iMsFuncKeyCode[i, j] != -1 || KeyAssignment.getInstance().iLaunch[i, j] != -1 || m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strLaunch != "-1" || KeyAssignment.getInstance().iDisable[i, j] > 0)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xff);


                    // Macro and shortcut checks read the saved profile entry, not the edited
                    // arrays.
                    int iAssignedMacro = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strAssignedMacro);
                    if (iAssignedMacro != -1)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xff);

                    // A saved shortcut index also resets the key. Its macro slot is written again
                    // by execueChange only if the cell is still in mode 6.
                    int iWindowsShort = Convert.ToInt32(m_keyAssignmentInfo.keyAssignmentList[ROW * i + j].strWindowsShortcuts);
                    if (iWindowsShort != -1)
                        Interface.getInstance().changeKey(KeyTable.KEY_CODE[i, j], 0xff);
                }
            }

            i = 0;
            for (i = 0; i < COL; i++)
            {
                for (int j = 0; j < ROW; j++)
                {
                    // execueChange must run before saveChange, because execueChange cancels the
                    // macro slot still recorded in the profile entry, which saveChange then
                    // overwrites.
                    execueChange(i, j);
                    saveChange(i, j);
                }
            }

            XmlHelper.getInstance().WriteProfile(MainPage.getInstance().iProfileIndex, m_keyAssignmentInfo);

            SendDataToAgent.getInstance().SendCopyData(0x7005, MainPage.getInstance().iProfileIndex.ToString());
            // If any launch key is present, the same profile message is sent a second time.
            if (bLaunch)
                SendDataToAgent.getInstance().SendCopyData(0x7005, MainPage.getInstance().iProfileIndex.ToString());


            //UI Thread
            ThreadPool.QueueUserWorkItem(o =>
            {
                // Back on the UI thread, Save is disabled until the next edit and the overlay is
                // hidden.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    btnSave.IsEnabled = false;
                    Loadinganimation.Visibility = Visibility.Hidden;
                }));

            });
        }

        /// <summary>
        /// One click handler for Save, Default and all 128 key buttons, told apart by comparing
        /// sender. Save and Default first update the two gaming-mode options in the agent and the
        /// INI file on the UI thread, then hand the device work to a new thread. A key button opens
        /// the assignment popup for its cell.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == btnSave)//Save button pressed
                {
                    //ELVAVEL gaming mode
                    if (ckAltF4.IsChecked == true)
                    {
                        // Agent message 0x7002 goes with the AltF4 setting and 0x7001 with AltTab,
                        // each carrying "1" or "0". The same value is stored in the GAMING MODE
                        // section of the INI file, which LoadProfile reads back.
                        SendDataToAgent.getInstance().SendCopyData(0x7002, "1");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "1");
                    }
                    else
                    {
                        SendDataToAgent.getInstance().SendCopyData(0x7002, "0");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "0");
                    }
                    if (ckAltTab.IsChecked == true)
                    {
                        SendDataToAgent.getInstance().SendCopyData(0x7001, "1");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "1");
                    }
                    else
                    {
                        SendDataToAgent.getInstance().SendCopyData(0x7001, "0");
                        IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "0");
                    }

                    // The overlay is shown before the worker starts; SaveThread hides it again
                    // through the Dispatcher.
                    Loadinganimation.Visibility = Visibility.Visible;

                    // A separate thread keeps the device calls and the file write off the UI
                    // thread.
                    Thread TheThread = new Thread(new ThreadStart(SaveThread));
                    TheThread.Start();
                }
                else if (sender == btnDefault)  //Default button pressed
                {
                    ckAltF4.IsChecked = false;
                    ckAltTab.IsChecked = false;
                    bAltF4 = false;
                    bAltTab = false;
                    bFan = false;
                    bWin = false;
                    // All four gaming-mode messages, 0x7001 to 0x7004, are sent with "0", but only
                    // AltF4 and AltTab are stored in the INI file.
                    SendDataToAgent.getInstance().SendCopyData(0x7002, "0");
                    SendDataToAgent.getInstance().SendCopyData(0x7001, "0");
                    SendDataToAgent.getInstance().SendCopyData(0x7004, "0");
                    SendDataToAgent.getInstance().SendCopyData(0x7003, "0");
                    IniHelper.getInstance().setProfile("GAMING MODE", "AltF4", "0");
                    IniHelper.getInstance().setProfile("GAMING MODE", "AltTab", "0");

                    // The thread starts before the overlay is shown. Its hide is queued through
                    // the Dispatcher and cannot run until this handler returns, so the overlay
                    // still ends hidden.
                    Thread thread = new Thread(new ThreadStart(LoadDefaultThread));
                    thread.Start();

                    Loadinganimation.Visibility = Visibility.Visible;
                }
                else
                {
                    // The mask behind the popup is shown for any click that is neither Save nor
                    // Default, whether or not a key button matches.
                    ImPopup_mask.Visibility = Visibility.Visible;
                    int iCount = 0;
                    for (int i = 0; i < COL; i++)
                    {
                        for (int j = 0; j < ROW; j++)
                        {
                            // Linear search over all cells. The break leaves only the inner loop;
                            // the outer loop keeps going but finds no second match.
                            if (sender == btnKey[i, j])
                            {
                                // The popup receives the cell's label for the current layout and
                                // its column and row.
                                Customize_KeyAssignment.getInstance().SetKeyInfo(ConvertKeyName(i, j), i, j);//Init info of pop up
                                Customize_KeyAssignment.getInstance().ShowDialog();//Display popup
                                break;
                            }
                            iCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Customize.OutputDebugString("[CybeLio][Customize][OnClick] Exception: " + ex.Message.ToString());
            }
        }

        

        /// <summary>
        /// Enables Save when called for either gaming-mode checkbox; other senders are ignored.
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
            catch (Exception ex)
            {
                Customize.OutputDebugString("[CybeLio][Customize][OnCheck] Exception: " + ex.Message.ToString());
            }
        }
    }
}
