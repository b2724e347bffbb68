/*
 * Refreshes every caption of the Customize_Effect control in the language selected by
 * MainPage.m_iLanguageCode, looking each English key up through the shared MultiLang instance. It
 * first builds or relabels the lvAddEffect list from Define.CUSTOMIZE_EFFECTS, then sets the
 * labels, text blocks and radio buttons panel by panel, then the back, save and all controls and
 * the zone check boxes. Nearly every control is reached through getInstance() rather than
 * directly, so the text lands on whichever instance that call returns. Any exception ends the
 * remaining assignments and is only written to the debug output.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MousePad_DALLATEC
{
    /// <summary>
    /// Customize_Effect.xaml 的互動邏輯
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl
    {
        #region FUNCTION       

        /// <summary>
        /// Can run more than once: the first run with an empty effect list creates the list items,
        /// and each later run rewrites their text in place while keeping the same item objects.
        /// </summary>
        public void LoadMultiLanguages()
        {
            try
            {
                // An empty list means the items have not been built yet, so they are created;
                // otherwise the existing ones are relabelled. For example, with n keys in
                // CUSTOMIZE_EFFECTS, the first call adds n items, and a second call sees a count
                // of n and takes the else branch.
                if (getInstance().lvAddEffect.Items.Count <= 0)
                {
                    // One item is created per key, in array order, so list index i always
                    // corresponds to CUSTOMIZE_EFFECTS[i].
                    for (int i = 0; i < Define.CUSTOMIZE_EFFECTS.Length; i++)
                    {
                        // The item wraps the translated string, so the list shows the localized
                        // name rather than the raw key.
                        ListViewItem itm = new System.Windows.Controls.ListViewItem();
                        itm.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, Define.CUSTOMIZE_EFFECTS[i]);
                        getInstance().lvAddEffect.Items.Add(itm);
                    }
                }
                else
                {
                    // This relies on the list holding at least as many items as the key array.
                    // With fewer items, Items[i] throws, and the catch below stops the update with
                    // later captions left in their previous language.
                    for (int i = 0; i < Define.CUSTOMIZE_EFFECTS.Length; i++)
                    {
                        // Items added by the branch above are ListViewItem objects themselves, so
                        // this cast succeeds for them.
                        ListViewItem itm = getInstance().lvAddEffect.Items[i] as ListViewItem;
                        // If an entry is not a ListViewItem, the generated container for that
                        // index is used instead. If neither yields a ListViewItem, the assignment
                        // below throws and the catch ends the update.
                        if (itm == null)
                            itm = getInstance().lvAddEffect.ItemContainerGenerator.ContainerFromIndex(i) as ListViewItem;
                        // Only Content is replaced, so the item objects and their place in the
                        // list stay the same across language changes.
                        itm.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, Define.CUSTOMIZE_EFFECTS[i]);
                    }
                }

                //Customize Effect
                getInstance().lblCustomEffectSettings.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "CUSTOM EFFECT SETTINGS");
                // The three section headings are shared by all effect panels, so they are set once
                // here.
                getInstance().lblGamingPresets.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Gaming Presets");
                getInstance().lblEffect.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "EFFECTS");

                //Static
                getInstance().TbColorLevel_Static.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
                // Each effect panel has its own copy of the common labels, so the same key, such
                // as "Hue", is looked up again for every panel.
                getInstance().LblHue_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Hue");
                getInstance().LblSaturation_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
                getInstance().LblBrightness_Static.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
                getInstance().TbBrightness_Static.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");

                //Breathing
                getInstance().TbColorLevel_Breathing.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
                // The three breathing colour modes get their own captions here; "Double" appears
                // only in this panel.
                getInstance().RBtnSingle_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Single");
                getInstance().RBtnDouble_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Double");
                getInstance().RBtnRandom_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Random");
                getInstance().LblHue_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Hue");
                getInstance().LblSaturation_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
                getInstance().LblBrightness_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
                getInstance().TbBrightness_Breathing.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
                // Breathing speed is worded as a duration, so this heading uses "DURATION" instead
                // of "SPEED".
                getInstance().TbSpeed_Breathing.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DURATION");
                // Because the heading is a duration, the slow button reads "Long" and the fast
                // button reads "Short", which reverses the word order compared with the Slow/Fast
                // panels.
                getInstance().RBtnSpeedSlow_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Long");
                getInstance().RBtnSpeedMedium_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
                getInstance().RBtnSpeedFast_Breathing.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Short");

                //ColorCycle
                getInstance().TbBrightness_ColorCycle.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
                // ColorCycle sets no colour-level, hue or saturation captions, only brightness and
                // the speed group.
                getInstance().TbSpeed_ColorCycle.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
                getInstance().RBtnSpeedSlow_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
                getInstance().RBtnSpeedMedium_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
                getInstance().RBtnSpeedFast_ColorCycle.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");

                //Wave
                getInstance().TbColorLevel_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
                getInstance().LblHue_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Hue");
                getInstance().LblSaturation_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
                getInstance().LblBrightness_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
                getInstance().TbBrightness_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
                getInstance().TbSpeed_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
                getInstance().RBtnSpeedSlow_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
                getInstance().RBtnSpeedMedium_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
                getInstance().RBtnSpeedFast_Wave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");
                // Wave is the first panel in this method that also sets a direction heading.
                getInstance().TbDirection_Wave.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DIRECTION");

                //WavePlane
                getInstance().TbBrightness_WavePlane.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
                // WavePlane, like ColorCycle, has no colour-level captions, only brightness, speed
                // and direction.
                getInstance().TbSpeed_WavePlane.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
                getInstance().TbDirection_WavePlane.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DIRECTION");
                getInstance().RBtnSpeedSlow_WavePlane.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
                getInstance().RBtnSpeedMedium_WavePlane.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
                getInstance().RBtnSpeedFast_WavePlane.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");

                //Comet
                getInstance().TbColorLevel_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
                getInstance().LblHue_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Hue");
                getInstance().LblSaturation_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
                getInstance().LblBrightness_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
                getInstance().TbBrightness_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
                getInstance().TbSpeed_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
                getInstance().TbDirection_Comet.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DIRECTION");
                getInstance().RBtnSpeedSlow_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
                getInstance().RBtnSpeedMedium_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
                getInstance().RBtnSpeedFast_Comet.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");

                //StarryNight
                getInstance().TbColorLevel_StarryNight.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
                // Sky and stars are set separately: sky offers Single or OFF, while stars offer
                // Single or Random.
                getInstance().TbSky_StarryNight.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Sky");
                getInstance().TbStars_StarryNight.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "STARS");
                getInstance().Rbtn_Sky_Single_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Single");
                getInstance().Rbtn_Sky_Off_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "OFF");
                getInstance().Rbtn_Stars_Single_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Single");
                getInstance().Rbtn_Stars_Random_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Random");
                getInstance().LblSaturation_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
                getInstance().LblBrightness_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
                // In this panel the brightness and speed headings are Labels, so Content is
                // assigned rather than TextBlock.Text.
                getInstance().LblLed_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
                getInstance().LblSpeed_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DURATION");
                // Same duration wording as Breathing: slow maps to "Long" and fast to "Short".
                getInstance().RBtnSpeedSlow_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Long");
                getInstance().RBtnSpeedMedium_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
                getInstance().RBtnSpeedFast_StarryNight.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Short");

                //GlowingYoyo
                getInstance().TbColorLevel_GlowingYoyo.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
                getInstance().LblSaturation_GlowingYoyo.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
                getInstance().LblBrightness_GlowingYoyo.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
                // This block receives a value twice: the "SPEED" assignment two lines below runs
                // later, so the text block finally shows the "SPEED" string.
                getInstance().TbSpeed_GlowingYoyo.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DIRECTION");
                getInstance().TbBrightness_GlowingYoyo.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
                // Being the last write to TbSpeed_GlowingYoyo, this determines its visible text.
                getInstance().TbSpeed_GlowingYoyo.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
                getInstance().TbDirection_GlowingYoyo.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "DIRECTION");
                getInstance().RBtnSpeedSlow_GlowingYoyo.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
                getInstance().RBtnSpeedMedium_GlowingYoyo.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
                getInstance().RBtnSpeedFast_GlowingYoyo.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");

                //Cross
                getInstance().TbColorLevel_Cross.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "COLOR LEVEL");
                // Cross, like GlowingYoyo, sets saturation and brightness labels but no hue label.
                getInstance().LblSaturation_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Saturation");
                getInstance().LblBrightness_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Brightness");
                getInstance().TbBrightness_Cross.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "LED BRIGHTNESS");
                getInstance().TbSpeed_Cross.Text = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SPEED");
                getInstance().RBtnSpeedSlow_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Slow");
                getInstance().RBtnSpeedMedium_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Medium");
                getInstance().RBtnSpeedFast_Cross.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "Fast");

                // The back and save buttons are common to every effect panel, so they are set once
                // after the per-panel blocks.
                getInstance().BtnBack.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "BACK");
                getInstance().BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "SAVE");
                getInstance().ckAll.Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "ALL");

                // The bound is fixed at 15, so ckAreaLeft must hold at least 15 entries. Fewer
                // entries throw and reach the catch. Unlike the other controls, this array is read
                // from the current instance, not through getInstance().
                for (int i = 0; i < 15; i++)
                {
                    // The translated word is joined with a one-based number. For example, i = 0
                    // produces the "ZONE" string followed by " 1", and i = 14 produces the same
                    // word followed by " 15".
                    ckAreaLeft[i].Content = MultiLang.getInstance().getLanguageString(MainPage.m_iLanguageCode, "ZONE") + " " + Convert.ToString(i + 1);
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown. Controls assigned before the failure keep their
                // new text and later ones keep their old text, and the tagged message goes only to
                // the debug output.
                OutputDebugString("[ELVAVEL BALTEUS][MainPage][LoadMultiLanguages_CustomEffect] Exception: " + ex.Message.ToString());
            }
        }
        #endregion
    }
}
