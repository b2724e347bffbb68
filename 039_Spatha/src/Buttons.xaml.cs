/*
 * Lets the user remap fourteen mouse buttons, eight top and six side, and write the mapping to a
 * HID device. LoadButtonSetting decodes the profile's two byte arrays, or a macro name kept in an
 * INI file, into a KeyAssignment dialog and a display name per button, then refreshes the numbered
 * labels. Clicking a label sets KeySelection and opens that button's dialog, and GetKeyNmae
 * records the choice. Save runs SaveChanged, which sends reports per button (or a default mapping
 * after Default), and save_profile copies each action into MainPage's current profile. keyname and
 * keyAssignment share one index per button, while the byte arrays use a different slot order.
 */
namespace Spatha
{
	///
	/// Buttons.xaml 的互動邏輯
	///
	using System;
	using System.Windows;
	using System.IO;
	using System.Windows.Controls;
	using System.Collections;


	using SPATHALib;

	public partial class Buttons
	{
		ArrayList[] DeviceTemp = HIDFunction.ListForHidDevice();

		/// <summary>
		/// Index (0–13) of the button whose dialog is open. Button_Click sets it before ShowDialog,
		/// and GetKeyNmae writes keyname at this index, so GetKeyNmae must not run while the value
		/// is still the initial -1.
		/// </summary>
		int KeySelection = -1;

		/// <summary>
		/// Device path copied from DeviceInfo at the start of each SaveChanged; null means no
		/// device, and then nothing is written.
		/// </summary>
		string strDevicePath;
		/// <summary>
		/// Top buttons are decoded from the first byte array and side buttons from the second;
		/// together they give the 14 entries of keyAssignment and keyname.
		/// </summary>
		const int NUMBER_OF_TOP_BUTTONS = 8;
		const int NUMBER_OF_SIDE_BUTTONS = 6;
		/// <summary>
		/// Set by the Default button; while true, SaveChanged writes the identity mouse mapping
		/// instead of the dialogs' choices. It is cleared after a save, when the page becomes
		/// visible, and on any click that matches no known sender.
		/// </summary>
		bool m_bLoadDefault;


		/// <summary>
		/// Single shared page; both getInstance and the constructor assign it, so the most recently
		/// constructed Buttons is the one returned.
		/// </summary>
		private static Buttons m_instance;

		/// <summary>
		/// One dialog per button, indexed like keyname. It holds the selected function and its
		/// sub-choice, which SaveChanged turns into device reports. CreateKeyAssignment fills it,
		/// so entries stay null until the constructor reaches that step.
		/// </summary>
		public KeyAssignment[] keyAssignment = new KeyAssignment[NUMBER_OF_TOP_BUTTONS + NUMBER_OF_SIDE_BUTTONS];
		/// <summary>
		/// Display name per button (a key table name, a macro name, a keyboard combination or
		/// "DISABLE"), used as the lookup key for the localized label text. During decoding, a null
		/// entry marks a button that has not yet been named.
		/// </summary>
		string[] keyname = new string[NUMBER_OF_TOP_BUTTONS + NUMBER_OF_SIDE_BUTTONS];


		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		public static extern void OutputDebugString(string message);

		/// <summary>
		/// Creates the page on first use; because the constructor also assigns m_instance, a page
		/// built any other way also becomes the shared one.
		/// </summary>
		public static Buttons getInstance()
		{
		    if (m_instance == null)
		        m_instance = new Buttons();

		    return m_instance;
		}

		/// <summary>
		/// The order matters: first the event hook and the instance, then the 14 dialogs that
		/// Button_Click and LoadButtonSetting index into, then the label numbering. Any exception
		/// here is caught and dropped, so the steps after the failing one are skipped without
		/// notice.
		/// </summary>
		public Buttons()
		{
			try
			{
				this.InitializeComponent();

				this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this._IsVisibleChanged);

				m_instance = this;

				CreateKeyAssignment();
				CreateLabelButton();
				// Save starts disabled; the Default button enables it.
				BtnSave.IsEnabled = false;
			}
			catch(Exception e)
			{

			}
		}

		/// <summary>
		/// Shows the canvas for whichever area radio is checked. Both canvases are hidden first, so
		/// when neither radio is checked, neither canvas shows.
		/// </summary>
		private void Area_Checked(object sender, RoutedEventArgs e)
		{
			CvMouseTop.Visibility = Visibility.Hidden;
			CvMouseSide.Visibility = Visibility.Hidden;


			if (RBtnTop.IsChecked == true)
			{
				CvMouseTop.Visibility = Visibility.Visible;
			}
			else if (RBtnSide.IsChecked == true)
			{
				CvMouseSide.Visibility = Visibility.Visible;
			}

		}

