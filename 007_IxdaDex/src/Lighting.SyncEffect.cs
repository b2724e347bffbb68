/*
 * Applies one of three lighting effects, chosen by a one-based index, with an RGB color. It saves
 * the effect and color to the "Lighting" profile section, updates the matching color controls, and
 * passes a five-entry EffectModeData array to Interface.setEffect. Only the first entry is filled;
 * the other four stay as constructed. An index other than 1, 2 or 3 still saves the profile but
 * calls setEffect nowhere.
 */
using System;

namespace IxdaDex
{
    public partial class Lighting
    {
        /// <summary>
        /// Applies the selected lighting effect with the given color and stores it in the profile.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
        {
            // The profile stores the effect zero-based, so index 1 is saved as "0".
            IniHelper.getInstance().setProfile("Lighting", "Effect", (iEffectIndex - 1).ToString());

            EffectModeData[] datas = null;
            datas = new EffectModeData[5];
            for (int k = 0; k < 5; k++) datas[k] = new EffectModeData();

            // Convert.ToByte throws OverflowException for values outside 0–255, so bad input fails
            // here, after the effect has been saved but before the color is.
            datas[0].byteColorR = System.Convert.ToByte(iColorR);
            datas[0].byteColorG = System.Convert.ToByte(iColorG);
            datas[0].byteColorB = System.Convert.ToByte(iColorB);

            IniHelper.getInstance().setProfile("Lighting", "ColorR", iColorR.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorG", iColorG.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorB", iColorB.ToString());

            if (iEffectIndex == 1)
            {
                // The flag is set on the R control only, around all three setValue calls, and
                // cleared afterward.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(iColorR);
                ucColorG_Static.setValue(iColorG);
                ucColorB_Static.setValue(iColorB);
                ucColorR_Static.bDoNotTriggerTextChange = false;

                datas[0].byteLightness = 100;
                datas[0].byteSelectedEffect = System.Convert.ToByte(0);
                Interface.getInstance().setEffect(0, datas);
            }
            else if (iEffectIndex == 2)
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(iColorR);
                ucColorG_Breathing.setValue(iColorG);
                ucColorB_Breathing.setValue(iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                datas[0].byteSelectedEffect = System.Convert.ToByte(1);
                datas[0].iSpeed = 0;
                datas[0].byteLightness = 100;
                Interface.getInstance().setEffect(1, datas);
            }
            else if (iEffectIndex == 3)
            {
                // Effect 3 ignores the given color: it zeroes the sent color and overwrites the
                // ColorR/G/B values saved above with "0".
                datas[0].byteColorR = 0;
                datas[0].byteColorG = 0;
                datas[0].byteColorB = 0;
                IniHelper.getInstance().setProfile("Lighting", "ColorR", "0");
                IniHelper.getInstance().setProfile("Lighting", "ColorG", "0");
                IniHelper.getInstance().setProfile("Lighting", "ColorB", "0");

                datas[0].byteSelectedEffect = System.Convert.ToByte(2);
                datas[0].byteLightness = 100;
                datas[0].iSpeed = 0;
                datas[0].byteSingleDouble = 0;
                datas[0].byteRandColor = 0;
                // The effect number passed to setEffect equals byteSelectedEffect, one less than
                // iEffectIndex in each branch.
                Interface.getInstance().setEffect(2, datas);
            }
        }
    }
}
