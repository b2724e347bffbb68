/*
 * Provides a WPF up/down input for a single value that is held as text in tbColor and kept between
 * 0 and 255. Buttons and the mouse wheel step the value by one. getValue both reads and repairs
 * the text, so merely reading the value can rewrite what the user typed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Spatha
{
    public partial class NumericUpDown : UserControl 
    {
        /// <summary>
        /// Inclusive bounds used by every clamp in this control.
        /// </summary>
        private const int MAX = 255;
        private const int MIN = 0;

        public NumericUpDown()
        {
            InitializeComponent();
        }

        public bool bDoNotTriggerTextChange = false;

        public void setColorName(string iColorName)
        {
            tbColorName.Text = iColorName;
        }

        public void setValue(int iValue)
        {
            if (iValue <= MIN)
                tbColor.Text = MIN.ToString();
            else if (iValue >= MAX)
                tbColor.Text = MAX.ToString();
            else
                tbColor.Text = iValue.ToString();
        }

        /// <summary>
        /// Writes the value without clamping, so a fractional text such as "3.5" later fails to
        /// parse in getValue and becomes 0.
        /// </summary>
        public void setValue(double dValue)
        {
            tbColor.Text = dValue.ToString();
        }

        /// <summary>
        /// Parses the text and writes back the clamped result before returning it. For example,
        /// text "300" becomes "255" and returns 255, and "abc" becomes "0" and returns 0.
        /// </summary>
        public int getValue()
        {
            int iActualValue = 0;

            bool IsNum = Int32.TryParse(tbColor.Text, out iActualValue);

            if (!IsNum)
            {
                tbColor.ScrollToEnd();
                setValue(MIN);
                return MIN;
            }
            else
            {
                tbColor.ScrollToEnd();
                setValue(iActualValue);

                // Rechecks the text just written; setValue has already clamped it, so this branch
                // normally returns the parsed value unchanged.
                if (Convert.ToInt32(tbColor.Text) <= MIN)
                {
                    tbColor.ScrollToEnd();
                    setValue(MIN);
                    return MIN;
                }
                else if (Convert.ToInt32(tbColor.Text) >= MAX)
                {
                    tbColor.ScrollToEnd();
                    setValue(MAX);
                    return MAX;
                }
                else
                    return Convert.ToInt32(tbColor.Text);
            }
        }

        /// <summary>
        /// Wheel up adds one and wheel down subtracts one, stopping at the bounds; the second
        /// getValue call reads text the first call has already repaired.
        /// </summary>
        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta > 0)
            {
                if (getValue() >= MAX ) return;
                tbColor.Text = (getValue() + 1).ToString();
            }
            else
            {
                if (getValue() <= MIN) return;
                tbColor.Text = (getValue() - 1).ToString();
            }
        }

        public void OnClick(object sender, EventArgs e)
        {
            if (sender as Button == btnUp)
            {
                tbColor.Text = (getValue() + 1).ToString();
            }
            else if (sender as Button == btnDown)
            {
                tbColor.Text = (getValue() - 1).ToString();
            }

            // Clamps after the step, so pressing up at 255 briefly writes 256 and then settles
            // back to 255.
            if (Convert.ToInt32(tbColor.Text) <= MIN) tbColor.Text = MIN.ToString();
            if (Convert.ToInt32(tbColor.Text) >= MAX) tbColor.Text = MAX.ToString();
        }
    }
}
