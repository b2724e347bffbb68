/*
 * Applies one of the sync lighting effects and stores it in the profile. The effect index and
 * color are written to the "Lighting" profile section and shown in cbEffect. For indices 1, 2 and
 * 3, the first of five EffectModeData entries is filled and sent through Interface.setEffect as
 * modes 0, 1 and 2. Any other index only updates the profile and combo box, with no setEffect
 * call.
 */
namespace XA02
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            // The effect is saved before any color conversion, so it is stored even if a later
            // Convert.ToByte call throws.
            IniHelper.getInstance().setProfile("Lighting", "Effect", iEffectIndex.ToString());

            EffectModeData[] ae = null;
            // Only ae[0] is filled below; the other four entries keep their defaults.
            ae = new EffectModeData[5];
            for (int i = 0; i < 5; i++)
                ae[i] = new EffectModeData();

            // Convert.ToByte throws OverflowException for values outside 0..255, before the colors
            // are saved.
            ae[0].byteColorR = Convert.ToByte(iColorR);
            ae[0].byteColorG = Convert.ToByte(iColorG);
            ae[0].byteColorB = Convert.ToByte(iColorB);
            IniHelper.getInstance().setProfile("Lighting", "ColorR", iColorR.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorG", iColorG.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorB", iColorB.ToString());

            cbEffect.SelectedIndex = iEffectIndex;

                        if (iEffectIndex == 1)
            {
                // The flag is set only on the R control, and only while the three values are
                // pushed in.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(iColorR);
                ucColorG_Static.setValue(iColorG);
                ucColorB_Static.setValue(iColorB);

                ucColorR_Static.bDoNotTriggerTextChange = false;

                ae[0].byteLightness = 100;
                ae[0].byteSelectedEffect = Convert.ToByte(0);

                Interface.getInstance().setEffect(0, ae);
            }
            else if (iEffectIndex == 2)
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(iColorR);
                ucColorG_Breathing.setValue(iColorG);
                ucColorB_Breathing.setValue(iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                ae[0].byteSelectedEffect = Convert.ToByte(1);
                ae[0].iSpeed = 12;
                ae[0].byteLightness = 100;

                // For example, (2, 255, 0, 0) sends mode 1 with color 255,0,0, speed 12 and
                // lightness 100.
                Interface.getInstance().setEffect(1, ae);
            }
            else if (iEffectIndex == 3)
            {
                ae[0].byteColorR =0;
                ae[0].byteColorG =0;
                ae[0].byteColorB =0;
                // These overwrite the colors saved above, so index 3 always leaves 0,0,0 in the
                // profile.
                IniHelper.getInstance().setProfile("Lighting", "ColorR", 0.ToString());
                IniHelper.getInstance().setProfile("Lighting", "ColorG", 0.ToString());
                IniHelper.getInstance().setProfile("Lighting", "ColorB", 0.ToString());

                ae[0].byteSelectedEffect = Convert.ToByte(2);
                ae[0].byteLightness = 100;
                ae[0].iSpeed = 25;
                    ae[0].byteSingleDouble = 0;
                    ae[0].byteRandColor =0;

                Interface.getInstance().setEffect(2, ae);
            }
        }
    }
}
