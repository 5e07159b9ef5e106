/*
 * Window whose button opens AddWindow as a modal dialog.
 */
using System.Windows;

namespace DesktopNLayerMultipleAssembly
{
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
        }

        private void btnAddWindow_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks this handler until the add window is closed.
            new AddWindow().ShowDialog();
        }
    }
}
