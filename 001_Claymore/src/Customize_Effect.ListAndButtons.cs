/*
 * Handles the custom-effect editor's two list views and its Back, Add, Delete and Save buttons.
 * Picking an entry in lvAddEffect adds a group: it records the picked position, adds a red-styled
 * item to lvEffect and a new Setting to m_settings, then selects that item, which runs the
 * lvEffect branch. Selecting in lvEffect matches the item text against localized effect names,
 * sets the group's effect id, shows its canvas and copies any loaded profile values into the
 * group's Setting before LoadSettings and SetEffectArray run. Delete removes the same position
 * from m_settings, m_colorPicker, m_colorR/G/B, customEffectIndexList and lvEffect.Items. Save
 * writes ini data for each new group and starts a worker thread for the send.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Ink;
using System.Collections.Generic;

namespace Claymore
{
	public partial class Customize_Effect : UserControl
	{
		/// <summary>
		/// One handler serves both list views, and the sender picks the branch. Any exception in
		/// either branch is only logged, so the UI keeps whatever partial state it had reached.
		/// </summary>
		private void OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			try
			{
				if (sender == this.lvAddEffect)
				{
					if (lvAddEffect.Items.Count <= 0) return;
					if (lvAddEffect.SelectedIndex < 0) return;

					// Maps the list position to the code kept in ProtocolDefine.iEffect: 0 becomes
					// 0xb0, 3 becomes 4, 4 becomes 5 and 5 becomes 3, while other positions pass
					// through. For example, position 5 gives 5 - 2 = 3.
					ProtocolDefine.iEffect = lvAddEffect.SelectedIndex;
					if (ProtocolDefine.iEffect == 0) ProtocolDefine.iEffect = 0xb0;
					else if (ProtocolDefine.iEffect == 3) ProtocolDefine.iEffect++;
					else if (ProtocolDefine.iEffect == 4) ProtocolDefine.iEffect++;
					else if (ProtocolDefine.iEffect == 5) ProtocolDefine.iEffect -= 2;

					// Stores the raw position, not the remapped code. The list grows in step with
					// lvEffect.Items so that Delete can remove by the same index.
					customEffectIndexList.Add(lvAddEffect.SelectedIndex);
					System.Windows.Controls.ListViewItem NewItem = new System.Windows.Controls.ListViewItem();
					// FindResource throws if the style key is missing, and the catch below only
					// logs that.
					NewItem.Style = this.FindResource("LvItemStyle_190x23_Red") as Style;
					// The text comes from EFFECT at the same position, so EFFECT needs at least as
					// many entries as lvAddEffect.
					NewItem.Content = EFFECT[lvAddEffect.SelectedIndex];
					lvEffect.Items.Add(NewItem);

					System.Windows.Controls.ListViewItem MyItem = (System.Windows.Controls.ListViewItem)lvAddEffect.Items[lvAddEffect.SelectedIndex];
					// Every entry except the localized "Static" one is disabled once added, so
					// each other effect can be added only once while Static can be added again.
					// Delete enables the entry again.
					if (lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")) == false)
						MyItem.IsEnabled = false;

					string str = lvAddEffect.SelectedValue.ToString();
					Customize_Effect.Setting setting = new Customize_Effect.Setting();
					// The new Setting's index in m_settings matches the new item's index in
					// lvEffect.
					m_settings.Add(setting);
					AddColorPicker((System.Windows.Controls.ListView)sender);

					// Deselecting lets the same entry raise SelectionChanged the next time it is
					// picked.
					MyItem.IsSelected = false;
					lvAddEffect.Visibility = System.Windows.Visibility.Hidden;
					lvEffect.Visibility = System.Windows.Visibility.Visible;
					// Selecting the last item raises SelectionChanged at once, so the lvEffect
					// branch fills the new group's Setting before the swatch painting below reads
					// it.
					lvEffect.SelectedIndex = lvEffect.Items.Count - 1;
					// For Starry Night and Quicksand, the rectangles named "Rect" in the radio
					// buttons' templates are painted from the new group's colors. FindName returns
					// null if a template is not applied, and Convert.ToByte throws for values
					// outside 0–255; both cases end in the catch.
					if (str.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")) == true)
					{
						rbSkyColor_StarryNight.IsChecked = true;
						((System.Windows.Shapes.Rectangle)rbSkyColor_StarryNight.Template.FindName("Rect", rbSkyColor_StarryNight)).Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iBackground[0]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iBackground[1]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iBackground[2])));
						((System.Windows.Shapes.Rectangle)rbStarColor_StarryNight.Template.FindName("Rect", rbStarColor_StarryNight)).Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColor[0]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColor[1]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColor[2])));
					}
					else if (str.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")) == true)
					{
						// Paints the same kind of swatch for each of the six sand rows, from
						// iColorRow1 to iColorRow6.
						this.rbColorRow1_Quicksand.IsChecked = true;
						((System.Windows.Shapes.Rectangle)rbColorRow1_Quicksand.Template.FindName("Rect", rbColorRow1_Quicksand)).Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow1[0]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow1[1]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow1[2])));
						((System.Windows.Shapes.Rectangle)rbColorRow2_Quicksand.Template.FindName("Rect", rbColorRow2_Quicksand)).Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow2[0]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow2[1]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow2[2])));
						((System.Windows.Shapes.Rectangle)rbColorRow3_Quicksand.Template.FindName("Rect", rbColorRow3_Quicksand)).Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow3[0]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow3[1]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow3[2])));
						((System.Windows.Shapes.Rectangle)rbColorRow4_Quicksand.Template.FindName("Rect", rbColorRow4_Quicksand)).Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow4[0]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow4[1]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow4[2])));
						((System.Windows.Shapes.Rectangle)rbColorRow5_Quicksand.Template.FindName("Rect", rbColorRow5_Quicksand)).Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow5[0]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow5[1]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow5[2])));
						((System.Windows.Shapes.Rectangle)rbColorRow6_Quicksand.Template.FindName("Rect", rbColorRow6_Quicksand)).Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow6[0]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow6[1]), System.Convert.ToByte(m_settings[this.lvEffect.SelectedIndex].iColorRow6[2])));
					}
					btnSave.IsEnabled = true;
				}
				else if (sender == this.lvEffect)
				{
					if (lvEffect.Items.Count <= 0) return;
					if (lvEffect.SelectedItem == null) return;

					btnSave.IsEnabled = true;
					int iGroup;
					int iCol;
					// m_bCheckedKey is indexed [group, column, row] with 8 rows. Keys owned by the
					// selected group are enabled and checked, keys claimed by any other group are
					// disabled, and unclaimed keys are left alone. If two groups claim one key,
					// the higher group index sets it last and so decides IsEnabled.
					for (iGroup = 0; iGroup < EFFECT_SIZE; iGroup++)
						for (iCol = 0; iCol < COL; iCol++)
							for (int iRow = 0; iRow < 8; iRow++)
							{
								if (lvEffect.SelectedIndex == iGroup)
								{
									if (m_bCheckedKey[iGroup, iCol, iRow] == true)
									{
										ckKey[iCol, iRow].IsEnabled = true;
										ckKey[iCol, iRow].IsChecked = true;
									}
								}
								else
								{
									if (m_bCheckedKey[iGroup, iCol, iRow] == true)
										ckKey[iCol, iRow].IsEnabled = false;
								}
							}
					CheckGamingPreset();

					// The effect is found with Contains on each localized name, tested in this
					// order, and the first match wins. Ids set: Static 0, Breathing 1, Color Cycle
					// 2, Reactive 3, Wave 4, Ripple 5, Starry Night 6, Quicksand 7.
					if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Static")) == true)
					{
						m_iEffectId[lvEffect.SelectedIndex] = 0;
						ShowEffect(0);
						this.m_bSwitchStatic = true;
						// RGBtoHSL gets the Setting's color as it is before any loaded values
						// below replace it.
						m_colorPicker[lvEffect.SelectedIndex].RGBtoHSL(m_settings[lvEffect.SelectedIndex].iColor[0], m_settings[lvEffect.SelectedIndex].iColor[1], m_settings[lvEffect.SelectedIndex].iColor[2]);
						if (m_bLoadStatic == true)
						{
							// Loaded values are strings in customEffectSettings at flat index 8 *
							// load_i + load_j. For example, load_i 2 and load_j 3 read entry 19.
							// Convert.ToInt32 throws on text that is not a number.
							m_settings[lvEffect.SelectedIndex].iColor[0] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorR);
							m_settings[lvEffect.SelectedIndex].iColor[1] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorG);
							m_settings[lvEffect.SelectedIndex].iColor[2] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorB);
						}
						m_colorR[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[0]);
						m_colorG[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[1]);
						m_colorB[lvEffect.SelectedIndex].setValue(m_settings[lvEffect.SelectedIndex].iColor[2]);
						this.m_bSwitchStatic = false;
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Breathing")) == true)
					{
						m_iEffectId[lvEffect.SelectedIndex] = 1;
						ShowEffect(1);
						// Breathing takes both the loaded color and iSpeed_Breath. LoadSettings
						// then gets the same id that was passed to ShowEffect.
						if (m_bLoadBreathing == true)
						{
							m_settings[lvEffect.SelectedIndex].iColor[0] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorR);
							m_settings[lvEffect.SelectedIndex].iColor[1] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorG);
							m_settings[lvEffect.SelectedIndex].iColor[2] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorB);
							m_settings[lvEffect.SelectedIndex].iSpeed = this.iSpeed_Breath;
						}
						LoadSettings(1);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Color Cycle")) == true)
					{
						m_iEffectId[lvEffect.SelectedIndex] = 2;
						ShowEffect(2);
						// Color Cycle takes only the loaded speed, with no color.
						if (m_bLoadColorCycle == true)
						{
							m_settings[lvEffect.SelectedIndex].iSpeed = this.iSpeed_ColorCycle;
						}
						LoadSettings(2);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Wave")) == true)
					{
						m_iEffectId[lvEffect.SelectedIndex] = 4;
						ShowEffect(4);
						// The pattern flag is tested before the plain-color flag. Each radio
						// button is set false and then true so that its Checked event fires even
						// if it was already checked. The pattern button is picked before
						// rbColorPattern_Wave is checked again.
						if (m_bLoadWave_Pattern == true)
						{
							rbColorPattern_Wave.IsChecked = false;
							m_settings[lvEffect.SelectedIndex].iSpeed = this.iSpeed_Wave;
							m_settings[lvEffect.SelectedIndex].iDirection = iDirection;
							// Only 0, 1 and 2 pick a pattern button; any other value leaves all
							// three unchecked.
							if (iIniColorPatternIndex == 0)
								rbColorPattern0_Wave.IsChecked = true;
							else if (iIniColorPatternIndex == 1)
								rbColorPattern1_Wave.IsChecked = true;
							else if (iIniColorPatternIndex == 2)
								rbColorPattern2_Wave.IsChecked = true;
							rbColorPattern_Wave.IsChecked = true;
						}
						else if (m_bLoadWave == true)
						{
							// Plain-color wave clears all pattern buttons, copies the loaded
							// color, speed and direction, and then checks rbColor_Wave again.
							rbColor_Wave.IsChecked = false;
							rbColorPattern0_Wave.IsChecked = false;
							rbColorPattern1_Wave.IsChecked = false;
							rbColorPattern2_Wave.IsChecked = false;
							m_settings[lvEffect.SelectedIndex].iSpeed = this.iSpeed_Wave;
							m_settings[lvEffect.SelectedIndex].iDirection = iDirection;
							m_settings[lvEffect.SelectedIndex].iColor[0] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorR);
							m_settings[lvEffect.SelectedIndex].iColor[1] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorG);
							m_settings[lvEffect.SelectedIndex].iColor[2] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorB);
							rbColor_Wave.IsChecked = true;
						}
						LoadSettings(4);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Ripple")) == true)
					{
						m_iEffectId[lvEffect.SelectedIndex] = 5;
						ShowEffect(5);
						// The random flag wins over the plain flag. iType2_ColorOrRandom is 1 for
						// random, and the existing color is kept, or 0 for a single color taken
						// from the loaded entry.
						if (m_bLoadRipple_Random == true)
						{
							m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom = 1;
							rbRandom_Ripple.IsChecked = true;
							rbColor_Ripple.IsChecked = false;
							m_settings[lvEffect.SelectedIndex].iSpeed = this.iSpeed_Ripple;
						}
						else if (m_bLoadRipple == true)
						{
							m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom = 0;
							m_settings[lvEffect.SelectedIndex].iColor[0] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorR);
							m_settings[lvEffect.SelectedIndex].iColor[1] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorG);
							m_settings[lvEffect.SelectedIndex].iColor[2] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorB);
							m_settings[lvEffect.SelectedIndex].iSpeed = this.iSpeed_Ripple;
						}
						LoadSettings(5);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Reactive")) == true)
					{
						m_iEffectId[lvEffect.SelectedIndex] = 3;
						ShowEffect(3);
						// Reactive takes the loaded color and iSpeed_Reactive.
						if (m_bLoadReactive == true)
						{
							m_settings[lvEffect.SelectedIndex].iColor[0] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorR);
							m_settings[lvEffect.SelectedIndex].iColor[1] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorG);
							m_settings[lvEffect.SelectedIndex].iColor[2] = System.Convert.ToInt32(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColorB);
							m_settings[lvEffect.SelectedIndex].iSpeed = this.iSpeed_Reactive;
						}
						LoadSettings(3);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Starry Night")) == true)
					{
						m_iEffectId[lvEffect.SelectedIndex] = 6;
						ShowEffect(6);
						// Loaded sky and star colors are copied only when their load flag and
						// m_bStarryNightChangeFlag are both set. Each button is toggled so that it
						// fires Checked again.
						if (m_bLoadStarry_Sky == true && m_bStarryNightChangeFlag == true)
						{	
							rbSkyColor_StarryNight.IsChecked = false;
							m_settings[lvEffect.SelectedIndex].iBackground[0] = this.iColorStarrySky[0];
							m_settings[lvEffect.SelectedIndex].iBackground[1] = this.iColorStarrySky[1];
							m_settings[lvEffect.SelectedIndex].iBackground[2] = this.iColorStarrySky[2];				
							rbSkyColor_StarryNight.IsChecked = true;
						}
						if (m_bLoadStarry_Star == true && m_bStarryNightChangeFlag == true)
						{
							rbStarColor_StarryNight.IsChecked = false;
							m_settings[lvEffect.SelectedIndex].iColor[0] = this.iColorStarryStar[0];
							m_settings[lvEffect.SelectedIndex].iColor[1] = this.iColorStarryStar[1];
							m_settings[lvEffect.SelectedIndex].iColor[2] = this.iColorStarryStar[2];
							rbStarColor_StarryNight.IsChecked = true;
						}

						// An all-zero sky or star color is replaced with 255,0,0, so black cannot
						// remain as either color through this path.
						if (m_settings[lvEffect.SelectedIndex].iBackground[0] == 0 && m_settings[lvEffect.SelectedIndex].iBackground[1] == 0 && m_settings[lvEffect.SelectedIndex].iBackground[2] == 0)
						{
							m_settings[lvEffect.SelectedIndex].iBackground[0] = 255;
							m_settings[lvEffect.SelectedIndex].iBackground[1] = 0;
							m_settings[lvEffect.SelectedIndex].iBackground[2] = 0;
						}
						if (m_settings[lvEffect.SelectedIndex].iColor[0] == 0 && m_settings[lvEffect.SelectedIndex].iColor[1] == 0 && m_settings[lvEffect.SelectedIndex].iColor[2] == 0)
						{
							m_settings[lvEffect.SelectedIndex].iColor[0] = 255;
							m_settings[lvEffect.SelectedIndex].iColor[1] = 0;
							m_settings[lvEffect.SelectedIndex].iColor[2] = 0;
						}
						// These three values are copied on every Starry Night selection, whatever
						// the load flags are.
						m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = iStarryswitch_Sky;
						m_settings[lvEffect.SelectedIndex].iType4_StarOnOrRandom = iRandom;
						m_settings[lvEffect.SelectedIndex].iSpeed = this.iSpeed_Starrynight;
						LoadSettings(6);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, "Quicksand")) == true)
					{
						m_iEffectId[lvEffect.SelectedIndex] = 7;
						ShowEffect(7);
						// Copying applies only when both the load flag and m_bQuickSandChangeFlag
						// are set. Each row button is checked before that row's color is copied,
						// and row 6 ends unchecked.
						if (m_bLoadQuicksand_colorRow == true && m_bQuickSandChangeFlag == true)
						{
							m_settings[lvEffect.SelectedIndex].iSpeed = this.iSpeed_Quicksand;
							rbColorRow1_Quicksand.IsChecked = false;
							m_settings[lvEffect.SelectedIndex].iType2_ColorOrRandom = iRandom;
							rbColorRow1_Quicksand.IsChecked = true;
							m_settings[lvEffect.SelectedIndex].iColorRow1[0] = this.iColorSandRow1[0];
							m_settings[lvEffect.SelectedIndex].iColorRow1[1] = this.iColorSandRow1[1];
							m_settings[lvEffect.SelectedIndex].iColorRow1[2] = this.iColorSandRow1[2];
							rbColorRow2_Quicksand.IsChecked = true;
							m_settings[lvEffect.SelectedIndex].iColorRow2[0] = this.iColorSandRow2[0];
							m_settings[lvEffect.SelectedIndex].iColorRow2[1] = this.iColorSandRow2[1];
							m_settings[lvEffect.SelectedIndex].iColorRow2[2] = this.iColorSandRow2[2];
							rbColorRow3_Quicksand.IsChecked = true;
							m_settings[lvEffect.SelectedIndex].iColorRow3[0] = this.iColorSandRow3[0];
							m_settings[lvEffect.SelectedIndex].iColorRow3[1] = this.iColorSandRow3[1];
							m_settings[lvEffect.SelectedIndex].iColorRow3[2] = this.iColorSandRow3[2];
							rbColorRow4_Quicksand.IsChecked = true;
							m_settings[lvEffect.SelectedIndex].iColorRow4[0] = this.iColorSandRow4[0];
							m_settings[lvEffect.SelectedIndex].iColorRow4[1] = this.iColorSandRow4[1];
							m_settings[lvEffect.SelectedIndex].iColorRow4[2] = this.iColorSandRow4[2];
							rbColorRow5_Quicksand.IsChecked = true;
							m_settings[lvEffect.SelectedIndex].iColorRow5[0] = this.iColorSandRow5[0];
							m_settings[lvEffect.SelectedIndex].iColorRow5[1] = this.iColorSandRow5[1];
							m_settings[lvEffect.SelectedIndex].iColorRow5[2] = this.iColorSandRow5[2];
							rbColorRow6_Quicksand.IsChecked = true;
							m_settings[lvEffect.SelectedIndex].iColorRow6[0] = this.iColorSandRow6[0];
							m_settings[lvEffect.SelectedIndex].iColorRow6[1] = this.iColorSandRow6[1];
							m_settings[lvEffect.SelectedIndex].iColorRow6[2] = this.iColorSandRow6[2];
							rbColorRow6_Quicksand.IsChecked = false;

							// bRandom decides which of the two mode buttons ends up checked.
							if (m_settings[lvEffect.SelectedIndex].bRandom == true)
							{
								rbRandom_Quicksand.IsChecked = false;
								m_settings[lvEffect.SelectedIndex].iSpeed = this.iSpeed_Quicksand;
								rbRandom_Quicksand.IsChecked = true;
							}
							else
							{
								rbColor_Quicksand.IsChecked = true;
							}
						}
						LoadSettings(7);
					}

					// SetEffectArray runs after the effect id and Setting are updated.
					if (lvEffect.SelectedIndex > -1)
						SetEffectArray();
				}
			}
			catch (Exception ex)
			{
				OutputDebugString("[Claymore][Customize_Effect][OnSelectionChanged] Exception: 111111" + ex.Message.ToString());
			}
		}

		/// <summary>
		/// One handler serves the Back, Add, Delete and Save buttons. Exceptions are logged, and
		/// only Save restores UI state afterwards.
		/// </summary>
		private void OnClick(object sender, System.EventArgs e)
		{
			try
			{
				if (sender == this.btnBack)
				{
					// Back stops the effect and replaces effectModeData with EFFECT_SIZE fresh
					// entries. It then sends message 28681 with "0" through SendDataToAgent.
					MainPage.getInstance().StopCustomEffect();
					m_protocolInfo.groupMap.effectModeData = new EffectModeData[EFFECT_SIZE];
					for (int i = 0; i < EFFECT_SIZE; i++)
						m_protocolInfo.groupMap.effectModeData[i] = new EffectModeData();
					SendDataToAgent.getInstance().SendCopyData(28681, "0");
				}
				else if (sender == this.btnAdd)
				{
					// Add only swaps which list is visible; the group is created when an entry in
					// lvAddEffect is picked.
					lvEffect.Visibility = System.Windows.Visibility.Hidden;
					lvAddEffect.Visibility = System.Windows.Visibility.Visible;
				}
				else if (sender == this.btnDelete)
				{
					// The flag is set on every Delete click, even when nothing is selected.
					m_bMultiSaveflag = true;
					if (lvEffect.SelectedIndex > -1)
					{
						// The R/G/B controls are zeroed and EmptyEffectArray is called while the
						// index still points at this group, before the parallel lists shift down.
						m_colorR[lvEffect.SelectedIndex].setValue(0);
						m_colorG[lvEffect.SelectedIndex].setValue(0);
						m_colorB[lvEffect.SelectedIndex].setValue(0);
						EmptyEffectArray(lvEffect.SelectedIndex);
						// All lists are removed at the same index to keep them aligned. For
						// example, deleting index 1 of 3 moves group 2 to index 1 in every list.
						m_settings.RemoveAt(lvEffect.SelectedIndex);
						m_colorPicker.RemoveAt(lvEffect.SelectedIndex);
						m_colorR.RemoveAt(lvEffect.SelectedIndex);
						m_colorG.RemoveAt(lvEffect.SelectedIndex);
						m_colorB.RemoveAt(lvEffect.SelectedIndex);

						// SelectedValue still refers to the item being deleted here. The first
						// lvAddEffect entry whose text it contains is enabled again, so that
						// effect can be added once more.
						for (int i = 0; i < lvAddEffect.Items.Count; i++)
						{
							System.Windows.Controls.ListViewItem MyItem = (System.Windows.Controls.ListViewItem)lvAddEffect.Items[i];
							if (lvEffect.SelectedValue.ToString().Contains(MyItem.Content.ToString()) == true)
							{
								MyItem.IsEnabled = true;
								break;
							}
						}
						// Both calls still see the deleted group's index, because removing the
						// item afterwards changes the selection.
						checkGamePresetDet(lvEffect.SelectedIndex);
						customEffectIndexList.RemoveAt(lvEffect.SelectedIndex);
						// Removing the selected item leaves no selection, so the handler's null
						// guard returns. Selecting index 0 then runs the lvEffect branch for the
						// first remaining group.
						lvEffect.Items.Remove(lvEffect.SelectedItem);
						if (lvEffect.Items.Count > 0) lvEffect.SelectedIndex = 0;
						else
						{
							// With no groups left, all eight effect canvases are hidden.
							Canvas_Static.Visibility = System.Windows.Visibility.Hidden;
							Canvas_Breathing.Visibility = System.Windows.Visibility.Hidden;
							Canvas_ColorCycle.Visibility = System.Windows.Visibility.Hidden;
							Canvas_Wave.Visibility = System.Windows.Visibility.Hidden;
							Canvas_Ripple.Visibility = System.Windows.Visibility.Hidden;
							Canvas_Reactive.Visibility = System.Windows.Visibility.Hidden;
							Canvas_StarryNight.Visibility = System.Windows.Visibility.Hidden;
							Canvas_Quicksand.Visibility = System.Windows.Visibility.Hidden;
						}
						// Save compares the item count against this stored count to find the
						// groups that are new.
						IniHelper.getInstance().setCEProfile("Profile", "Group Listview Count", lvEffect.Items.Count.ToString());
						// m_bDeleteEffect is true only while EmptyCheckBoxState runs.
						this.m_bDeleteEffect = true;
						EmptyCheckBoxState();
						this.m_bDeleteEffect = false;
					}
				}
				else if (sender == this.btnSave)
				{
					// if no effect then show error msg.
					if (lvEffect.SelectedIndex < 0)
					{
						// With nothing selected, Save calls deleteLvItems and returns without
						// sending.
						deleteLvItems();
						return;
					}

					// Add loading animation when pass data
					loadingCEanimation.Visibility = System.Windows.Visibility.Visible;
					// Both buttons stay disabled while the send runs; the catch below enables them
					// again if an exception occurs.
					btnBack.IsEnabled = false;
					btnSave.IsEnabled = false;

					// Convert.ToInt32 returns 0 for a null string. If the list has grown past the
					// stored count, each new group is selected in turn, which runs the selection
					// handler, and then written. For example, a stored count of 2 with 4 items
					// processes indices 2 and 3 and leaves 3 selected.
					int iTemp1 = System.Convert.ToInt32(IniHelper.getInstance().getCEProfile("Profile", "Group Listview Count"));
					if (lvEffect.Items.Count > iTemp1)
					{
						for (int i = iTemp1; i < lvEffect.Items.Count; i++)
						{
							lvEffect.SelectedIndex = i;
							// m_protocolInfo is rebuilt after each selection change, so it ends up
							// holding the value built for the last group processed.
							m_protocolInfo = SetEffectGroupParameters();
							inifunction(ProtocolDefine.iProfile, ProtocolDefine.iEffect, i);
						}
					}
					else
					{
						// With no new groups, only the current group is rebuilt and written.
						m_protocolInfo = SetEffectGroupParameters();
						inifunction(ProtocolDefine.iProfile, ProtocolDefine.iEffect, lvEffect.SelectedIndex);
					}
					// Records the final selection before the worker thread starts.
					iSameIndex = lvEffect.SelectedIndex;
					// TaskCEEvent runs on a new thread, so the click returns at once while the
					// loading animation stays visible. A new Thread is a foreground thread by
					// default.
					System.Threading.Thread mWorkThreadMixer = new System.Threading.Thread(new System.Threading.ThreadStart(this.TaskCEEvent));
					mWorkThreadMixer.Start();
				}
			}
			catch (Exception ex)
			{
				OutputDebugString("[Claymore][Customize_Effect][OnClick] Exception: " + ex.Message.ToString());
				// Only a failed Save hides the animation and enables its buttons again.
				if (sender == this.btnSave)
				{
					loadingCEanimation.Visibility = System.Windows.Visibility.Hidden;
					btnBack.IsEnabled = true;
					btnSave.IsEnabled = true;
				}
			}
		}
	}
}
