/*
 * A framed number box built entirely in code: a read-only label, an editable text box and up/down
 * buttons. The text box itself holds the value. Clicks and the mouse wheel parse its text, step it
 * by one and write it back, kept within 0..MaxValue. Reading Value also normalizes the text, so a
 * getter call can rewrite what the user typed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ElteVex
{
    /// <summary>
    /// The R/G/B/H/S/L number box of the plug-ins' lighting pages (036's NumericUpDown.xaml.cs; its xaml is built
    /// in InitializeComponent below, so that a plug-in can derive its own NumericUpDown from it for its xaml).
    /// </summary>
    public partial class NumericUpDown : UserControl
    {
        public bool bDoNotTriggerTextChange = false;

        /// <summary>
        /// Inclusive upper bound. Changing MaxValue does not re-clamp the text already shown; that
        /// happens on the next read or step.
        /// </summary>
        private Int32 MAX = 255;
        private const Int32 MIN = 0;

        public Border CanvasBorder;
        public TextBox TbColorName, TbColor;
        public Button BtnUp, BtnDown;
        // The same parts under the names the 039 copy gave them.
        public TextBox tbColor { get { return TbColor; } }
        public Button btnUp { get { return BtnUp; } }
        public Button btnDown { get { return BtnDown; } }

        // Set from xaml (034): the top bound and the first value.
        public Int32 MaxValue { get { return MAX; } set { MAX = value; } }
        public Int32 Value { get { return getValue(); } set { setValue(value); } }

        private void InitializeComponent()
        {
            Width = 120; Height = 28;
            TbColorName = new TextBox { Width = 24, IsReadOnly = true, BorderThickness = new Thickness(0), VerticalContentAlignment = VerticalAlignment.Center };
            TbColor = new TextBox { Text = "0", BorderThickness = new Thickness(0), VerticalContentAlignment = VerticalAlignment.Center };
            BtnUp = new Button { Content = "\u25B2", FontSize = 6 };
            BtnDown = new Button { Content = "\u25BC", FontSize = 6 };
            BtnUp.Click += OnClick;
            BtnDown.Click += OnClick;
            MouseWheel += OnMouseWheel;
            Grid buttons = new Grid { Width = 18 }, grid = new Grid();
            buttons.RowDefinitions.Add(new RowDefinition());
            buttons.RowDefinitions.Add(new RowDefinition());
            Grid.SetRow(BtnDown, 1);
            buttons.Children.Add(BtnUp);
            buttons.Children.Add(BtnDown);
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Grid.SetColumn(TbColor, 1);
            Grid.SetColumn(buttons, 2);
            grid.Children.Add(TbColorName);
            grid.Children.Add(TbColor);
            grid.Children.Add(buttons);
            Content = CanvasBorder = new Border { BorderThickness = new Thickness(1), BorderBrush = System.Windows.Media.Brushes.Gray, Child = grid };
        }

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
            // Clamps to the inclusive range: with MAX 255, 300 shows "255" and -4 shows "0".
            if (iValue <= 0)
                TbColor.Text = 0.ToString();
            else if (iValue >= MAX)
                TbColor.Text = MAX.ToString();
            else
                TbColor.Text = iValue.ToString();
        }

        /// <summary>
        /// Writes the text unclamped. A fractional value such as 2.5 later fails the Int32 parse,
        /// so getValue resets the box to "0" and returns 0.
        /// </summary>
        public void setValue(double dValue)
        {
            TbColor.Text = dValue.ToString();
        }

        public Int32 getValue()
        {
            Int32 iNumber = 0;
            // Empty text, letters or a number beyond the Int32 range all reset the box to "0" and
            // return 0.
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
            Int32 iCurrent;
            // Unparseable text is left as it is here, unlike in getValue, which resets it.
            if (!Int32.TryParse(TbColor.Text, out iCurrent))
                return;
            if (e.Delta > 0)
            {
                // Stepping stops at either bound, so a value that starts in range stays in range
                // under the wheel.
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
            Int32 iCurrent;
            if (!Int32.TryParse(TbColor.Text, out iCurrent))
                return;
            // The step is applied first and clamped afterwards: with MAX 255, "255" stepped up
            // becomes "256" and is then written back as "255".
            if ((Button)sender == BtnUp)
            {
                TbColor.Text = (Convert.ToInt32(TbColor.Text) + 1).ToString();
            }
            else if ((Button)sender == BtnDown)
            {
                TbColor.Text = (Convert.ToInt32(TbColor.Text) - 1).ToString();
            }


            // If MAX is 0, both checks run in turn and the text ends as "0".
            if(Convert.ToInt32(TbColor.Text) <= 0)
                TbColor.Text = 0.ToString();

            if (Convert.ToInt32(TbColor.Text) >= MAX)
                TbColor.Text = MAX.ToString();
        }
    }
}
