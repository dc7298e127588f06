using System.Windows;
using System.Windows.Controls;

namespace Client.Modules.Components.Views
{
    // <summary>
    /// Interaction logic for AddColor.xaml
    /// </summary>
    public partial class AddColor : UserControl
    {
        public AddColor()
        {
            // Builds the controls declared in AddColor.xaml; named elements stay null until this
            // runs.
            InitializeComponent();

        }
    }
}
