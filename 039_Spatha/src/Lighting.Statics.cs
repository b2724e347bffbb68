/*
 * Holds the lighting effect names shared by every Lighting instance, plus one static Windows Forms
 * timer that all instances share.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Threading;
using System.Windows.Input.StylusPlugIns;
using System.Windows.Ink;

namespace Spatha
{
    /// <summary>
    /// Lighting.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// The array order is the effect list; an effect's position here is its index.
        /// </summary>
        public static String[] EFFECT = new String[] { "Static", "Breathing", "Color Cycle", "Random", "Reactive", "Battery mode" };
        private static System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();

    }
}
