/*
 * Applies a lighting effect chosen by a 1-based index, together with an RGB color. It saves the
 * effect and color under the "Lighting" profile section and moves the effect combo box to the
 * matching 0-based entry. It then updates that effect's color controls and sends a five-entry
 * effect array to the device interface. Only the first entry is filled in, and the other four keep
 * their defaults.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace X801
{
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        
        /// <summary>
        /// iEffectIndex 1 is static, 2 is breathing and 3 is disable; any other value only saves
        /// the profile and sets the combo box, and sends no effect.
        /// </summary>
        public void SetSyncEffect(int iEffectIndex, int iColorR,int iColorG, int iColorB)
        {
            // The effect is stored 0-based, so breathing (2) is saved as "1".
            IniHelper.getInstance().setProfile("Lighting", "Effect", (iEffectIndex - 1).ToString());

            EffectModeData[] setDatas = null;
            setDatas = new EffectModeData[5];

            for (int j = 0; j < 5; j++)
                setDatas[j] = new EffectModeData();

            // Convert.ToByte throws for any channel outside 0 to 255, and it does so after the
            // effect has been saved but before the colors are.
            setDatas[0].byteColorR = Convert.ToByte(iColorR);
            setDatas[0].byteColorG = Convert.ToByte(iColorG);
            setDatas[0].byteColorB = Convert.ToByte(iColorB);

            IniHelper.getInstance().setProfile("Lighting", "ColorR", iColorR.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorG", iColorG.ToString());
            IniHelper.getInstance().setProfile("Lighting", "ColorB", iColorB.ToString());

            cbEffect.SelectedIndex = iEffectIndex - 1;

            if (iEffectIndex == 1) //Effect Static
            {
                // Only the R control's flag is raised while all three channel values are written,
                // and it is cleared afterwards.
                ucColorR_Static.bDoNotTriggerTextChange = true;
                ucColorR_Static.setValue(iColorR);
                ucColorG_Static.setValue(iColorG);
                ucColorB_Static.setValue(iColorB);
                ucColorR_Static.bDoNotTriggerTextChange = false;
   
                setDatas[0].byteLightness = 100;
                setDatas[0].byteSelectedEffect = Convert.ToByte(0);
                Interface.getInstance().setEffect(0, setDatas);
            }
            else if (iEffectIndex == 2) //Effect Breathing
            {
                ucColorR_Breathing.bDoNotTriggerTextChange = true;
                ucColorR_Breathing.setValue(iColorR);
                ucColorG_Breathing.setValue(iColorG);
                ucColorB_Breathing.setValue(iColorB);
                ucColorR_Breathing.bDoNotTriggerTextChange = false;

                setDatas[0].byteSelectedEffect = Convert.ToByte(1);
                setDatas[0].iSpeed = 30;
                setDatas[0].byteLightness = 100;
                Interface.getInstance().setEffect(1, setDatas);

            }
            else if (iEffectIndex == 3) //Effect Disable
            {
                // Disable sends black and overwrites the colors saved above with "0".
                setDatas[0].byteColorR = 0;
                setDatas[0].byteColorG = 0;
                setDatas[0].byteColorB = 0;

              

                IniHelper.getInstance().setProfile("Lighting", "ColorR", "0");
                IniHelper.getInstance().setProfile("Lighting", "ColorG", "0");
                IniHelper.getInstance().setProfile("Lighting", "ColorB", "0");


                setDatas[0].byteSelectedEffect = Convert.ToByte(2);
                setDatas[0].byteLightness = 100;
                setDatas[0].iSpeed = 31;
                setDatas[0].byteSingleDouble = 0;
                setDatas[0].byteRandColor = 0;

                Interface.getInstance().setEffect(2, setDatas);
            }
           
        }
    }
}