		/// <summary>
		/// Numbers each big label button 1–14 through the TbSerialNumber text block inside its
		/// template, then sets its content to the localized keyname entry one below its number
		/// (label 1 shows keyname[0]).
		/// </summary>
		private void CreateLabelButton_Big()
		{
			try
			{
				// FindName searches the applied template. If it yields null, the as-cast gives
				// null and setting Text throws; the catch below then leaves this label and all
				// later ones unchanged.
				TextBlock TB1 = BtnBigLabelButton1.Template.FindName("TbSerialNumber", BtnBigLabelButton1) as TextBlock;
				TB1.Text = "1";
				TextBlock TB2 = BtnBigLabelButton2.Template.FindName("TbSerialNumber", BtnBigLabelButton2) as TextBlock;
				TB2.Text = "2";
				TextBlock TB3 = BtnBigLabelButton3.Template.FindName("TbSerialNumber", BtnBigLabelButton3) as TextBlock;
				TB3.Text = "3";
				TextBlock TB4 = BtnBigLabelButton4.Template.FindName("TbSerialNumber", BtnBigLabelButton4) as TextBlock;
				TB4.Text = "4";
				TextBlock TB5 = BtnBigLabelButton5.Template.FindName("TbSerialNumber", BtnBigLabelButton5) as TextBlock;
				TB5.Text = "5";
				TextBlock TB6 = BtnBigLabelButton6.Template.FindName("TbSerialNumber", BtnBigLabelButton6) as TextBlock;
				TB6.Text = "6";
				TextBlock TB7 = BtnBigLabelButton7.Template.FindName("TbSerialNumber", BtnBigLabelButton7) as TextBlock;
				TB7.Text = "7";
				TextBlock TB8 = BtnBigLabelButton8.Template.FindName("TbSerialNumber", BtnBigLabelButton8) as TextBlock;
				TB8.Text = "8";
				TextBlock TB9 = BtnBigLabelButton9.Template.FindName("TbSerialNumber", BtnBigLabelButton9) as TextBlock;
				TB9.Text = "9";
				TextBlock TB10 = BtnBigLabelButton10.Template.FindName("TbSerialNumber", BtnBigLabelButton10) as TextBlock;
				TB10.Text = "10";
				TextBlock TB11 = BtnBigLabelButton11.Template.FindName("TbSerialNumber", BtnBigLabelButton11) as TextBlock;
				TB11.Text = "11";
				TextBlock TB12 = BtnBigLabelButton12.Template.FindName("TbSerialNumber", BtnBigLabelButton12) as TextBlock;
				TB12.Text = "12";
				TextBlock TB13 = BtnBigLabelButton13.Template.FindName("TbSerialNumber", BtnBigLabelButton13) as TextBlock;
				TB13.Text = "13";
				TextBlock TB14 = BtnBigLabelButton14.Template.FindName("TbSerialNumber", BtnBigLabelButton14) as TextBlock;
				TB14.Text = "14";

				// Content comes from keyname, so it reflects the last LoadButtonSetting or
				// SaveChanged; before any load the language lookup receives whatever keyname
				// holds, including null.
				BtnBigLabelButton1.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[0]));
				BtnBigLabelButton2.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[1]));
				BtnBigLabelButton3.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[2]));
				BtnBigLabelButton4.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[3]));
				BtnBigLabelButton5.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[4]));
				BtnBigLabelButton6.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[5]));
				BtnBigLabelButton7.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[6]));
				BtnBigLabelButton8.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[7]));
				BtnBigLabelButton9.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[8]));
				BtnBigLabelButton10.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[9]));
				BtnBigLabelButton11.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[10]));
				BtnBigLabelButton12.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[11]));
				BtnBigLabelButton13.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[12]));
				BtnBigLabelButton14.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[13]));

			}
			catch (Exception e)
			{

			}
		}

		/// <summary>
		/// Numbers the small label buttons the same way as the big ones but leaves their content
		/// alone; Button_Click treats small button N like big button N.
		/// </summary>
		private void CreateLabelButton_Small()
		{
			try
			{
				TextBlock TB1 = BtnSmallLabelButton1.Template.FindName("TbSerialNumber", BtnSmallLabelButton1) as TextBlock;
				TB1.Text = "1";
				TextBlock TB2 = BtnSmallLabelButton2.Template.FindName("TbSerialNumber", BtnSmallLabelButton2) as TextBlock;
				TB2.Text = "2";
				TextBlock TB3 = BtnSmallLabelButton3.Template.FindName("TbSerialNumber", BtnSmallLabelButton3) as TextBlock;
				TB3.Text = "3";
				TextBlock TB4 = BtnSmallLabelButton4.Template.FindName("TbSerialNumber", BtnSmallLabelButton4) as TextBlock;
				TB4.Text = "4";
				TextBlock TB5 = BtnSmallLabelButton5.Template.FindName("TbSerialNumber", BtnSmallLabelButton5) as TextBlock;
				TB5.Text = "5";
				TextBlock TB6 = BtnSmallLabelButton6.Template.FindName("TbSerialNumber", BtnSmallLabelButton6) as TextBlock;
				TB6.Text = "6";
				TextBlock TB7 = BtnSmallLabelButton7.Template.FindName("TbSerialNumber", BtnSmallLabelButton7) as TextBlock;
				TB7.Text = "7";
				TextBlock TB8 = BtnSmallLabelButton8.Template.FindName("TbSerialNumber", BtnSmallLabelButton8) as TextBlock;
				TB8.Text = "8";
				TextBlock TB9 = BtnSmallLabelButton9.Template.FindName("TbSerialNumber", BtnSmallLabelButton9) as TextBlock;
				TB9.Text = "9";
				TextBlock TB10 = BtnSmallLabelButton10.Template.FindName("TbSerialNumber", BtnSmallLabelButton10) as TextBlock;
				TB10.Text = "10";
				TextBlock TB11 = BtnSmallLabelButton11.Template.FindName("TbSerialNumber", BtnSmallLabelButton11) as TextBlock;
				TB11.Text = "11";
				TextBlock TB12 = BtnSmallLabelButton12.Template.FindName("TbSerialNumber", BtnSmallLabelButton12) as TextBlock;
				TB12.Text = "12";
				TextBlock TB13 = BtnSmallLabelButton13.Template.FindName("TbSerialNumber", BtnSmallLabelButton13) as TextBlock;
				TB13.Text = "13";
				TextBlock TB14 = BtnSmallLabelButton14.Template.FindName("TbSerialNumber", BtnSmallLabelButton14) as TextBlock;
				TB14.Text = "14";
			}
			catch (Exception e)
			{

			}
		}

		/// <summary>
		/// Re-applies the numbering and the big-label text and disables Save, so refreshing the
		/// labels also discards the enabled state set by Default.
		/// </summary>
		public void CreateLabelButton()
		{
			CreateLabelButton_Big();
			CreateLabelButton_Small();

			BtnSave.IsEnabled = false;
		}

		/// <summary>
		/// On becoming visible, selects the Top area and drops any pending default load, so a later
		/// save does not write a Default press that was left unsaved. The label text set by
		/// LoadDefaultUI is not reverted here.
		/// </summary>
		private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				if ((bool)e.NewValue)
				{
					RBtnTop.IsChecked = true;
					m_bLoadDefault = false;
				}
				else
				{

				}
			}
			catch (Exception exception)
			{

			}
		}

		/// <summary>
		/// Decodes the current profile's stored button data into keyname and the dialogs. button1
		/// holds the eight top buttons and button2 the six side ones, each as 6 bytes from offset
		/// 4: three two-byte slots, with the code first and a type byte second. For button i and
		/// slot j the code sits at i*6+4+j*2; for i=2, j=1 that is byte 18, with its type byte at
		/// 19.
		/// </summary>
		public void LoadButtonSetting(byte[] button1, byte[] button2)
		{
			// Names are cleared first because the keyboard decoding below appends to any non-null
			// name; without this, a reload would append to the previous names.
			for(int i = 0;i<14;i++)
				keyname[i] = null;

			for(int i=0; i<NUMBER_OF_TOP_BUTTONS; i++)
			{
				// The device order of the top buttons differs from the UI index. Device slots 3
				// and 4 are UI indexes 12 and 13, and slots 6 and 7 are UI indexes 3 and 4;
				// save_profile applies the inverse mapping.
				int keyIndex = i;
				if(i == 3)
					keyIndex = 12;
				else if(i == 4)
					keyIndex = 13;
				else if(i == 6)
					keyIndex = 3;
				else if(i == 7)
					keyIndex = 4;

				// A macro name stored in the INI section "Button N" (N = index + 1) takes
				// priority: the button is shown as that macro and its bytes are not decoded.
				string strName = IniHelper.getInstance().getConfig("Button " + (keyIndex + 1).ToString(), "Macro Name");
				int m_Index = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (keyIndex + 1).ToString(), "Macro Index"));

				if(strName != "")
				{
					keyname[keyIndex] = strName;
					keyAssignment[keyIndex].CbFunction.SelectedIndex = (int) Define.Function.MACRO;
					keyAssignment[keyIndex].CbMacro.SelectedIndex = m_Index;
					continue;
				}

				// Each of the three slots may hold one key of a keyboard combination.
				for(int j=0; j<3; j++)
				{
					// This test reads only the first slot, so on j = 0 it either disables the
					// button and leaves the loop, or it never fires. A first slot of 0,0 or
					// 0xFF,0x01 marks the button as disabled, shown as mouse function 15.
					if((button1[i*6+4] == 0 && button1[i*6+4+1] == 0) || (button1[i*6+4] == 0xFF && button1[i*6+4+1] == 1))
					{
						keyname[keyIndex] = "DISABLE";
						keyAssignment[keyIndex].CbFunction.SelectedIndex = (int) Define.Function.MOUSE;
						keyAssignment[keyIndex].CbMouseFunction.SelectedIndex = 15;
						break;
					}
					// Raw key codes are kept so SaveChanged can resend them at bytes 6, 8 and 10
					// while the function stays Keyboard.
					keyAssignment[keyIndex].My_code[j] = button1[i*6+4+j*2];

					// Keyboard keys need a type byte of 0. The first key found names the button
					// and selects Keyboard; each later slot adds " + name", so slots matching key
					// A and then key B give "A + B". Each table search stops at its first match.
					for(int k=0; k<Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY.Length; k++)
					{
						if(button1[i*6+4+j*2] == Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY[k] && button1[i*6+4+j*2+1] == 0)
						{
							if (keyname[keyIndex] == null)
							{
								keyname[keyIndex] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[k];
								keyAssignment[keyIndex].CbFunction.SelectedIndex = (int) Define.Function.KEYBOARD;
								keyAssignment[keyIndex].TbKeyboardName.Text = keyname[keyIndex];
								break;
							}
							else
							{
								keyname[keyIndex] += " + " + Define.KeyTable.KEY_NAME_SYSTEM_KEY[k];
								keyAssignment[keyIndex].TbKeyboardName.Text = keyname[keyIndex];
								break;
							}

						}
					}
					// Same lookup against the normal key table, using its list of combined names.
					for (int k = 0; k < Define.KeyTable.MY_KEYBOARD_KEY.Length; k++)
					{
						if (button1[i * 6 + 4 + j * 2] == Define.KeyTable.MY_KEYBOARD_KEY[k] && button1[i * 6 + 4 + j * 2 + 1] == 0)
						{
							if (keyname[keyIndex] == null)
							{
								keyname[keyIndex] = Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[k];
								keyAssignment[keyIndex].CbFunction.SelectedIndex = (int) Define.Function.KEYBOARD;
								keyAssignment[keyIndex].TbKeyboardName.Text = keyname[keyIndex];
								break;
							}
							else
							{
								keyname[keyIndex] += " + " + Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[k];
								keyAssignment[keyIndex].TbKeyboardName.Text = keyname[keyIndex];
								break;
							}

						}
					}

					// Only the first slot can encode a non-keyboard action. These three searches
					// overwrite the name and function set by the keyboard pass and have no break,
					// so the last match wins, in this order: multimedia (type 0), Windows shortcut
					// (type 1), then mouse (type byte from MY_MOUSE_KEY_CODE_HIGH).
					if(j==0)
					{
						for(int k=0; k<Define.KeyTable.MULTIMEDIA_KEY_CODE.Length; k++)
						{
							// With j = 0, i*6+4+j is the same byte as i*6+4+j*2 used above.
							if(button1[i*6+4+j] == Define.KeyTable.MULTIMEDIA_KEY_CODE[k] && button1[i*6+4+j+1] == 0)
							{
								keyname[keyIndex] = Define.KeyTable.MULTIMEDIA[k];
								keyAssignment[keyIndex].CbFunction.SelectedIndex = (int) Define.Function.MULTIMEDIA;
								keyAssignment[keyIndex].CbMultimedia.SelectedIndex = k;
							}

						}

						for(int k=0; k<Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE.Length; k++)
						{
							if(button1[i*6+4+j] == Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE[k] && button1[i*6+4+j+1] == 1)
							{
								keyname[keyIndex] = Define.KeyTable.WINDOWS_SHORTCUTS[k];
								keyAssignment[keyIndex].CbFunction.SelectedIndex = (int) Define.Function.WINDOWS_SHORTCUTS;
								keyAssignment[keyIndex].CbWindowsShortcuts.SelectedIndex = k;						
							}

						}

						for(int k=0; k<Define.KeyTable.MY_MOUSE_KEY_CODE_LOW.Length; k++)
						{
							if(button1[i*6+4+j] == Define.KeyTable.MY_MOUSE_KEY_CODE_LOW[k] && button1[i*6+4+j+1] == Define.KeyTable.MY_MOUSE_KEY_CODE_HIGH[k])
							{
								keyname[keyIndex] = Define.KeyTable.MOUSE_NAME[k];
								keyAssignment[keyIndex].CbFunction.SelectedIndex = (int) Define.Function.MOUSE;
								keyAssignment[keyIndex].CbMouseFunction.SelectedIndex = k;						
							}

						}
					}
				}
			}

			// Top buttons fill indexes 0–5 and 12–13, so side slot i maps straight to index i + 6.
			for(int i=0; i<NUMBER_OF_SIDE_BUTTONS; i++)
			{
				int keyIndex = i + NUMBER_OF_SIDE_BUTTONS;

				string strName = IniHelper.getInstance().getConfig("Button " + (keyIndex + 1).ToString(), "Macro Name");
				int m_Index = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (keyIndex + 1).ToString(), "Macro Index"));

				if(strName != "")
				{
					keyname[keyIndex] = strName;
					keyAssignment[keyIndex].CbFunction.SelectedIndex = (int) Define.Function.MACRO;
					keyAssignment[keyIndex].CbMacro.SelectedIndex = m_Index;
					continue;
				}
				for(int j=0; j<3; j++)
				{
					// Same decoding as for the top buttons, except that the second disable pattern
					// here is 0x01,0xFF rather than 0xFF,0x01.
					if((button2[i*6+4] == 0 && button2[i*6+4+1] == 0) || (button2[i*6+4] == 0x01 && button2[i*6+4+1] == 0xFF))
					{
						keyname[i + NUMBER_OF_SIDE_BUTTONS] = "DISABLE";
						keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].CbFunction.SelectedIndex = (int) Define.Function.MOUSE;
						keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].CbMouseFunction.SelectedIndex = 15;
						break;
					}
					keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].My_code[j] = button2[i*6+4+j*2];

					for(int k=0; k<Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY.Length; k++)
					{
						if(button2[i*6+4+j*2] == Define.KeyTable.MY_SYSTEM_KEYBOARD_KEY[k] && button2[i*6+4+j*2+1] == 0)
						{
							if (keyname[i + NUMBER_OF_SIDE_BUTTONS] == null)
							{
								keyname[i + NUMBER_OF_SIDE_BUTTONS] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[k];
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].CbFunction.SelectedIndex = (int) Define.Function.KEYBOARD;
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].TbKeyboardName.Text = keyname[i+NUMBER_OF_SIDE_BUTTONS];
								break;
							}
							else
							{
								keyname[i + NUMBER_OF_SIDE_BUTTONS] += " + " + Define.KeyTable.KEY_NAME_SYSTEM_KEY[k];
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].TbKeyboardName.Text = keyname[i+NUMBER_OF_SIDE_BUTTONS];
								break;
							}

						}
					}

					for(int k=0; k<Define.KeyTable.MY_KEYBOARD_KEY.Length; k++)
					{
						if(button2[i*6+4+j*2] == Define.KeyTable.MY_KEYBOARD_KEY[k] && button2[i*6+4+j*2+1] == 0)
						{
							if (keyname[i + NUMBER_OF_SIDE_BUTTONS] == null)
							{
								keyname[i + NUMBER_OF_SIDE_BUTTONS] = Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[k];
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].CbFunction.SelectedIndex = (int) Define.Function.KEYBOARD;
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].TbKeyboardName.Text = keyname[i+NUMBER_OF_SIDE_BUTTONS];
								break;
							}
							else
							{
								keyname[i + NUMBER_OF_SIDE_BUTTONS] += " + " + Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[k];
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].TbKeyboardName.Text = keyname[i+NUMBER_OF_SIDE_BUTTONS];
								break;
							}

						}
					}


					if(j==0)
					{
						for(int k=0; k<Define.KeyTable.MULTIMEDIA_KEY_CODE.Length; k++)
						{
							if(button2[i*6+4+j] == Define.KeyTable.MULTIMEDIA_KEY_CODE[k] && button2[i*6+4+j+1] == 0)
							{
								keyname[i + NUMBER_OF_SIDE_BUTTONS] = Define.KeyTable.MULTIMEDIA[k];
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].CbFunction.SelectedIndex = (int) Define.Function.MULTIMEDIA;
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].CbMultimedia.SelectedIndex = k;
							}

						}

						for(int k=0; k<Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE.Length; k++)
						{
							if(button2[i*6+4+j] == Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE[k] && button2[i*6+4+j+1] == 1)
							{
								keyname[i + NUMBER_OF_SIDE_BUTTONS] = Define.KeyTable.WINDOWS_SHORTCUTS[k];
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].CbFunction.SelectedIndex = (int) Define.Function.WINDOWS_SHORTCUTS;
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].CbWindowsShortcuts.SelectedIndex = k;						
							}

						}

						for(int k=0; k<Define.KeyTable.MY_MOUSE_KEY_CODE_LOW.Length; k++)
						{
							if(button2[i*6+4+j] == Define.KeyTable.MY_MOUSE_KEY_CODE_LOW[k] && button2[i*6+4+j+1] == Define.KeyTable.MY_MOUSE_KEY_CODE_HIGH[k])
							{
								keyname[i + NUMBER_OF_SIDE_BUTTONS] = Define.KeyTable.MOUSE_NAME[k];
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].CbFunction.SelectedIndex = (int) Define.Function.MOUSE;
								keyAssignment[i + NUMBER_OF_SIDE_BUTTONS].CbMouseFunction.SelectedIndex = k;						
							}

						}
					}
				}
			}


			// After decoding, the big labels show the localized names; a button that matched
			// nothing keeps a null name.
			BtnBigLabelButton1.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[0]));
			BtnBigLabelButton2.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[1]));
			BtnBigLabelButton3.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[2]));
			BtnBigLabelButton4.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[3]));
			BtnBigLabelButton5.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[4]));
			BtnBigLabelButton6.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[5]));
			BtnBigLabelButton7.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[6]));
			BtnBigLabelButton8.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[7]));
			BtnBigLabelButton9.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[8]));
			BtnBigLabelButton10.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[9]));
			BtnBigLabelButton11.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[10]));
			BtnBigLabelButton12.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[11]));
			BtnBigLabelButton13.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[12]));
			BtnBigLabelButton14.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyname[13]));

		}

		/// <summary>
		/// Builds the 14 dialogs. This must run before anything indexes keyAssignment, and an
		/// exception leaves the remaining entries null.
		/// </summary>
		private void CreateKeyAssignment()
		{
			try
			{
				for(int i=0; i<NUMBER_OF_TOP_BUTTONS + NUMBER_OF_SIDE_BUTTONS; i++)
				{
					keyAssignment[i] = new KeyAssignment();
				}
			}
			catch(Exception e)
			{

			}
		}

		/// <summary>
		/// Applies the current language to the fixed captions and re-renders the labels from
		/// keyname; through CreateLabelButton it also disables Save.
		/// </summary>
		public void LoadMultiLanguages()
		{

			BtnDefault.Content = (MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT"));
			BtnSave.Content = (MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE"));
			RBtnTop.Content = (MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Top"));
			RBtnSide.Content = (MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Side"));

			CreateLabelButton();

		}

		/// <summary>
		/// Records the display name for the button at KeySelection from the function and sub-choice
		/// picked in its dialog. Mouse, shortcut and multimedia map Selection through their name
		/// tables, while keyboard and macro use the given text. Any other Func leaves the name
		/// unchanged, and a Selection outside a table's range throws from the lookup.
		/// </summary>
		public void GetKeyNmae(int Func, int Selection, string text)
		{
			if(Func == (int)Define.Function.MOUSE)
				keyname[KeySelection] = Define.KeyTable.MOUSE_NAME[Selection];
			else if(Func == (int)Define.Function.KEYBOARD)
				keyname[KeySelection] = text;
			else if(Func == (int)Define.Function.MACRO)
				keyname[KeySelection] = text;
			else if(Func == (int)Define.Function.WINDOWS_SHORTCUTS)
				keyname[KeySelection] = Define.KeyTable.WINDOWS_SHORTCUTS[Selection];
			else if(Func == (int)Define.Function.MULTIMEDIA)
				keyname[KeySelection] = Define.KeyTable.MULTIMEDIA[Selection];
		}

		/// <summary>
		/// Shows the default mapping, where button i performs mouse function i, in the labels and
		/// dialogs only; keyname and the device are updated later by SaveChanged's default branch.
		/// </summary>
		private void LoadDefaultUI()
		{
			BtnBigLabelButton1.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]));
			BtnBigLabelButton2.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[1]));
			BtnBigLabelButton3.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[2]));
			BtnBigLabelButton4.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[3]));
			BtnBigLabelButton5.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[4]));
			BtnBigLabelButton6.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[5]));
			BtnBigLabelButton7.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[6]));
			BtnBigLabelButton8.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[7]));
			BtnBigLabelButton9.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[8]));
			BtnBigLabelButton10.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[9]));
			BtnBigLabelButton11.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[10]));
			BtnBigLabelButton12.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[11]));
			BtnBigLabelButton13.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[12]));
			BtnBigLabelButton14.Content =(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[13]));

			// The mouse function index equals the button index, the same identity mapping that
			// SaveChanged's default branch writes from the MY_MOUSE tables at index p.
			for(int i=0; i<NUMBER_OF_TOP_BUTTONS+NUMBER_OF_SIDE_BUTTONS; i++)
			{
				keyAssignment[i].CbFunction.SelectedIndex = (int) Define.Function.MOUSE;
				keyAssignment[i].CbMouseFunction.SelectedIndex = i;
			}
		}

		/// <summary>
		/// Reply callback handed to every Lib.WriteData call; its body is empty, so device replies
		/// are not examined.
		/// </summary>
		public void ReadData(string strDevicePath, Byte[] byteIn)
		{
		}

		//Write data

		private void SaveChanged()
		{
			// The path is re-read on every save, so if the device is gone since the last save,
			// strDevicePath is null and nothing is sent.
			if(DeviceInfo.getInstance().strDevicePath != null)
				strDevicePath = DeviceInfo.getInstance().strDevicePath;
			else
				strDevicePath = null;
			if(strDevicePath != null)
				if(!m_bLoadDefault)// if load dafalut,do not write to device 
				{
					// Each button gets its own 0x43 report. Bytes 4–5 name the physical button
					// through MOUSE_KEY_CODE_LOW/HIGH[p], and bytes 6 onward hold the new action
					// in the same two-byte slot layout that LoadButtonSetting decodes.
					for(int p=0; p<NUMBER_OF_TOP_BUTTONS + NUMBER_OF_SIDE_BUTTONS; p++)
					{
						Byte[] byteOut = new Byte[64] ;

						byteOut[0] = 0x43;
						byteOut[1] = 0x00;
						byteOut[2] = 0x00;
						byteOut[3] = 0x00;

						//change mouse button
						if(keyAssignment[p].CbFunction.SelectedIndex == (int) Define.Function.MOUSE)
						{
							// -1 means no choice was made in the dialog, and then nothing is sent
							// for this button.
							if(keyAssignment[p].CbMouseFunction.SelectedIndex != -1)
							{
								byteOut[4] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_LOW[p]);
								byteOut[5] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_HIGH[p]);
								// The action slot takes its mouse code and type byte from the
								// MY_MOUSE tables at the selected index, the same pair
								// LoadButtonSetting matches when reading back.
								byteOut[6] = Convert.ToByte(Define.KeyTable.MY_MOUSE_KEY_CODE_LOW[keyAssignment[p].CbMouseFunction.SelectedIndex]);
								byteOut[7] = Convert.ToByte(Define.KeyTable.MY_MOUSE_KEY_CODE_HIGH[keyAssignment[p].CbMouseFunction.SelectedIndex]);

								Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(this.ReadData));

								keyname[p] = Define.KeyTable.MOUSE_NAME[keyAssignment[p].CbMouseFunction.SelectedIndex];
							}

						}

						//change keyboard buttons
						if(keyAssignment[p].CbFunction.SelectedIndex == (int) Define.Function.KEYBOARD)
						{
							// Keyboard codes go to bytes 6, 8 and 10, with bytes 7, 9 and 11 left
							// zero; that is the type byte 0 the keyboard decoding requires.
							if(keyAssignment[p].TbKeyboardName.Text.Equals("") == false)
							{
								byteOut[4] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_LOW[p]);
								byteOut[5] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_HIGH[p]);
								byteOut[6] = Convert.ToByte(keyAssignment[p].My_code[0]);
								byteOut[8] = Convert.ToByte(keyAssignment[p].My_code[1]);
								byteOut[10] = Convert.ToByte(keyAssignment[p].My_code[2]);

								Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(this.ReadData));

								keyname[p] = keyAssignment[p].TbKeyboardName.Text;
							}

						}

						//change Macro
						if(keyAssignment[p].CbFunction.SelectedIndex == (int) Define.Function.MACRO)
						{
							if(keyAssignment[p].CbMacro.SelectedIndex != -1)
							{
								// The macro file's lines are read into a fixed array of 1024. A
								// longer file throws IndexOutOfRangeException, which propagates to
								// Button_Click and stops the save of the remaining buttons.
								String [] MacroData = new String[1024];
								int maxrow = 0;
								String ReadMacroText;
								Int32 MacroIndex;

								// The file name is the text shown in the macro box plus ".GMAC",
								// under a fixed folder in the user's Documents directory; a
								// missing file throws from the StreamReader and also ends the
								// save.
								String MacroName = keyAssignment[p].CbMacro.SelectionBoxItem.ToString();
								using (System.IO.StreamReader sr = new System.IO.StreamReader(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\CysaTo\\Common\\Macro\\" + MacroName + ".GMAC"))
								{
			
			
								while((ReadMacroText = sr.ReadLine()) != null)
								{
									MacroData[maxrow] = ReadMacroText;
									maxrow++;
								}
								}
								// write to device
								if(maxrow > 0)
								{
									// Copies only the lines read, so setMacro receives an array
									// without trailing null entries.
									String [] SetData = new String[maxrow];
									for(int i=0;i<maxrow;i++)
										SetData[i] = MacroData[i];
				
									// Joins the button's two code bytes as HIGH*256+LOW (16*16 =
									// 256); for HIGH 1 and LOW 2 this gives 258.
									MacroIndex = Convert.ToInt32(Define.KeyTable.MOUSE_KEY_CODE_HIGH[p]*16*16+Define.KeyTable.MOUSE_KEY_CODE_LOW[p]);


									Lib.setMacro(strDevicePath, MacroIndex,SetData);
								}
								
								// Stores the macro name and list index so LoadButtonSetting shows
								// the macro instead of decoding bytes. The macro path never fills
								// byteOut[4], so it makes no 0x43 report and no profile copy.
								IniHelper.getInstance().setConfig("Button " + (p + 1).ToString(), "Macro Name", MacroName);
								IniHelper.getInstance().setConfig("Button " + (p + 1).ToString(), "Macro Index", keyAssignment[p].CbMacro.SelectedIndex.ToString());
								keyname[p] = MacroName;
							}

						}

						// windows shortcuts
						if(keyAssignment[p].CbFunction.SelectedIndex == (int) Define.Function.WINDOWS_SHORTCUTS)
						{
							if(keyAssignment[p].CbWindowsShortcuts.SelectedIndex != -1)
							{
								byteOut[4] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_LOW[p]);
								byteOut[5] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_HIGH[p]);
								byteOut[6] = Convert.ToByte(Define.KeyTable.WINDOWS_SHORTCUTS_KEY_CODE[keyAssignment[p].CbWindowsShortcuts.SelectedIndex]);
								// Type byte 1 marks a Windows shortcut, matching the decoder's
								// check.
								byteOut[7] = 0x01;

								Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(this.ReadData));

								keyname[p] = Define.KeyTable.WINDOWS_SHORTCUTS[keyAssignment[p].CbWindowsShortcuts.SelectedIndex];
							}

						}

						// multimedia
						if(keyAssignment[p].CbFunction.SelectedIndex == (int) Define.Function.MULTIMEDIA)
						{
							if(keyAssignment[p].CbMultimedia.SelectedIndex != -1)
							{
								byteOut[4] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_LOW[p]);
								byteOut[5] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_HIGH[p]);
								byteOut[6] = Convert.ToByte(Define.KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[p].CbMultimedia.SelectedIndex]);
								// Type byte 0 for multimedia, matching the decoder's check.
								byteOut[7] = 0x00;

								Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(this.ReadData));

								keyname[p] = Define.KeyTable.MULTIMEDIA[keyAssignment[p].CbMultimedia.SelectedIndex];
							}

						}

						//check output data
						if(byteOut[4] != 0)
							save_profile(p, byteOut);

						//end update
						byteOut[0] = 0x72;
						byteOut[1] = 0x00;
						byteOut[2] = 0x00;
						byteOut[3] = 0x00;
						byteOut[4] = 0x00;
						byteOut[5] = 0x00;
						byteOut[6] = 0x00;
						byteOut[7] = 0x00;
						byteOut[8] = 0x00;
						// In this branch, a 0x72 report with bytes 1–8 cleared follows every
						// button, whether or not a change report was sent.
						Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(this.ReadData));


						// Clearing the macro name for each non-macro button keeps an old macro
						// from overriding the decoded bytes on the next load.
						if(keyAssignment[p].CbFunction.SelectedIndex != (int) Define.Function.MACRO)
							IniHelper.getInstance().setConfig("Button " + (p + 1).ToString(), "Macro Name", "");
					}
				}
				else // if load default
				{
					// One buffer is reused: each pass overwrites bytes 4–7 before sending, and the
					// remaining bytes stay zero.
					Byte[] byteOut = new Byte[64] ;

					byteOut[0] = 0x43;
					byteOut[1] = 0x00;
					byteOut[2] = 0x00;
					byteOut[3] = 0x00;

					for(int p=0; p<NUMBER_OF_TOP_BUTTONS+NUMBER_OF_SIDE_BUTTONS; p++)
					{
						// Identity default: button p gets mouse function p, matching
						// LoadDefaultUI.
						byteOut[4] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_LOW[p]);
						byteOut[5] = Convert.ToByte(Define.KeyTable.MOUSE_KEY_CODE_HIGH[p]);
						byteOut[6] = Convert.ToByte(Define.KeyTable.MY_MOUSE_KEY_CODE_LOW[p]);
						byteOut[7] = Convert.ToByte(Define.KeyTable.MY_MOUSE_KEY_CODE_HIGH[p]);

						Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(this.ReadData));

						IniHelper.getInstance().setConfig("Button " + (p + 1).ToString(), "Macro Name", "");
						keyname[p] = Define.KeyTable.MOUSE_NAME[p];
						// The profile arrays receive bytes 6–11, so the stored profile matches
						// what was written.
						save_profile(p, byteOut);
					}

					//end update
					byteOut[0] = 0x72;
					byteOut[1] = 0x00;
					byteOut[2] = 0x00;
					byteOut[3] = 0x00;
					byteOut[4] = 0x00;
					byteOut[5] = 0x00;
					byteOut[6] = 0x00;
					byteOut[7] = 0x00;
					byteOut[8] = 0x00;
					// Here only one 0x72 report is sent, after all 14 buttons.
					Lib.WriteData(strDevicePath, byteOut, new Lib.ReadData(this.ReadData));
				}
		}

		/// <summary>
		/// Copies the action part of a report (bytes 6–11, three code/type pairs) into the current
		/// profile's stored arrays, at the slot LoadButtonSetting reads for UI index i. This keeps
		/// the profile consistent with the device without reading it back. An index outside 0–13
		/// changes nothing.
		/// </summary>
		private void save_profile(int i , byte[] byteOut)
		{
			int j=0;
			//load profile information
			if(i == 3 || i == 4)
			{
				// UI indexes 3 and 4 live in device slots 6 and 7 of the first array; i = 3 gives
				// offset 4+6*6 = 40.
				j = 4+(i+3)*6;
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + (i+3) * 6]   = byteOut[6];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + (i+3) * 6 + 1]   = byteOut[7];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + (i+3) * 6 + 2]   = byteOut[8];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + (i+3) * 6 + 3]   = byteOut[9];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + (i+3) * 6 + 4]   = byteOut[10];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + (i+3) * 6 + 5]   = byteOut[11];
			}
			else if(i < 6)
			{
				// Indexes 0, 1, 2 and 5 map straight to slots 0–2 and 5; indexes 3 and 4 were
				// taken by the branch above.
				j = 4+i*6;
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + i * 6]   = byteOut[6];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + i * 6 + 1]   = byteOut[7];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + i * 6 + 2]   = byteOut[8];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + i * 6 + 3]   = byteOut[9];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + i * 6 + 4]   = byteOut[10];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[4 + i * 6 + 5]   = byteOut[11];
			}
			else if(i < 12 && i >5)
			{
				// Side buttons 6–11 go to the second array; i = 8 gives offset 4+2*6 = 16.
				j = 4+(i-6)*6;
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo2[4 + (i-6) * 6]   = byteOut[6];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo2[4 + (i-6) * 6 + 1]   = byteOut[7];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo2[4 + (i-6) * 6 + 2]   = byteOut[8];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo2[4 + (i-6) * 6 + 3]   = byteOut[9];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo2[4 + (i-6) * 6 + 4]   = byteOut[10];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo2[4 + (i-6) * 6 + 5]   = byteOut[11];
			}
			else if(i == 12 || i == 13) // top left right
			{
				// Indexes 12 and 13 go to slots 3 and 4 of the first array: 22 + 6*(i-12) gives 22
				// = 4+3*6 and 28 = 4+4*6.
				j = 4+18*(i-11);
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[22 + 6 * (i-12)]   = byteOut[6];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[22 + 6 * (i-12) + 1]   = byteOut[7];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[22 + 6 * (i-12) + 2]   = byteOut[8];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[22 + 6 * (i-12) + 3]   = byteOut[9];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[22 + 6 * (i-12) + 4]   = byteOut[10];
				MainPage.getInstance().profile_info[MainPage.getInstance().profile].byteButtonsInfo1[22 + 6 * (i-12) + 5]   = byteOut[11];
			}
		}

		/// <summary>
		/// Counts the big labels whose text equals the localized name of mouse function 0, the
		/// function the warning in Button_Click calls left click. Because it compares display text,
		/// the count is right only while the labels are in the current language.
		/// </summary>
		private int GetTheNumberOfLeftKeys()
		{
			int numberOfLeftKeys = 0;

			if(BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton9.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton10.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton11.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton12.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton13.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;
			if(BtnBigLabelButton14.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
				numberOfLeftKeys++;

			return numberOfLeftKeys;
		}

		/// <summary>
		/// Handles every label button, Save and Default. Big and small label N both open dialog
		/// N-1. Before that, a button labelled with mouse function 0 is refused when it is the only
		/// such label, so at least one left-click button remains. Any exception from these steps,
		/// including from SaveChanged, is shown as a warning.
		/// </summary>
		private void Button_Click(object sender, EventArgs e)
		{
			try
			{
				// The warning is created on every click but shown only when a button is refused.
				Warning m_dialog = new Warning(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Must have left-click button"));
				int numberOfLeftKeys = GetTheNumberOfLeftKeys();

				if(sender == this.BtnBigLabelButton1 || sender == this.BtnSmallLabelButton1)
				{
					if(BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					// KeySelection is set before the modal dialog opens so that GetKeyNmae writes
					// to this button while the dialog is up.
					KeySelection = 0;
					keyAssignment[0].SetButtonName(BtnBigLabelButton1, "Button 1");
					keyAssignment[0].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton2 || sender == this.BtnSmallLabelButton2)
				{
					if(BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 1;
					keyAssignment[1].SetButtonName(BtnBigLabelButton2, "Button 2");
					keyAssignment[1].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton3 || sender == this.BtnSmallLabelButton3)
				{
					if(BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 2;
					keyAssignment[2].SetButtonName(BtnBigLabelButton3, "Button 3");
					keyAssignment[2].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton4 || sender == this.BtnSmallLabelButton4)
				{
					if(BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 3;
					keyAssignment[3].SetButtonName(BtnBigLabelButton4, "Button 4");
					keyAssignment[3].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton5 || sender == this.BtnSmallLabelButton5)
				{
					if(BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 4;
					keyAssignment[4].SetButtonName(BtnBigLabelButton5, "Button 5");
					keyAssignment[4].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton6 || sender == this.BtnSmallLabelButton6)
				{
					if(BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 5;
					keyAssignment[5].SetButtonName(BtnBigLabelButton6, "Button 6");
					keyAssignment[5].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton7 || sender == this.BtnSmallLabelButton7)
				{
					if(BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 6;
					keyAssignment[6].SetButtonName(BtnBigLabelButton7, "Button 7");
					keyAssignment[6].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton8 || sender == this.BtnSmallLabelButton8)
				{
					if(BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 7;
					keyAssignment[7].SetButtonName(BtnBigLabelButton8, "Button 8");
					keyAssignment[7].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton9 || sender == this.BtnSmallLabelButton9)
				{
					if(BtnBigLabelButton9.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 8;
					keyAssignment[8].SetButtonName(BtnBigLabelButton9, "Button 9");
					keyAssignment[8].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton10 || sender == this.BtnSmallLabelButton10)
				{
					if(BtnBigLabelButton10.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 9;
					keyAssignment[9].SetButtonName(BtnBigLabelButton10, "Button 10");
					keyAssignment[9].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton11 || sender == this.BtnSmallLabelButton11)
				{
					if(BtnBigLabelButton11.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 10;
					keyAssignment[10].SetButtonName(BtnBigLabelButton11, "Button 11");
					keyAssignment[10].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton12 || sender == this.BtnSmallLabelButton12)
				{
					if(BtnBigLabelButton12.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 11;
					keyAssignment[11].SetButtonName(BtnBigLabelButton12, "Button 12");
					keyAssignment[11].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton13 || sender == this.BtnSmallLabelButton13)
				{
					if(BtnBigLabelButton13.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 12;
					keyAssignment[12].SetButtonName(BtnBigLabelButton13, "Button 13");
					keyAssignment[12].ShowDialog();
				}
				else if(sender == this.BtnBigLabelButton14 || sender == this.BtnSmallLabelButton14)
				{
					if(BtnBigLabelButton14.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])) && numberOfLeftKeys <= 1)
					{
						m_dialog.ShowDialog();
						return;
					}

					KeySelection = 13;
					keyAssignment[13].SetButtonName(BtnBigLabelButton14, "Button 14");
					keyAssignment[13].ShowDialog();
				}
				else if(sender == this.BtnSave)
				{
					// After saving, the default flag is cleared and Save disabled, so a second
					// press does not resend the default mapping.
					SaveChanged();
					m_bLoadDefault = false;
					BtnSave.IsEnabled = false;
				}
				else if(sender == this.BtnDefault)
				{
					Animation.getInstance().Visibility = Visibility.Visible;

					// The flag makes the next save write the default mapping; LoadDefaultUI
					// changes only what is shown, and nothing reaches the device until Save.
					m_bLoadDefault = true;
					// The current profile's name box is reset to "Profile N", with N one above the
					// zero-based profile, so profile 0 shows "Profile 1".
					MainPage.getInstance().m_tbProfileName[MainPage.getInstance().profile].Text = "Profile "+(MainPage.getInstance().profile+1).ToString();
					LoadDefaultUI();

					Animation.getInstance().Visibility = Visibility.Hidden;
					BtnSave.IsEnabled = true;
				}
				else
				{
					// Any other sender drops a pending default load.
					m_bLoadDefault = false;
				}
			}
			catch(Exception exception)
			{
				// The exception message is shown in a Warning dialog instead of propagating out of
				// the click.
				new Warning(exception.Message).ShowDialog();
			}
		}

	}
}
