using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace IxdaDex {
    public class RectangleInfo
    {
        private Rectangle rect;
        public List<Color> ColorList;
        public List<double> GradientList;
        public Color CurrentSelectedColor;
        public int iCurrentSelectedIndex = -1;
        public int iCurrentMouseDownIndex = -1;
        private int nGradientStops_var;
        public Rectangle Rect
        {
            get { return this.rect; }
            set { this.rect = value; }
        }
        public int nGradientStops
        {
            get{ return this.nGradientStops_var; }
            set { this.nGradientStops_var = value; }
        }
    }

    /// <summary>
    /// Interaction logic for ColorPattern.xaml
    /// </summary>
    public partial class ColorPattern : UserControl
    {
        #region Variable Definition

        const int PATTERN_SIZE = 1;
        const int MAX_GRADIENT_STOPS_SIZE = 7; // Maximum number of gradient stops is 7 for LED pattern
        const int MIN_GRADIENT_STOPS_SIZE = 2;
        List<RadioButton> rbGradientStops = new List<RadioButton>();
        List<Point> originalPoint = new List<Point>();
        List<Point> radioBtnPoint = new List<Point>();
        List<Point> startPoint = new List<Point>();
        List<Point> endPoint = new List<Point>();
        RectangleInfo customizeRectInfo = new RectangleInfo();
        LinearGradientBrush linearBrush = new LinearGradientBrush();

        #endregion // Variable Definition

        public ColorPattern()
        {
            InitializeComponent();
            InitColorPattern();
        }

        #region Color Pattern

        private RectangleInfo GetColorPattern(int iPattern)
        {
            RectangleInfo rectInfo = new RectangleInfo();
            Rectangle rect = new Rectangle();
            rect.Width = 183;
            rect.Height = 18;
            LinearGradientBrush pattern = new LinearGradientBrush();
            if (iPattern == 0) // Pumpkin orange.
            {
                pattern.GradientStops.Add(new GradientStop(Color.FromRgb(255, 109, 0), 0));
                pattern.GradientStops.Add(new GradientStop(Color.FromRgb(255, 255, 0), 0.5));
                pattern.GradientStops.Add(new GradientStop(Color.FromRgb(255, 109, 0), 1));
                rectInfo.ColorList = new List<Color>();
                rectInfo.ColorList.Add(Color.FromRgb(255, 109, 0));
                rectInfo.ColorList.Add(Color.FromRgb(255, 255, 0));
                rectInfo.ColorList.Add(Color.FromRgb(255, 109, 0));
                rectInfo.GradientList = new List<double>();
                rectInfo.GradientList.Add(0);
                rectInfo.GradientList.Add(0.5);
                rectInfo.GradientList.Add(1);
                rectInfo.nGradientStops = 3;
            }
            rect.Fill = pattern;
            rectInfo.Rect = rect;
            return rectInfo;
        }

        private void InitColorPattern()
        {
            cbColorPattern.Items.Clear();
            for (int i = 0; i < PATTERN_SIZE; i++)
                cbColorPattern.Items.Add(GetColorPattern(i).Rect);
        }

        /// <summary>
        /// Sets available color pattern during KeyLight customization.
        /// This will enables end-users to create their own color pattern using Color Picker Aid.
        /// </summary>
        private void ColorPattern_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Rectangle r = cbColorPattern.SelectedItem as Rectangle;
            Rectangle btnR = btnCustomizeColor.Template.FindName("Rect", btnCustomizeColor) as Rectangle;
            btnR.Fill = r.Fill;
            Polygon trapezoid = cbColorPattern.Template.FindName("Trapezoid", cbColorPattern) as Polygon;
            trapezoid.Fill = r.Fill;

            // After rendering is finished, re-create custom color pattern.
            customizeRectInfo = GetColorPattern(cbColorPattern.SelectedIndex);
            SetCustomColorPattern("");
        }

        /// <summary>
        /// Sets custom color pattern during KeyLight customization.
        /// This will enables end-users to reassign color pattern using Color Picker Aid.
        /// </summary>
        private void SetCustomColorPattern(string strType = "")
        {
            int nMargin = 8; // Reserve the margin for main canvas.
            int nCanvasWidth = 186;
            int nPosY = 120;
            int nLineLength = nCanvasWidth - nMargin; // Length of mainCanvas that can be drawn on radio button.
            if (strType.Equals("Increase"))
            {
                // Create up to 7 color points in a given color pattern
                if (customizeRectInfo.ColorList == null || customizeRectInfo.nGradientStops >= MAX_GRADIENT_STOPS_SIZE)
                    return;

                // Allow's color pattern to be available for a given range
                customizeRectInfo.GradientList.Clear();
                customizeRectInfo.nGradientStops += 1;
            }
            else if (strType.Equals("Decrease"))
            {
                // At least 2 color points exist in a given color pattern
                if (customizeRectInfo.nGradientStops <= MIN_GRADIENT_STOPS_SIZE)
                    return;

                // Allow's color pattern to be available for a given range
                customizeRectInfo.GradientList.Clear();
                customizeRectInfo.ColorList.RemoveAt(customizeRectInfo.iCurrentMouseDownIndex);
                if (customizeRectInfo.iCurrentMouseDownIndex == customizeRectInfo.iCurrentSelectedIndex) 
                    customizeRectInfo.iCurrentSelectedIndex = -1;
                else if (customizeRectInfo.iCurrentMouseDownIndex < customizeRectInfo.iCurrentSelectedIndex)
                    customizeRectInfo.iCurrentSelectedIndex -= 1;
                customizeRectInfo.nGradientStops -= 1;
            }

            // Remove old radio buttons
            for (int i = 0; i < rbGradientStops.Count; i++) 
                MainCanvas.Children.Remove(rbGradientStops[i]);
            // initialization
            rbGradientStops.Clear();
            originalPoint.Clear();
            linearBrush.GradientStops.Clear();

            // Create new rectangle info
            for (int i = 0; i < customizeRectInfo.nGradientStops; i++)
            {
                // Add radio button on canvas
                RadioButton rb = new RadioButton();
                rb.Style = FindResource("RadioBtnStyle_22x26_Rect") as Style;
                rb.Checked += new RoutedEventHandler(RadioButton_Checked);
                rb.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(RadioButton_PreviewMouseLeftButtonDown);
                rb.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(RadioButton_PreviewMouseLeftButtonUp);
                rb.PreviewMouseMove += new MouseEventHandler(RadioButton_PreviewMouseMove);
                MainCanvas.Children.Add(rb);
                rbGradientStops.Add(rb);
                rbGradientStops[i].ApplyTemplate();
                // Default position of radio button 0 is at the left side, and last number is the end position.
                Canvas.SetLeft(rbGradientStops[i], nMargin + i * (nLineLength / (customizeRectInfo.nGradientStops - 1)));
                Canvas.SetTop(rbGradientStops[i], nPosY);

                // Create radio button composition
                if (strType.Equals("Increase"))
                {
                    // Set gradient list - Ex, 0,0.5,1
                    double Value = 0;
                    // Start gradient = 0 + (#circle (0,1,2,3) * (1/total#cirlce(4-1))) = 0, 0.5, 1
                    Value = Math.Round(i * (1 / Convert.ToDouble(customizeRectInfo.nGradientStops - 1)),2);
                    customizeRectInfo.GradientList.Add(Value);
                    // Set color list - Ex, RGB(255,255,255),RGB(255,255,255),RGB(255,255,255,)
                    if (i == customizeRectInfo.nGradientStops - 1)
                    {
                        // If a circle is selected, its color is copied to the new circle.
                        // Otherwise the color of the first circle is used.
                        if ((customizeRectInfo.iCurrentSelectedIndex != -1))
                            customizeRectInfo.ColorList.Add(customizeRectInfo.ColorList[customizeRectInfo.iCurrentSelectedIndex]);
                        else
                            customizeRectInfo.ColorList.Add(customizeRectInfo.ColorList[0]);
                    }
                }
                else if (strType.Equals("Decrease"))
                {
                    // Set gradient list - Ex, 0,1
                    double Value = 0;
                    // Start gradient = 0 + (#circle (0,1) * (1/total#cirlce(2-1))) = 0, 1
                    Value = Math.Round(i * (1 / Convert.ToDouble(customizeRectInfo.nGradientStops - 1)), 2);
                    customizeRectInfo.GradientList.Add(Value);
                }
                // Get the point of center of radio button
                Point p = new Point();
                p.X = nMargin + i * (nLineLength / (customizeRectInfo.nGradientStops - 1));
                p.Y = nPosY;
                originalPoint.Add(p);

                // Set color
                linearBrush.GradientStops.Add(new GradientStop(customizeRectInfo.ColorList[i], customizeRectInfo.GradientList[i]));
                Rectangle r = rbGradientStops[i].Template.FindName("Rect", rbGradientStops[i]) as Rectangle;
                Color rectangleColor = customizeRectInfo.ColorList[i];
                r.Fill = new SolidColorBrush(rectangleColor);
            }
            Rectangle btnR = btnCustomizeColor.Template.FindName("Rect", btnCustomizeColor) as Rectangle;
            if (btnR == null)
                return;
            btnR.Fill = linearBrush;
        }

        #endregion // Color Pattern
        #region Customization

        /// <summary>
        /// Adds a color point to the custom color pattern.
        /// </summary>
        private void CustomizeColor_Click(object sender, EventArgs e)
        {
            // Add radio button on canvas and reshape a new pattern in rectangle
            SetCustomColorPattern("Increase");
        }

        /// <summary>
        /// Gets current radio button index when it's selected (checked).
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Get the index of the selected radio button
            for (int i = 0; i < rbGradientStops.Count; i++)
            {
                if (rbGradientStops[i].IsChecked.GetValueOrDefault() == true)
                {
                    customizeRectInfo.iCurrentSelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the radio button that end-user selects using left mouse button and drag radio button.
        /// </summary>
        private void RadioButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            int index = -1; // indicates the radio button's index that is proceeds pointer
            startPoint.Clear();
            radioBtnPoint.Clear();
            // find the radiobutton in the specific point
            for (int i = 0; i < rbGradientStops.Count; i++)
            {
                startPoint.Add(new Point());
                radioBtnPoint.Add(new Point());
                if ((RadioButton)sender == rbGradientStops[i])
                {
                    index = i;
                    customizeRectInfo.iCurrentMouseDownIndex = index;
                    break;
                }
            }

            Point _radioBtnPoint = new Point();
            // get the left point(X) and top point(Y) of the radio button that is clicked
            _radioBtnPoint.X = Canvas.GetLeft(rbGradientStops[index]);
            _radioBtnPoint.Y = Canvas.GetTop(rbGradientStops[index]);
            radioBtnPoint[index] = _radioBtnPoint;
            // get the point pressed by the mouse relative to the (0,0) of the screen
            startPoint[index] = e.GetPosition(null);
        }

        /// <summary>
        /// Drops the dragged radio button: removes its color point when it is dragged out of range,
        /// otherwise returns it to its original position.
        /// </summary>
        private void RadioButton_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int index = -1;
            // find the radiobutton that is up now
            for (int i = 0; i < rbGradientStops.Count; i++)
            {
                if ((RadioButton)sender == rbGradientStops[i])
                {
                    index = i;
                    break;
                }
            }
            if (index >= startPoint.Count)
                return;
            // get the point pointed by the mouse relative to the (0,0) of the screen
            while (endPoint.Count <= index)
                endPoint.Add(new Point());
            endPoint[index] = e.GetPosition(null);
            double destX = endPoint[index].X - startPoint[index].X;
            double destY = endPoint[index].Y - startPoint[index].Y;
            // Decision to decrease radiobutton if 
            // 1) rbGradientStops.Count is greater than 2 and 
            // 2) the radio button is dragged out of the canvas. 
            // Otherwise, return back to original position. 
            if (((radioBtnPoint[index].X + destX < originalPoint[index].X) || (radioBtnPoint[index].X + destX > (radioBtnPoint[index].X + btnCustomizeColor.Width))
                || (radioBtnPoint[index].Y + destY < originalPoint[index].Y) || (radioBtnPoint[index].Y + destY > (radioBtnPoint[index].Y + btnCustomizeColor.Height + 50)))
                && (customizeRectInfo.nGradientStops > MIN_GRADIENT_STOPS_SIZE))
            {
                SetCustomColorPattern("Decrease");
            }
            else
            {
                Canvas.SetLeft(rbGradientStops[index], originalPoint[index].X);
                Canvas.SetTop(rbGradientStops[index], originalPoint[index].Y);
            }
        }

        /// <summary>
        /// Allows moving place using left mouse over radio button.
        /// </summary>
        private void RadioButton_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            int index = -1;
            endPoint.Clear();
            // find the radiobutton in the specific point
            for (int i = 0; i < rbGradientStops.Count; i++)
            {
                endPoint.Add(new Point());
                if ((RadioButton)sender == rbGradientStops[i])
                {
                    index = i;
                    break;
                }
            }
            // Check if left mouse is pressed while mouse moving.
            if (e.LeftButton == MouseButtonState.Pressed && index < startPoint.Count)
            {
                // get the point pointed by the mouse relative to the (0,0) of the screen
                endPoint[index] = e.GetPosition(null);
                double destX = endPoint[index].X - startPoint[index].X;
                double destY = endPoint[index].Y - startPoint[index].Y;
                Canvas.SetLeft(rbGradientStops[index], radioBtnPoint[index].X + destX);
                Canvas.SetTop(rbGradientStops[index], radioBtnPoint[index].Y + destY);
            }
        }
        #endregion // Customization

        private void ColorPicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // No operation happens when there is no gradient stop or no radio button is selected.
            if ((rbGradientStops.Count < 1) || (customizeRectInfo.iCurrentSelectedIndex == -1))
                return;

            Slider colorPicker = sender as Slider;
            // source of color picker image
            Image imgSource = FindResource("img_color_bar") as Image;
            BitmapSource bSource = imgSource.Source as BitmapSource;
            // Gets x position
            int positionX = (int)(bSource.PixelWidth * (slColorPicker.Value / 100d));
            int positionY = (int)(bSource.PixelHeight * 0.5);
            if (positionX == bSource.PixelWidth)
                positionX--;
            // Generates x and y position of cropped bitmap
            CroppedBitmap cb = new CroppedBitmap(bSource, new Int32Rect(positionX, positionY, PATTERN_SIZE, PATTERN_SIZE));
            // Stores color information in array
            byte[] pixels = new byte[4];
            cb.CopyPixels(pixels, 4, 0);
            byte red = (byte)pixels[2];
            byte green = (byte)pixels[1];
            byte blue = (byte)pixels[0];
            // Sets color of radio button
            Rectangle r = rbGradientStops[customizeRectInfo.iCurrentSelectedIndex].Template.FindName("Rect", rbGradientStops[customizeRectInfo.iCurrentSelectedIndex]) as Rectangle;
            SolidColorBrush colorBrush = new SolidColorBrush(Color.FromRgb(red, green, blue));
            r.Fill = colorBrush;

            // Adds color information in the list
            customizeRectInfo.ColorList[customizeRectInfo.iCurrentSelectedIndex] = Color.FromRgb(red, green, blue);
            // Records the color change for saving purpose
            customizeRectInfo.CurrentSelectedColor = Color.FromRgb(red, green, blue);

            // Sets color pattern with the latest information of rectangle info
            SetCustomColorPattern("");
        }
    }
}
