/*
 * Code-behind whose constructor only loads the control's XAML content and adds no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Modules.Components.Views
{
    // <summary>
    /// Interaction logic for AddSentencePair.xaml
    /// </summary>
    public partial class AddSentencePair : UserControl
    {
        public AddSentencePair()
        {
            InitializeComponent();

        }
    }
}
