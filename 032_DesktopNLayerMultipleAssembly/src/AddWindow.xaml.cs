/*
 * Window that adds a staff member from the text in its name and position boxes.
 */
using System.Windows;
using BllDalLib.BLL;

namespace DesktopNLayerMultipleAssembly
{
    public partial class AddWindow : Window
    {
        public AddWindow()
        {
            InitializeComponent();
        }

        private void btnAddStaff_Click(object sender, RoutedEventArgs e)
        {
            // The text goes to the manager as typed, and the window stays open afterwards.
            new HospitalManager().AddStaff(txtName.Text, txtPosition.Text);
        }
    }
}
