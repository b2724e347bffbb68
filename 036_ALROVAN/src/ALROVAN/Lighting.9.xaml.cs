using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ALROVAN
{
    /// <summary>
    /// Lighting.xaml 的互動邏輯
    /// </summary>
    public partial class Lighting : UserControl
    {
        static public String[] EFFECT = { "Static", "Breathing", "Color Cycle" , "Reactive", "Wave", "Comet", "Battery Mode" }; 
    }
}
