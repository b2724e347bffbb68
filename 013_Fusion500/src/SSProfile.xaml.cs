/*
 * Provides a singleton dialog that takes an audio profile name and strips every character other
 * than letters, digits, underscore, hyphen and space as the user types. On OK it saves the profile
 * through AudioProfileHelper and adds it to SonicStudio's profile list, then collapses itself.
 * Becoming visible clears the name box.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace Fusion500
{
    /// <summary>
    /// Interaction logic for SSProfile.xaml
    /// </summary>
    public partial class SSProfile : UserControl
    {
        // file name constraint
        private static string FileNameConstraint = @"^[\w\- ]+$";

        /// <summary>
        /// Created lazily by getInstance on first use.
        /// </summary>
        private static SSProfile m_instance = null;

        public static SSProfile getInstance()
        {
            if (m_instance == null)
                m_instance = new SSProfile();

            return m_instance;
        }

        public SSProfile()
        {
            InitializeComponent();

            IsVisibleChanged += SSProfile_IsVisibleChanged;
        }

        private void SSProfile_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Clears the text only when the control becomes visible, so each opening starts empty.
            if ((bool)e.NewValue)
            {
                TbProfileName.Text = "";
            } else
            {

            }
        }

        public void LoadMultiLanguages()
        {
            LbTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Save Audio Profile");
            LbProfileName.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Profile Name:");
            btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            btnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }
        private void OnClick(object sender, EventArgs e)
        {
            if ((Button)sender == btnOK)
            {
                // An empty name closes the dialog without saving anything.
                if (TbProfileName.Text.Length > 0)
                {
                    AudioProfileHelper.getInstance().SaveProfile(TbProfileName.Text);
                    SonicStudio.getInstance().CreateAudioProfilesList(TbProfileName.Text);
                }
                this.Visibility = Visibility.Collapsed;
            } else if ((Button)sender == btnCancel)
            {
                this.Visibility = Visibility.Collapsed;
            }
        }

        private void TbProfileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Allowed characters constraint
            if (!Regex.IsMatch(TbProfileName.Text, FileNameConstraint))
            {
                // Empty text also fails the + quantifier but is left alone; only non-empty text
                // with illegal characters is cleaned.
                if (TbProfileName.Text.Length > 0)
                {
                    // Remove illegal characters
                    TbProfileName.Text = Regex.Replace(TbProfileName.Text, @"[^\w\- ]", "");
                    // Setting Text raises TextChanged again; the cleaned text now matches, so it
                    // stops after one pass. The caret is moved to the end so typing continues
                    // after the last character.
                    TbProfileName.CaretIndex = TbProfileName.Text.Length;
                }
            }
        }
    }
}
