/*
 * Provides a control for editing a horizontal color gradient. A combo box offers preset patterns.
 * The chosen preset is copied into customizeRectInfo, and SetCustomColorPattern rebuilds it as a
 * row of draggable radio-button stops on MainCanvas plus a LinearGradientBrush shown on
 * btnCustomizeColor. RectangleInfo is the shared state: its ColorList and GradientList line up by
 * index with the stop buttons and their originalPoint entries. Each edit (adding a stop, dropping
 * one off the bar, picking a color from the slider) changes that state and then calls
 * SetCustomColorPattern to redraw. Dragging relies on mouse down, move and up arriving in that
 * order, since each handler fills or reads lists indexed by the dragged stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace Claymore
{
    /// <summary>
    /// Holds one pattern: a preview rectangle, the stop count, and per-stop colors and offsets in
    /// matching order. The two indices start at -1, meaning no stop is selected or pressed yet.
    /// </summary>
    public class RectangleInfo
    {
        public Rectangle Rect { get; set; }    //Pattern图形
        /// <summary>
        /// SetCustomColorPattern loops this many times and reads ColorList[i] and GradientList[i],
        /// so both lists must hold at least this many entries when it runs.
        /// </summary>
        public int nGradientStops { get; set; }    //Pattern显示color数
        public List<Color> ColorList;         //Pattern内色字符
        public List<double> GradientList;     //Pattern里各渐层位置
        /// <summary>
        /// Set by RadioButton_Checked and shifted by Decrease. The color picker edits the stop at
        /// this index, and Increase copies its color into a new stop.
        /// </summary>
        public int iCurrentSelectedIndex = -1;  //目前选中的color标记
        /// <summary>
        /// Set on left-button press. Decrease removes the color at this index.
        /// </summary>
        public int iCurrentMouseDownIndex = -1;  //目前按下滚轮的标记
        /// <summary>
        /// Last color read from the color bar by ColorPicker_ValueChanged.
        /// </summary>
        public Color CurrentSelectedColor;     //目前选中Color
    }
    /// <summary>
    /// ColorPattern.xaml 的互動邏輯
    /// </summary>
    public partial class ColorPattern : UserControl
    {
        /// <summary>
        /// Number of presets put into the combo box. GetColorPattern fills in data only for index
        /// 0.
        /// </summary>
        private const int PATTERN_SIZE = 1;        //Pattern内Color种类数
        /// <summary>
        /// Increase stops adding at this count.
        /// </summary>
        private const int MAX_GRADIENT_STOPS_SIZE = 7;  //Pattern组成Color数最大值
        /// <summary>
        /// Decrease never goes below this count, which also keeps the spacing divisor
        /// nGradientStops - 1 at one or more.
        /// </summary>
        private const int MIN_GRADIENT_STOPS_SIZE = 2;  //Pattern组成Color数最小值
        private List<RadioButton> rbGradientStops = new List<RadioButton>();  //Pattern颜色停止点列表(RadioButton型式)
        /// <summary>
        /// Home canvas position of each stop, rebuilt on every redraw. On mouse-up a stop snaps
        /// back here unless it is removed.
        /// </summary>
        private List<Point> originalPoint = new List<Point>();                 //Pattern颜色停止点初始点列表
        /// <summary>
        /// Canvas Left/Top of the pressed stop at mouse-down. The drag moves it by the mouse offset
        /// from this point.
        /// </summary>
        private List<Point> radioBtnPoint = new List<Point>();               //Pattern颜色停止点按下时位置
        /// <summary>
        /// Mouse position at press, used as the origin of the drag offset.
        /// </summary>
        private List<Point> startPoint = new List<Point>();                    //Pattern颜色停止点滑鼠开始位置
        /// <summary>
        /// Latest mouse position while dragging. It is resized on each move so mouse-up can write
        /// the pressed index.
        /// </summary>
        private List<Point> endPoint = new List<Point>();                      //Pattern颜色停止点滑鼠最后位置
        private RectangleInfo customizeRectInfo = new RectangleInfo();        //储存客制化Pattern
        /// <summary>
        /// One brush instance reused across redraws: its stops are cleared, refilled, and assigned
        /// again to the customize button's rectangle.
        /// </summary>
        LinearGradientBrush linearBrush = new LinearGradientBrush();           //绘制Color Pattern刷子

        public ColorPattern()
        {
            InitializeComponent();
            // Only fills the combo box. customizeRectInfo gets real data once
            // ColorPattern_SelectionChanged runs.
            InitColorPattern();
        }

        /// <summary>
        /// 取得Pattern设定数据
        /// </summary>       
        private RectangleInfo GetColorPattern(int iPattern)
        {
            // A new RectangleInfo is built on each call, so switching presets discards earlier
            // edits and resets both indices to -1.
            RectangleInfo pattern = new RectangleInfo();            
            Rectangle rect = new Rectangle();      //Pattern样式  
            // Fixed size of the preview shown as a combo box item.
            rect.Width = 183;
            rect.Height = 18;
            LinearGradientBrush linearBrush = new LinearGradientBrush();

            // Index 0 is orange to yellow to orange at offsets 0, 0.5 and 1, held identically in
            // the brush and both lists. Any other index leaves the brush empty, the lists null and
            // the count 0.
            if (iPattern == 0) //Pattern范列
            {
                linearBrush.GradientStops.Add(new GradientStop(Color.FromRgb(255, 109, 0), 0.0));
                linearBrush.GradientStops.Add(new GradientStop(Color.FromRgb(255, 255, 0), 0.5));
                linearBrush.GradientStops.Add(new GradientStop(Color.FromRgb(255, 109, 0), 1.0));

                pattern.ColorList = new List<Color>();
                pattern.ColorList.Add(Color.FromRgb(255, 109, 0));
                pattern.ColorList.Add(Color.FromRgb(255, 255, 0));
                pattern.ColorList.Add(Color.FromRgb(255, 109, 0));

                pattern.GradientList = new List<double>();
                pattern.GradientList.Add(0.0);
                pattern.GradientList.Add(0.5);
                pattern.GradientList.Add(1.0);

                pattern.nGradientStops = 3;
            }
            else
            {
            }

            // The returned Rect carries the brush so the combo box item can display it and the
            // selection handler can copy its Fill.
            rect.Fill = linearBrush;
            pattern.Rect = rect;

            return pattern;
        }

        /// <summary>
        /// 初始化Color Pattern设定
        /// </summary>       
        private void InitColorPattern()
        {
            // Cleared first so repeated calls don't duplicate items. Each item is the Rectangle
            // itself, which the selection handler casts back.
            cbColorPattern.Items.Clear();
            for (int i = 0; i < PATTERN_SIZE; i++)
            {                
                cbColorPattern.Items.Add(GetColorPattern(i).Rect);               
            }
        }

        /// <summary>
        /// 根据设定产生Color Pattern
        /// </summary>
        /// <param name="type">
        /// Increase : 增加色字符
        /// Decrease : 减少色字符
        /// </param>
        private void SetCustomColorPattern(string strType = "")
        {
            // Canvas coordinates of the leftmost and rightmost stop and of the stop row.
            const int XMIN = 8;          //Pattern绘制起始位置
            const int XMAX = 186;        //Pattern绘制结束位置
            const int YCORD = 120;       //Pattern绘制高度起始位置

            // 178 pixels, split evenly among the stops.
            int length = XMAX - XMIN;

            //Increase时增加ColorList的颜色值，Decrease时删除; 以确保Gradient Stops数目与ColorList较为一致
            if (strType.Equals("Increase") == true) 
            {
                // ColorList is null for a preset with no data, so Increase does nothing until a
                // preset with colors is loaded.
                if (customizeRectInfo.ColorList == null || customizeRectInfo.nGradientStops >= MAX_GRADIENT_STOPS_SIZE) //Pattern组成Color数到达最大值时，爸Increase按键的事件排除
                {
                    return;
                }
                // Offsets are recomputed for the new count in the loop below. ColorList is not
                // extended here; the loop appends the new color on its last pass.
                customizeRectInfo.GradientList.Clear();
                customizeRectInfo.nGradientStops++;
            }
            else if (strType.Equals("Decrease") == true)
            {
                if (customizeRectInfo.nGradientStops <= MIN_GRADIENT_STOPS_SIZE) //Pattern组成Color数到达最小值时，把Decrease的事件排除
                {
                    return;
                }
                customizeRectInfo.GradientList.Clear();
                // Removes the color of the pressed stop, which is the stop
                // RadioButton_PreviewMouseLeftButtonUp found dropped outside its box.
                customizeRectInfo.ColorList.RemoveAt(customizeRectInfo.iCurrentMouseDownIndex);
                // Keeps the selection on the same color. For example, removing stop 1 while stop 3
                // is selected makes the selection 2; removing the selected stop clears it.
                if (customizeRectInfo.iCurrentMouseDownIndex == customizeRectInfo.iCurrentSelectedIndex)
                {
                    customizeRectInfo.iCurrentSelectedIndex = -1;
                }
                else if (customizeRectInfo.iCurrentMouseDownIndex < customizeRectInfo.iCurrentSelectedIndex)
                {
                    customizeRectInfo.iCurrentSelectedIndex--;
                }

                customizeRectInfo.nGradientStops--;
            } 

            //rbGradientStops清除过去的停止点
            for (int i = 0; i < rbGradientStops.Count; i++)
            {          
                // Every call discards all stop buttons and rebuilds them, so positions, fills and
                // the brush always come from customizeRectInfo.
                MainCanvas.Children.Remove(rbGradientStops[i]);
            }
            rbGradientStops.Clear();
            originalPoint.Clear();
            // Clears the shared brush so it ends with exactly one GradientStop per stop.
            linearBrush.GradientStops.Clear();

            //依Pattern组成Color数增加停止点
            for (int i = 0; i < customizeRectInfo.nGradientStops; i++)
            {        
                // New buttons start unchecked. A selection survives the rebuild only through
                // iCurrentSelectedIndex.
                RadioButton rb = new RadioButton();
                rb.Style = FindResource("RadioBtnStyle_22x26_Rect") as Style;     //设定停止点样式(RadioButton)
                rb.Checked += new RoutedEventHandler(RadioButton_Checked);        //事件绑定 : Checked
                rb.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(RadioButton_PreviewMouseLeftButtonDown); //事件绑定 : 按下滑鼠拖动事件
                rb.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(RadioButton_PreviewMouseLeftButtonUp);    //事件绑定 : 放开滑鼠拖动事件
                rb.PreviewMouseMove += new MouseEventHandler(RadioButton_PreviewMouseMove);       //事件绑定 : 拖动停止点的事件

                //绘制停止的Canvas设定
                MainCanvas.Children.Add(rb);                      
                rbGradientStops.Add(rb);                          
                // Applying the template now lets Template.FindName("Rect") below find the button's
                // rectangle before layout.
                rbGradientStops[i].ApplyTemplate();               
                // Spacing uses integer division. With 3 stops, 178/2 = 89 gives X = 8, 97, 186;
                // with 4 stops, 178/3 = 59 gives 8, 67, 126, 185.
                Canvas.SetLeft(rbGradientStops[i], XMIN + (i*(length/(customizeRectInfo.nGradientStops-1))));       //设置X座标
                Canvas.SetTop(rbGradientStops[i], YCORD);                                                           //设置Y座标
                         
                //Increase时，新增颜色停止点和ColorList里的颜色值
                if (strType.Equals("Increase") == true)
                {
                    double dGradientStop = 0;                  
                    // Offset is i/(n-1) rounded to two places; 4 stops give 0, 0.33, 0.67, 1.
                    dGradientStop = Math.Round(i * (Convert.ToDouble((1) / (Convert.ToDouble(customizeRectInfo.nGradientStops - 1)))), 2);                       
                    customizeRectInfo.GradientList.Add(dGradientStop);                                
                    // ColorList holds only n-1 colors after the count was raised. The append must
                    // happen on the last pass, before ColorList[i] is read below. The new stop
                    // copies the selected color, or the first color if nothing is selected.
                    if (i == customizeRectInfo.nGradientStops - 1)
                    {
                        if (customizeRectInfo.iCurrentSelectedIndex != -1)
                        {
                            customizeRectInfo.ColorList.Add(customizeRectInfo.ColorList[customizeRectInfo.iCurrentSelectedIndex]);
                        }
                        else
                        {
                            customizeRectInfo.ColorList.Add(customizeRectInfo.ColorList[0]);
                        }
                    }                    
                }
                //Decrease时，重新计算颜色停止点位置
                else if (strType.Equals("Decrease") == true)
                {
                    // Same even spacing as Increase, for the reduced count.
                    double dGradientStop = 0;
                    dGradientStop = Math.Round(i * (Convert.ToDouble((1) / (Convert.ToDouble(customizeRectInfo.nGradientStops - 1)))), 2);
                    customizeRectInfo.GradientList.Add(dGradientStop);
                }                                       
                    
                //记录{原始位置(左上座标)、Gradient刷子修改、填满颜色}
                Point point = new Point();
                // Matches the X given to SetLeft, so mouse-up can snap the stop back here.
                point.X = XMIN + (i * (length / (customizeRectInfo.nGradientStops - 1)));
                point.Y = YCORD;
                originalPoint.Add(point);
                linearBrush.GradientStops.Add(new GradientStop(customizeRectInfo.ColorList[i], customizeRectInfo.GradientList[i]));
                // Paints the stop button's own rectangle with its color.
                System.Windows.Shapes.Rectangle shapeRB = rbGradientStops[i].Template.FindName("Rect", rbGradientStops[i]) as System.Windows.Shapes.Rectangle;
                Color color = customizeRectInfo.ColorList[i];
                shapeRB.Fill = new SolidColorBrush(color);
            }                 

            // If the customize button's template rectangle isn't found, the brush is built but not
            // shown.
            System.Windows.Shapes.Rectangle customizeRect = btnCustomizeColor.Template.FindName("Rect", btnCustomizeColor) as System.Windows.Shapes.Rectangle;
            if (customizeRect == null)
            {
                return;
            }
            customizeRect.Fill = linearBrush;            
        }

        /// <summary>
        /// ComboBox选择事件 : 更改Color Pattern
        /// </summary>      
        private void ColorPattern_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Copies the preset's fill to the customize button and the combo box trapezoid. Then
            // it loads a fresh copy and rebuilds. The rebuild assigns linearBrush, made from the
            // same colors and offsets, over the button's fill.
            System.Windows.Shapes.Rectangle displayPattern = cbColorPattern.SelectedItem as System.Windows.Shapes.Rectangle;
            System.Windows.Shapes.Rectangle customizeRect = btnCustomizeColor.Template.FindName("Rect", btnCustomizeColor) as System.Windows.Shapes.Rectangle;
            System.Windows.Shapes.Polygon comboBoxPolygon = cbColorPattern.Template.FindName("Trapezoid", cbColorPattern) as System.Windows.Shapes.Polygon;
            customizeRect.Fill = displayPattern.Fill;
            comboBoxPolygon.Fill = displayPattern.Fill;
            customizeRectInfo = GetColorPattern(cbColorPattern.SelectedIndex);
            SetCustomColorPattern("");
        }

        /// <summary>
        /// ColorPicker事件 : 调整颜色设定
        /// </summary>        
        private void ColorPicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Does nothing until a stop has been selected.
            if (rbGradientStops.Count < 1 || customizeRectInfo.iCurrentSelectedIndex == -1)
            {
                return;
            }
                                                                                     
            BitmapSource bitmap = (this.FindResource("img_color_bar") as System.Windows.Controls.Image).Source as BitmapSource;      //绘制色条图档
            // Treats the slider value as a percentage of the bitmap width. For a 300-pixel image,
            // 50 gives x = 150; 100 gives 300, which the next step turns into 299.
            int iX = (int)(bitmap.PixelWidth * (slColorPicker.Value / 100));  //绘制色条取位置(Max X-地方)
            // Samples the middle row of the color bar image.
            int iY = (int)(bitmap.PixelHeight * 0.5);                         //绘制色条取位置(Max Y-地方)
            if (iX == bitmap.PixelWidth)
            {
                iX--;
            }        
            
            // Crops one pixel and copies its four bytes with a stride of 4.
            CroppedBitmap crop = new CroppedBitmap(bitmap, new Int32Rect(iX, iY, 1, 1));  //绘制色条根据上列座标取出CROP位图  
            byte[] pixelBuffer = new byte[4];                                                    
            crop.CopyPixels(pixelBuffer, 4, 0);                                            //取出CROP位图颜色信息
            // Reads the bytes in blue, green, red order: offset 2 is red, 1 green, 0 blue, and the
            // fourth byte is ignored.
            byte byColorR = pixelBuffer[2];                                                      //取出CROP位图的R颜色值
            byte byColorG = pixelBuffer[1];                                                      //取出CROP位图的G颜色值
            byte byColorB = pixelBuffer[0];                                                      //取出CROP位图的B颜色值

            System.Windows.Shapes.Rectangle rect = rbGradientStops[customizeRectInfo.iCurrentSelectedIndex].Template.FindName("Rect", rbGradientStops[customizeRectInfo.iCurrentSelectedIndex]) as System.Windows.Shapes.Rectangle;
            Color color = Color.FromRgb(byColorR, byColorG, byColorB);
            rect.Fill = new SolidColorBrush(color);     //已选择停止点改变填色
            customizeRectInfo.ColorList[customizeRectInfo.iCurrentSelectedIndex] = Color.FromRgb(byColorR, byColorG, byColorB);  //更改ColorList颜色值                     
            customizeRectInfo.CurrentSelectedColor = Color.FromRgb(byColorR, byColorG, byColorB); //记录已选择的颜色
            // A rebuild with an empty type keeps the current offsets. The recreated buttons are
            // unchecked, but iCurrentSelectedIndex stays, so further slider moves keep editing the
            // same stop.
            SetCustomColorPattern("");  //更改Color Pattern            
        }
       
        /// <summary>
        /// Increase事件 : 新增颜色种类
        /// </summary>       
        private void CustomizeColor_Click(object sender, EventArgs e)
        {        
            // Adds one evenly spaced stop, up to MAX_GRADIENT_STOPS_SIZE.
            SetCustomColorPattern("Increase");
        }

        /// <summary>
        /// RB Checked : 记录目前被选过的停止点
        /// </summary>       
        private void RadioButton_Checked(object sender, RoutedEventArgs e) 
        {
            // Scans for the checked button instead of using sender. Its position in
            // rbGradientStops matches its ColorList index.
            for (int i = 0; i < rbGradientStops.Count; i++)
            {
                if (rbGradientStops[i].IsChecked == true)
                {
                    customizeRectInfo.iCurrentSelectedIndex =  i;
                    return;
                }
            }
        }

        /// <summary>
        /// 按滑鼠左键事件 : 记录RadioButton目前的Left Top点，可以取得左上角点
        /// </summary>       
        private void RadioButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) 
        {    
            // Refills startPoint and radioBtnPoint with placeholders up to and including the
            // pressed stop. Later handlers can then index that stop even though the lists were
            // just cleared.
            int index = -1;          
            startPoint.Clear();
            radioBtnPoint.Clear();
            for(int i=0;i<rbGradientStops.Count;i++)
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

            Point radioBtnCurrentPoint = new Point();
            // The stop's canvas position at press; the drag moves it relative to this point.
            radioBtnCurrentPoint.X = System.Windows.Controls.Canvas.GetLeft(rbGradientStops[index]);           //获取X座标
            radioBtnCurrentPoint.Y = System.Windows.Controls.Canvas.GetTop(rbGradientStops[index]);            //获取Y座标
            radioBtnPoint[index] = radioBtnCurrentPoint;  
            // Mouse position relative to the root element. Move and up subtract it to get the drag
            // offset.
            startPoint[index] = e.GetPosition(null);        

            return;
        }

        /// <summary>
        /// 放开滑鼠左键事件 : 如果滑鼠移动距离超过范围时，删除颜色停止点，其余回原位置
        /// </summary>        
        private void RadioButton_PreviewMouseLeftButtonUp(object sender , MouseButtonEventArgs e)
        {
            int index = -1;
            for (int i = 0; i < rbGradientStops.Count; i++)
            {
                if ((RadioButton)sender == rbGradientStops[i])
                {
                    index = i;
                    break;
                }
            }

            // Ignores a release on a stop for which no press or move filled these lists up to its
            // index.
            if (index >= startPoint.Count || index >= endPoint.Count)
            {
                return;
            }
            endPoint[index] = e.GetPosition(null);
            // Total drag offset since the press.
            double X = endPoint[index].X - startPoint[index].X;
            double Y = endPoint[index].Y - startPoint[index].Y;      

            // When the stop starts at its home position, it is kept only if 0 ≤ dX ≤ button width
            // and 0 ≤ dY ≤ button height + 50. Dragging left or up at all counts as outside.
            if (radioBtnPoint[index].X + X >= originalPoint[index].X &&
                radioBtnPoint[index].X + X <= radioBtnPoint[index].X + btnCustomizeColor.Width &&
                radioBtnPoint[index].Y + Y >= originalPoint[index].Y &&
                radioBtnPoint[index].Y + Y <= radioBtnPoint[index].Y + btnCustomizeColor.Height + 50)
            {
                //此X,Y上下限为个人依设定Pattern GUI测量的范围，意味着只要停止点滑鼠放开后不落在此范围内，经判断停止点纪录大于默认值时，则删除该停止点
            }
            else
            {
                // Outside the box with more than two stops, the stop at iCurrentMouseDownIndex is
                // removed. All buttons are rebuilt at new homes, so no snap-back is needed. With
                // two stops it falls through and snaps back.
                if (customizeRectInfo.nGradientStops > 2)
                {
                    SetCustomColorPattern("Decrease");
                    return;
                }
            }
            // Puts the kept stop back at its home position.
            Canvas.SetLeft(rbGradientStops[index], originalPoint[index].X);
            Canvas.SetTop(rbGradientStops[index], originalPoint[index].Y);
        }
              
        /// <summary>
        /// 拖动颜色停止点事件
        /// </summary>        
        private void RadioButton_PreviewMouseMove(object sender, MouseEventArgs e) 
        {                
            int index = -1;
            // Refilled up to the hovered stop's index on every move so mouse-up can write
            // endPoint[index].
            endPoint.Clear();
            for (int j = 0; j < rbGradientStops.Count; j++)
            {
                endPoint.Add(new Point());
                if ((RadioButton)sender == rbGradientStops[j])
                {
                    index = j;
                    break;
                }
                
            }
            // Drags only while the left button is held and a press has recorded a start for this
            // index.
            if(e.LeftButton == MouseButtonState.Pressed && index < startPoint.Count) //放开滑鼠拖动
            {
                endPoint[index] = e.GetPosition(null);
                double X = endPoint[index].X - startPoint[index].X;
                double Y = endPoint[index].Y - startPoint[index].Y;
                // Moves the button by the mouse offset from where it was at press.
                rbGradientStops[index].SetValue(Canvas.LeftProperty, radioBtnPoint[index].X + X);
                rbGradientStops[index].SetValue(Canvas.TopProperty, radioBtnPoint[index].Y + Y);
            }        
        }      
    }
}
