using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace MysticLight
{
    /// <summary>
    /// The information window behind Button_Info. The one instance is shown again on every click,
    /// so closing it only hides it.
    /// </summary>
    public partial class Window_Information : Window
    {
        private App App_Content;

        public Window_Information(App App_Content)
        {
            InitializeComponent();
            this.App_Content = App_Content;
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            TextBlock_Program.Text = name.Name;
            TextBlock_Version.Text = name.Version.ToString();
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            App_Content.bInformationOpen = false;
            Hide();
        }
    }
}
