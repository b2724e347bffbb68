/*
 * A loading spinner that cycles eight stacked images, making one visible at a time every 200 ms.
 * getInstance keeps one Animation per calling assembly in a static dictionary and also leaves the
 * returned control in m_instance. ShowAnimation sets the caption, shows the canvas and starts the
 * timer. Each tick queues a dispatcher update for the current frame and advances the counter.
 * HideAnimation stops the timer, resets the counter and hides everything.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace ElteVex
{
    public partial class Animation : UserControl
    {
        /// <summary>
        /// Holds the spinner most recently looked up by getInstance or created by the constructor.
        /// </summary>
        private static Animation m_instance = null;

        /// <summary>
        /// Frames in display order; the list index is the frame number that m_count selects.
        /// </summary>
        private List<Image> loadAnimation = new List<Image>();
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        private int m_count = 0;

        // One spinner per plug-in: each plug-in places its spinner in its own page.
        private static Dictionary<System.Reflection.Assembly, Animation> m_instances = new Dictionary<System.Reflection.Assembly, Animation>();

        /// <summary>
        /// NoInlining keeps this method a real stack frame, so GetCallingAssembly reports the
        /// assembly that called getInstance and not one further up the stack.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Animation getInstance()
        {
            System.Reflection.Assembly caller = System.Reflection.Assembly.GetCallingAssembly();
            // On a miss TryGetValue sets m_instance to null, and it is then replaced by the new
            // control that is stored for this caller.
            if (!m_instances.TryGetValue(caller, out m_instance))
                m_instances[caller] = m_instance = new Animation();
            return m_instance;
        }

        public Animation()
        {
            InitializeComponent();
            m_instance = this;

            loadAnimation.Add(ImgAnimation1);
            loadAnimation.Add(ImgAnimation2);
            loadAnimation.Add(ImgAnimation3);
            loadAnimation.Add(ImgAnimation4);
            loadAnimation.Add(ImgAnimation5);
            loadAnimation.Add(ImgAnimation6);
            loadAnimation.Add(ImgAnimation7);
            loadAnimation.Add(ImgAnimation8);

            m_timer.Interval = 200;
            m_timer.Tick += new EventHandler(OnTimer);
        }

        private void OnTimer(object sender, EventArgs e)
        {
            // Copies the frame now because the queued lambda runs after m_count has already moved
            // on.
            int frame = m_count;
            ThreadPool.QueueUserWorkItem(o =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A frame queued just before HideAnimation would otherwise make an image
                    // visible again after the spinner was hidden.
                    if (!m_timer.Enabled)
                        return;
                    for (int i = 0; i < 8; i++)
                        loadAnimation[i].Visibility = Visibility.Hidden;
                    loadAnimation[frame].Visibility = Visibility.Visible;
                }));
            });

            // Wraps after the last frame, so the sequence is 0, 1, …, 7, 0.
            if (m_count < 7)
                m_count++;
            else
                m_count = 0;
        }

        public void ShowAnimation(string strContent)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                TbContent.Text = strContent;
                CvMain.Visibility = Visibility.Visible;
            }));
            m_timer.Start();
        }

        public void HideAnimation()
        {
            // Resetting here makes the next ShowAnimation start again from frame 0.
            m_count = 0;
            m_timer.Stop();
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                CvMain.Visibility = Visibility.Hidden;
                for (int i = 0; i < 8; i++)
                    loadAnimation[i].Visibility = Visibility.Hidden;
            }));
        }
    }
}
