/*
 * Cycles eight stacked images as a loading spinner: a 200 ms timer advances a frame counter, and
 * each tick shows only the image for that frame. Visibility drives it, so showing the control
 * starts the timer, and hiding it stops the timer, resets the counter and hides every image.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Forms;

namespace X801
{
    /// <summary>
    /// LoadingAnimation.xaml 的互動邏輯
    /// </summary>
    public partial class LoadingAnimation : System.Windows.Controls.UserControl
    {
        #region singleton
        static LoadingAnimation m_instance = null;

        /// <summary>
        /// The constructor also registers the first instance built, so a control created from
        /// markup can become the one getInstance returns.
        /// </summary>
        public static LoadingAnimation getInstance()
        {
            if (m_instance == null)
                m_instance = new LoadingAnimation();
            return m_instance;
        }
        #endregion

        #region variable
        private List<System.Windows.Controls.Image> loadAnimation = new List<System.Windows.Controls.Image>();
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        private int m_count = 0;
        #endregion

        public LoadingAnimation()
        {
            InitializeComponent();
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
            if (m_instance == null)
                m_instance = this;

            loadAnimation.Add(imgLoadingAnimation1);
            loadAnimation.Add(imgLoadingAnimation2);
            loadAnimation.Add(imgLoadingAnimation3);
            loadAnimation.Add(imgLoadingAnimation4);
            loadAnimation.Add(imgLoadingAnimation5);
            loadAnimation.Add(imgLoadingAnimation6);
            loadAnimation.Add(imgLoadingAnimation7);
            loadAnimation.Add(imgLoadingAnimation8);

            m_timer.Interval = 200;
            m_timer.Tick += new EventHandler(OnTimer);
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
                ShowLoadingAnimation();
            else
                HideLoadingAnimation();
        }

        private void OnTimer(object sender, EventArgs e)
        {
            // frame is copied before m_count advances, so the queued update shows the value this
            // tick chose, not a later one.
            int frame = m_count;
            ThreadPool.QueueUserWorkItem(new WaitCallback((object o) =>
            {
                // The thread-pool hop ends back on the UI thread through the dispatcher; the
                // Enabled check drops updates that arrive after HideLoadingAnimation has stopped
                // the timer.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (!m_timer.Enabled)
                        return;
                    for (int i = 0; i < 8; i++)
                        loadAnimation[i].Visibility = Visibility.Hidden;
                    loadAnimation[frame].Visibility = Visibility.Visible;
                }));
            }));

            // Wraps from 0 to 7: after frame 7 the counter returns to 0.
            if (m_count < 7)
                m_count++;
            else
                m_count = 0;
        }

        private void ShowLoadingAnimation()
        {
            m_timer.Start();
        }

        private void HideLoadingAnimation()
        {
            // Resetting to 0 makes the next showing start from the first image.
            m_count = 0;
            m_timer.Stop();
            for (int i = 0; i < 8; i++)
                loadAnimation[i].Visibility = Visibility.Hidden;
        }
    }
}
