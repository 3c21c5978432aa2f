/*
 * Code-behind for a user control whose constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace View.Charts.Trigger.InputOutputResults
{
    /// <summary>
    /// InputOutputResults.xaml の相互作用ロジック
    /// </summary>
    public partial class InputOutputResults : UserControl
    {
        public InputOutputResults()
        {
            InitializeComponent();
        }
    }
}
