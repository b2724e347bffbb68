/*
 * Plays a looping eight-frame loading animation under a caption: ShowAnimation sets the text,
 * reveals the canvas and starts a 200 ms timer, each tick shows only the current frame, and
 * HideAnimation stops the timer and hides everything. UI changes are posted through the
 * Dispatcher.
 */
using System;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Threading;

namespace Fusion500
{
    public partial class Animation : UserControl
    {
        /// <summary>
        /// Creates an instance on the first call; because the constructor also stores itself, this
        /// returns whichever Animation was constructed most recently.
        /// </summary>
        public static Animation getInstance()
        {
            if (m_instance == null)
                m_instance = new Animation();

            return m_instance;
        }

        private static Animation m_instance = null;
        private List<Image> loadAnimation = new List<Image>();
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        private int m_count = 0;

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
            // Copies the counter before it advances, so the queued UI work shows the frame that
            // was current at this tick.
            int frame = m_count;
            ThreadPool.QueueUserWorkItem(o =>
            {
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    // Skips the update if HideAnimation stopped the timer after this tick was
                    // queued, so a late frame does not reappear.
                    if (!m_timer.Enabled)
                        return;
                    for (int i = 0; i < 8; i++)
                        loadAnimation[i].Visibility = System.Windows.Visibility.Hidden;

                    loadAnimation[frame].Visibility = System.Windows.Visibility.Visible;
                }));
            });

            // Wraps the counter within 0..7, so the tick after frame 7 shows frame 0.
            if (m_count < 7)
                m_count++;
            else
                m_count = 0;
        }

        public void ShowAnimation(string strContent)
        {
            Dispatcher.BeginInvoke((Action)(() =>
            {
                TbContent.Text = strContent;
                CvMain.Visibility = System.Windows.Visibility.Visible;
            }));

            m_timer.Start();
        }

        public void HideAnimation()
        {
            m_count = 0;
            m_timer.Stop();

            Dispatcher.BeginInvoke((Action)(() =>
            {
                CvMain.Visibility = System.Windows.Visibility.Hidden;

                for (int i = 0; i < 8; i++) loadAnimation[i].Visibility = System.Windows.Visibility.Hidden;
            }));
        }
    }
}
