using System.ComponentModel;
using System.Windows;

namespace MysticLight
{
    /// <summary>
    /// The calibration dialog that SetCalibration shows while every LED holds the calibration
    /// colours. The one instance gets ShowDialog on every click, so closing it only hides it.
    /// </summary>
    public partial class window_LED_JLED : Window
    {
        private App App_Content;

        public window_LED_JLED(App App_Content)
        {
            InitializeComponent();
            this.App_Content = App_Content;
        }

        /// <summary>
        /// Readies the dialog before each ShowDialog.
        /// </summary>
        public void InitialUI()
        {
            Button_OK.Focus();
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
    }
}
