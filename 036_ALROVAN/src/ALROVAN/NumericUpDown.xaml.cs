using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALROVAN
{
    /// <summary>
    /// NumericUpDown.xaml 的互動邏輯
    /// </summary>
    public partial class NumericUpDown : UserControl
    {
        public bool bDoNotTriggerTextChange = false;

        private const Int32 MAX = 255;
        private const Int32 MIN = 0;

        public NumericUpDown()
        {
            InitializeComponent();
        }

        public void setColorName(string iColorName)
        {
            TbColorName.Text = iColorName;
        }

        public void setValue(int iValue)
        {
            if (iValue <= 0)
                TbColor.Text = 0.ToString();
            else if (iValue >= MAX)
                TbColor.Text = MAX.ToString();
            else
                TbColor.Text = iValue.ToString();
        }

        public void setValue(double dValue)
        {
            TbColor.Text = dValue.ToString();
        }

        public Int32 getValue()
        {
            Int32 iNumber = 0;
            Boolean result = Int32.TryParse(TbColor.Text, out iNumber);
            if (!result)
            {
                TbColor.ScrollToEnd();
                setValue(0);
                return 0;
            }
            else
            {
                TbColor.ScrollToEnd();
                setValue(iNumber);
            }


            if (Convert.ToInt32(TbColor.Text) <= 0)
            {
                TbColor.ScrollToEnd();
                setValue(0);
                return 0;
            }
            else if (Convert.ToInt32(TbColor.Text) >= MAX)
            {
                TbColor.ScrollToEnd();
                setValue(MAX);
                return MAX;
            }

           
            return Convert.ToInt32(TbColor.Text);
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta > 0)
            {
                if (Convert.ToInt32(TbColor.Text) >= MAX)
                    return;
                TbColor.Text = (Convert.ToInt32(TbColor.Text) + 1).ToString();
            }
            else
            {
                if (Convert.ToInt32(TbColor.Text) <= 0)
                    return;
                TbColor.Text = (Convert.ToInt32(TbColor.Text) - 1).ToString();
            }
        }

        public void OnClick(object sender, EventArgs e)
        {
            if ((Button)sender == BtnUp)
            {
                TbColor.Text = (Convert.ToInt32(TbColor.Text) + 1).ToString();
            }
            else if ((Button)sender == BtnDown)
            {
                TbColor.Text = (Convert.ToInt32(TbColor.Text) - 1).ToString();
            }


            if(Convert.ToInt32(TbColor.Text) <= 0)
                TbColor.Text = 0.ToString();

            if (Convert.ToInt32(TbColor.Text) >= MAX)
                TbColor.Text = MAX.ToString();
        }
    }
}
