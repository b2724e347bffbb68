/*
 * Handles selection changes in the two effect lists of a custom-lighting editor, and keeps a list
 * of chosen effects in step with its per-entry settings. Picking from lvAddEffect either appends a
 * new entry or replaces the entry whose index is in m_iSelectedDotIndex, and resets that effect's
 * panel controls to defaults. The handler then selects the entry in lvEffect, which runs the
 * lvEffect branch of the same handler. That branch records the entry's effect id, shows its panel
 * and, when a profile-load flag is set, copies loaded values into the entry's Setting before
 * LoadSettings. customEffectIndexList, lvEffect.Items and m_settings are indexed in parallel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ZALDENIX
{
	/// <summary>
	/// Customize_Effect.xaml 的互動邏輯
	/// </summary>
	public partial class Customize_Effect : UserControl
	{
		/// <summary>
		/// Shared handler for lvAddEffect and lvEffect, told apart by comparing sender. Every
		/// exception raised inside is caught and logged at the end, so a failing step leaves the
		/// rest of that call undone without reporting an error to the caller.
		/// </summary>
		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				// Set on every selection change from either list, before any early return.
				Lighting.getInstance().m_bColorPicker = true;
				if ((ListView)sender == lvAddEffect)
				{
					if (lvAddEffect.Items.Count <= 0)
					{
						return;
					}
					if (lvAddEffect.SelectedIndex < 0)
					{
						return;
					}
					// Converts the list position into a different effect number. Positions 0, 1, 2
					// and 6 and above pass through unchanged, 3 becomes 4, 4 becomes 5, and 5
					// becomes 3. For example, picking position 5 stores 5 - 2 = 3.
					ProtocolDefine.iEffect = lvAddEffect.SelectedIndex;
					switch (ProtocolDefine.iEffect)
					{
						case 0:
							ProtocolDefine.iEffect = 0;
							break;
						case 3:
							ProtocolDefine.iEffect++;
							break;
						case 4:
							ProtocolDefine.iEffect++;
							break;
						case 5:
							ProtocolDefine.iEffect -= 2;
							break;
					}
					// Always created, but it is kept only by the append branch.
					var setting = new Setting();
					// True means append a new entry. False means overwrite the entry at
					// m_iSelectedDotIndex in place.
					if (m_bDotSetEffect)
					{
						// The append branch grows customEffectIndexList, lvEffect.Items and
						// m_settings by one item each, so one index addresses the same entry in
						// all three.
						customEffectIndexList.Add(lvAddEffect.SelectedIndex);
						var listViewItem2 = new ListViewItem();
						listViewItem2.Content = EFFECT[lvAddEffect.SelectedIndex];
						lvEffect.Items.Add(listViewItem2);
						m_settings.Add(setting);
						AddColorPicker(lvAddEffect, 0);
					}
					else
					{
						int index = customEffectIndexList[m_iSelectedDotIndex];
						customEffectIndexList[m_iSelectedDotIndex] = lvAddEffect.SelectedIndex;
						(lvEffect.Items[m_iSelectedDotIndex] as ListViewItem).Content = EFFECT[lvAddEffect.SelectedIndex];
						AddColorPicker(lvAddEffect, m_iSelectedDotIndex);
						lvEffect.SelectedIndex = -1;
						(lvAddEffect.Items[index] as ListViewItem).IsEnabled = true;
						// Restores append mode, so the next pick adds an entry unless a caller
						// sets replace mode again.
						m_bDotSetEffect = true;
					}
					ListViewItem listViewItem = (ListViewItem)lvAddEffect.Items[lvAddEffect.SelectedIndex];
					// Every effect except Static is disabled in lvAddEffect once it has been
					// chosen, so this handler lets it be added only once. Static stays enabled and
					// can repeat. The match is a substring test against the localized name.
					if (!(lvAddEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Static"))))
					{
						listViewItem.IsEnabled = false;
					}
					string s = lvAddEffect.SelectedValue.ToString();
					listViewItem.IsSelected = false;
					lvAddEffect.Visibility = Visibility.Hidden;
					lvEffect.Visibility = Visibility.Visible;
					// In replace mode the edited entry is selected again and the index is reset to
					// -1. Otherwise the entry just appended at the end is selected. Either
					// assignment raises SelectionChanged for lvEffect and runs the lvEffect branch
					// before the code below continues.
					if (m_iSelectedDotIndex != -1)
					{
						lvEffect.SelectedIndex = m_iSelectedDotIndex;
						m_iSelectedDotIndex = -1;
					}
					else
					{
						lvEffect.SelectedIndex = lvEffect.Items.Count - 1;
					}
					// Substring tests run in this order, and the first match wins. They reset the
					// chosen effect's controls to defaults. lvEffect.SelectedIndex now points at
					// the entry just selected, so the swatches below read its Setting, which is a
					// fresh one when appending.
					if (s.Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
					{
						// Each of the four color swatches below has its template "Rect" filled
						// from a three-item array in the entry's Setting, taken in the order red,
						// green, blue. Convert.ToByte throws for values outside 0 to 255, and the
						// catch below handles that.
						RBtnStarryNightBrightness_100.IsChecked = true;
						RbtnSpeedMedium_DURATION_StarryNight.IsChecked = true;
						RbtnOff_SkyStarryNight.IsChecked = true;
						RbtnSingle_StarsStarryNight.IsChecked = true;
						((RbtnSingleColor_StarsStarryNight_Sky.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Sky) as Rectangle)).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Sky[2])));
						((RbtnSingleColor_StarsStarryNight_Stars.Template.FindName("Rect", RbtnSingleColor_StarsStarryNight_Stars) as Rectangle)).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Single[2])));
						((RbtnDoubleColor01_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor01_StarsStarryNight) as Rectangle)).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double01[2])));
						((RbtnDoubleColor02_StarsStarryNight.Template.FindName("Rect", RbtnDoubleColor02_StarsStarryNight) as Rectangle)).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].StarryNight_Stars_Double02[2])));
					}
					else if (s.Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
					{
						// Quicksand has six color swatches, filled the same way from
						// iQuicksandColor01 to iQuicksandColor06.
						RBtnQuicksandBrightness_100.IsChecked = true;
						RbtnSpeedMedium_Quicksand.IsChecked = true;
						RbtnDiractionDown_Quicksand.IsChecked = true;
						((RbtnQuicksand_Color1.Template.FindName("Rect", RbtnQuicksand_Color1) as Rectangle)).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor01[2])));
						((RbtnQuicksand_Color2.Template.FindName("Rect", RbtnQuicksand_Color2) as Rectangle)).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor02[2])));
						((RbtnQuicksand_Color3.Template.FindName("Rect", RbtnQuicksand_Color3) as Rectangle)).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor03[2])));
						((RbtnQuicksand_Color4.Template.FindName("Rect", RbtnQuicksand_Color4) as Rectangle)).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor04[2])));
						((RbtnQuicksand_Color5.Template.FindName("Rect", RbtnQuicksand_Color5) as Rectangle)).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor05[2])));
						((RbtnQuicksand_Color6.Template.FindName("Rect", RbtnQuicksand_Color6) as Rectangle)).Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[0]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[1]), Convert.ToByte(m_settings[lvEffect.SelectedIndex].iQuicksandColor06[2])));
					}
					else if (s.Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
					{
						RBtnWaveBrightness_100.IsChecked = true;
						RbtnSpeedMedium_Wave.IsChecked = true;
						RbtnWidthMedium_Wave.IsChecked = true;
						RbtnDiractionRight_Wave.IsChecked = true;
						RbtnSingle_Wave.IsChecked = true;
						// Wave and Ripple both reset their color-pattern combo box to item 5.
						cbColorPattern_Wave.SelectedIndex = 5;
					}
					else if (s.Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
					{
						RBtnRippleBrightness_100.IsChecked = true;
						RbtnSpeedMedium_Ripple.IsChecked = true;
						RbtnWidthMedium_Ripple.IsChecked = true;
						RbtnSingle_Ripple.IsChecked = true;
						cbColorPattern_Ripple.SelectedIndex = 5;
					}
					else if (s.Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
					{
						RbtnSingle_Breathing.IsChecked = true;
						RBtnBreathingBrightness_100.IsChecked = true;
						RbtnSpeedMedium_DURATION_Breathing.IsChecked = true;
						// The single swatch and the first double swatch default to red (255,0,0),
						// and the second double swatch to (255,0,255). The Reactive, Current and
						// Rain Drop branches use the same defaults.
						RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
						RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
						RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, byte.MaxValue));
					}
					else if (s.Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
					{
						RbtnSingle_Reactive.IsChecked = true;
						RBtnReactiveBrightness_100.IsChecked = true;
						RbtnSpeedMedium_DURATION_Reactive.IsChecked = true;
						RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
						RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
						RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, byte.MaxValue));
					}
					else if (s.Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
					{
						RBtnCurrentBrightness_100.IsChecked = true;
						RbtnSpeedMedium_DURATION_Current.IsChecked = true;
						RbtnOff_SkyCurrent.IsChecked = true;
						RbtnSingle_StarsCurrent.IsChecked = true;
						RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
						RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
						RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
						RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, byte.MaxValue));
					}
					else if (s.Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
					{
						RBtnRainDropBrightness_100.IsChecked = true;
						RbtnSpeedMedium_DURATION_RainDrop.IsChecked = true;
						RbtnOff_SkyRainDrop.IsChecked = true;
						RbtnSingle_StarsRainDrop.IsChecked = true;
						RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
						RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
						RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
						RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, byte.MaxValue));
					}
					else if (s.Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Color Cycle")))
					{
						RBtnColorCycleBrightness_100.IsChecked = true;
						rbSpeed_Normal_ColorCycle.IsChecked = true;
					}
					// Enabled after any pick, even when no name test matched.
					btnSave.IsEnabled = true;
				}
				else if ((ListView)sender == lvEffect)
				{
					if (lvEffect.Items.Count <= 0)
					{
						return;
					}
					if (lvEffect.SelectedItem == null)
					{
						return;
					}
					// While m_bMultiSaveflag is set, selecting an entry does nothing, including
					// the Save button and key-check steps below.
					if (m_bMultiSaveflag)
					{
						return;
					}
					btnSave.IsEnabled = true;
					ckKeyCheck();
					// Counts the lvEffect selections that get past the early returns.
					iKeyCheckCount++;
					if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Static")))
					{
						// An all-zero color is replaced by red (255,0,0) before the sliders are
						// drawn. Every branch except Color Cycle applies this rule.
						if (ucColorR_Static.getValue() == 0.0 && ucColorG_Static.getValue() == 0.0 && ucColorB_Static.getValue() == 0.0)
						{
							ucColorR_Static.setValue(255.0);
							ucColorG_Static.setValue(0.0);
							ucColorB_Static.setValue(0.0);
						}
						GradientSlider();
						m_iEffectId[lvEffect.SelectedIndex] = 0;
						ShowEffect(0);
						// When m_bLoadStatic is set, the entry's brightness is taken from the
						// shared iBrightness before LoadSettings runs.
						if (m_bLoadStatic)
						{
							m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
						}
						m_bStaticColor = false;
						LoadSettings(0);
						// Updates the HSL values from the Static RGB sliders after LoadSettings,
						// so they follow whatever LoadSettings put on the sliders.
						SetHSLParamsFromRGB(Convert.ToInt32(ucColorR_Static.getValue()), Convert.ToInt32(ucColorG_Static.getValue()), Convert.ToInt32(ucColorB_Static.getValue()));
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Breathing")))
					{
						if (ucColorR_Breathing.getValue() == 0.0 && ucColorG_Breathing.getValue() == 0.0 && ucColorB_Breathing.getValue() == 0.0)
						{
							ucColorR_Breathing.setValue(255.0);
							ucColorG_Breathing.setValue(0.0);
							ucColorB_Breathing.setValue(0.0);
						}
						GradientSlider();
						m_iEffectId[lvEffect.SelectedIndex] = 1;
						ShowEffect(1);
						// With a load flag set, the radio buttons follow the loaded values.
						// iRandom == 1 selects Random. Otherwise iSingleDouble 0 selects Single
						// and 1 selects Double, and any other value leaves the buttons unchanged.
						if (m_bLoadBreathing)
						{
							if (iRandom == 1)
							{
								RbtnRandom_Breathing.IsChecked = true;
							}
							else 
							{
								switch (iSingleDouble)
								{
								case 0:
									RbtnSingle_Breathing.IsChecked = true;
									break;
								case 1:
									RbtnDouble_Breathing.IsChecked = true;
									break;
								}
							}
							m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
							// Speed and random type come from flat position 8 * load_i + load_j in
							// customEffectSettings. For example, load_i = 2 and load_j = 3 read
							// position 19. Convert.ToByte parses the stored strings, and a value
							// that is not numeric, or lies outside 0 to 255, throws into the
							// catch.
							m_settings[lvEffect.SelectedIndex].iSpeed = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strSpeed);
							m_settings[lvEffect.SelectedIndex].iTypeRandom = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColor_Random);
						}
						LoadSettings(1);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Color Cycle")))
					{
						GradientSlider();
						m_iEffectId[lvEffect.SelectedIndex] = 2;
						ShowEffect(2);
						if (m_bLoadColorCycle)
						{
							m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
							// Color Cycle copies only brightness and speed when it loads.
							m_settings[lvEffect.SelectedIndex].iSpeed = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strSpeed);
						}
						LoadSettings(2);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Wave")))
					{
						if (ucColorR_Wave.getValue() == 0.0 && ucColorG_Wave.getValue() == 0.0 && ucColorB_Wave.getValue() == 0.0)
						{
							ucColorR_Wave.setValue(255.0);
							ucColorG_Wave.setValue(0.0);
							ucColorB_Wave.setValue(0.0);
						}
						GradientSlider();
						m_iEffectId[lvEffect.SelectedIndex] = 4;
						ShowEffect(4);
						if (m_bLoadWave)
						{
							// The Wave and Ripple tests differ from Breathing. iRandom == 0
							// selects Single, and any other value selects Random.
							if (iRandom == 0)
							{
								RbtnSingle_Wave.IsChecked = true;
							}
							else
							{
								RbtnRandom_Wave.IsChecked = true;
							}
							// Restores the color-pattern selection from the shared
							// iColorPatternRbtnCount and iColorPatternIndex. Wave does this after
							// its radio buttons, and Ripple before them.
							ColorPattern_LoadProfile(iColorPatternRbtnCount, iColorPatternIndex);
							// Speed comes from a per-effect field, and the other three values come
							// from shared fields converted to bytes.
							m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Wave;
							m_settings[lvEffect.SelectedIndex].byteDirection = Convert.ToByte(iDirection);
							m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
							m_settings[lvEffect.SelectedIndex].byteWidth = Convert.ToByte(iWidth);
						}
						LoadSettings(4);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Ripple")))
					{
						if (ucColorR_Ripple.getValue() == 0.0 && ucColorG_Ripple.getValue() == 0.0 && ucColorB_Ripple.getValue() == 0.0)
						{
							ucColorR_Ripple.setValue(255.0);
							ucColorG_Ripple.setValue(0.0);
							ucColorB_Ripple.setValue(0.0);
						}
						GradientSlider();
						m_iEffectId[lvEffect.SelectedIndex] = 5;
						ShowEffect(5);
						if (m_bLoadRipple)
						{
							ColorPattern_LoadProfile(iColorPatternRbtnCount, iColorPatternIndex);
							if (iRandom == 0)
							{
								RbtnSingle_Ripple.IsChecked = true;
							}
							else
							{
								RbtnRandom_Ripple.IsChecked = true;
							}
							m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Ripple;
							m_settings[lvEffect.SelectedIndex].byteDirection = Convert.ToByte(iDirection);
							m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
							m_settings[lvEffect.SelectedIndex].byteWidth = Convert.ToByte(iWidth);
						}
						LoadSettings(5);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Reactive")))
					{
						if (ucColorR_Reactive.getValue() == 0.0 && ucColorG_Reactive.getValue() == 0.0 && ucColorB_Reactive.getValue() == 0.0)
						{
							ucColorR_Reactive.setValue(255.0);
							ucColorG_Reactive.setValue(0.0);
							ucColorB_Reactive.setValue(0.0);
						}
						GradientSlider();
						m_iEffectId[lvEffect.SelectedIndex] = 3;
						ShowEffect(3);
						if (m_bLoadReactive)
						{
							// Reactive loads the same way as Breathing, including the flat-index
							// lookup.
							if (iRandom == 1)
							{
								RbtnRandom_Reactive.IsChecked = true;
							}
							else
							{
								switch (iSingleDouble)
								{
								case 0:
									RbtnSingle_Reactive.IsChecked = true;
									break;
								case 1:
									RbtnDouble_Reactive.IsChecked = true;
									break;
								}
							}
							m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
							m_settings[lvEffect.SelectedIndex].iSpeed = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strSpeed);
							m_settings[lvEffect.SelectedIndex].iTypeRandom = Convert.ToByte(m_customEffectInfo.customEffectSettings[8 * load_i + load_j].strColor_Random);
						}
						LoadSettings(3);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Starry Night")))
					{
						if (ucColorR_StarryNight.getValue() == 0.0 && ucColorG_StarryNight.getValue() == 0.0 && ucColorB_StarryNight.getValue() == 0.0)
						{
							ucColorR_StarryNight.setValue(255.0);
							ucColorG_StarryNight.setValue(0.0);
							ucColorB_StarryNight.setValue(0.0);
						}
						GradientSlider();
						m_iEffectId[lvEffect.SelectedIndex] = 6;
						ShowEffect(6);
						if (m_bLoadStarrynight)
						{
							// A sky switch of 0 checks the single sky color, and 1 checks sky Off.
							// Any other value leaves both unchanged. Current and Rain Drop follow
							// the same rule with their own switch fields.
							if (iStarryswitch_Sky == 0)
							{
								RbtnSingle_SkyStarryNight.IsChecked = true;
							}
							else if (iStarryswitch_Sky == 1)
							{
								RbtnOff_SkyStarryNight.IsChecked = true;
							}
							if (iRandom == 1)
							{
								RbtnRandom_StarStarryNight.IsChecked = true;
							}
							else
							{
								switch (iSingleDouble)
								{
								case 0:
									RbtnSingle_StarsStarryNight.IsChecked = true;
									break;
								case 1:
									RbtnDouble_StarsStarryNight.IsChecked = true;
									break;
								}
							}
							m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
							// The sky switch and iRandom are stored unconverted in the entry's
							// type fields, alongside the per-effect speed.
							m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = iStarryswitch_Sky;
							m_settings[lvEffect.SelectedIndex].iType4_StarOnOrRandom = iRandom;
							m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Starrynight;
						}
						LoadSettings(6);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Quicksand")))
					{
						if (ucColorR_Quicksand.getValue() == 0.0 && ucColorG_Quicksand.getValue() == 0.0 && ucColorB_Quicksand.getValue() == 0.0)
						{
							ucColorR_Quicksand.setValue(255.0);
							ucColorG_Quicksand.setValue(0.0);
							ucColorB_Quicksand.setValue(0.0);
						}
						GradientSlider();
						m_iEffectId[lvEffect.SelectedIndex] = 7;
						ShowEffect(7);
						if (m_bLoadQuicksand)
						{
							// Unchecks Single first, so that the assignment below always changes
							// the value, even when Single was already checked.
							RbtnSingle_Quicksand.IsChecked = false;
							if (iRandom == 0)
							{
								RbtnSingle_Quicksand.IsChecked = true;
							}
							else
							{
								RbtnRandom_Quicksand.IsChecked = true;
							}
							m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
							// Quicksand stores iRandom as the random type and also copies the
							// shared direction.
							m_settings[lvEffect.SelectedIndex].iTypeRandom = iRandom;
							m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Quicksand;
							m_settings[lvEffect.SelectedIndex].byteDirection = Convert.ToByte(iDirection);
						}
						LoadSettings(7);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Current")))
					{
						if (ucColorR_Current.getValue() == 0.0 && ucColorG_Current.getValue() == 0.0 && ucColorB_Current.getValue() == 0.0)
						{
							ucColorR_Current.setValue(255.0);
							ucColorG_Current.setValue(0.0);
							ucColorB_Current.setValue(0.0);
						}
						GradientSlider();
						m_iEffectId[lvEffect.SelectedIndex] = 8;
						ShowEffect(8);
						if (m_bLoadCurrent)
						{
							if (iCurrentswitch_Sky == 0)
							{
								RbtnSingle_SkyCurrent.IsChecked = true;
							}
							else if (iCurrentswitch_Sky == 1)
							{
								RbtnOff_SkyCurrent.IsChecked = true;
							}
							if (iRandom == 1)
							{
								RbtnRandom_StarCurrent.IsChecked = true;
							}
							else
							{
								switch (iSingleDouble)
								{
								case 0:
									RbtnSingle_StarsCurrent.IsChecked = true;
									break;
								case 1:
									RbtnDouble_StarsCurrent.IsChecked = true;
									break;
								}
							}
							m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
							m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = iCurrentswitch_Sky;
							m_settings[lvEffect.SelectedIndex].iType4_StarOnOrRandom = iRandom;
							m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_Current;
						}
						LoadSettings(8);
					}
					else if (lvEffect.SelectedValue.ToString().Contains(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGECODE, "Rain Drop")))
					{
						if (ucColorR_RainDrop.getValue() == 0.0 && ucColorG_RainDrop.getValue() == 0.0 && ucColorB_RainDrop.getValue() == 0.0)
						{
							ucColorR_RainDrop.setValue(255.0);
							ucColorG_RainDrop.setValue(0.0);
							ucColorB_RainDrop.setValue(0.0);
						}
						GradientSlider();
						m_iEffectId[lvEffect.SelectedIndex] = 9;
						ShowEffect(9);
						if (m_bLoadRainDrop)
						{
							if (iRainDropswitch_Sky == 0)
							{
								RbtnSingle_SkyRainDrop.IsChecked = true;
							}
							else if (iRainDropswitch_Sky == 1)
							{
								RbtnOff_SkyRainDrop.IsChecked = true;
							}
							if (iRandom == 1)
							{
								RbtnRandom_StarRainDrop.IsChecked = true;
							}
							else
							{
								switch (iSingleDouble)
								{
								case 0:
									RbtnSingle_StarsRainDrop.IsChecked = true;
									break;
								case 1:
									RbtnDouble_StarsRainDrop.IsChecked = true;
									break;
								}
							}
							m_settings[lvEffect.SelectedIndex].byteBrightness = Convert.ToByte(iBrightness);
							m_settings[lvEffect.SelectedIndex].iType3_SkyOnOrSkyOff = iRainDropswitch_Sky;
							m_settings[lvEffect.SelectedIndex].iType4_StarOnOrRandom = iRandom;
							m_settings[lvEffect.SelectedIndex].iSpeed = iSpeed_RainDrop;
						}
						LoadSettings(9);
					}
					// Runs after whichever branch matched, and also when none matched, as long as
					// an entry is still selected.
					if (lvEffect.SelectedIndex > -1)
					{
						SetEffectArray();
					}
				}
			}
			catch (Exception ex)
			{
				// Logs the exception message to the debug output. The state changed before the
				// failure is kept.
				OutputDebugString("[ZALDENIX][Customize_Effect][OnSelectionChanged] Exception: " + ex.Message.ToString());
			}
		}
	}
}
