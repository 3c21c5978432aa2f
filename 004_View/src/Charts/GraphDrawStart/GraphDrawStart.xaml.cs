/*
 * Before the start-drawing dialog opens, its layout is sized from the GraphDrawStartViewModel in
 * DataContext, so DataContext must be set before ShowDialog is called. The feature and difference
 * rows collapse to zero height when their log file paths are empty. The output-tab column appears
 * only when tab selection is enabled. Checkbox changes in the view call back into the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace View.Charts.GraphDrawStart;

/// <summary>
/// GraphDrawStart.xaml の相互作用ロジック
/// </summary>
public partial class GraphDrawStart : Window
{
    public GraphDrawStart()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Hides Window.ShowDialog, so the layout setup runs only when the call is made through a
    /// GraphDrawStart reference. If DataContext holds another type, the cast throws and the
    /// exception is ignored, so the dialog opens with its XAML layout.
    /// </summary>
    public new Nullable<bool> ShowDialog()
    {
        try
        {
            var dataContext = (GraphDrawStartViewModel)this.DataContext;
            if (dataContext != null)
            {
                if (string.IsNullOrEmpty(dataContext.FeatureLogFile))
                {
                    RowFeature.Height = new GridLength(0);
                    FeatureFrame.Visibility = Visibility.Collapsed;
                }
                else
                {
                    RowFeature.Height = GridLength.Auto;
                    FeatureFrame.Visibility = Visibility.Visible;
                }

                if (string.IsNullOrEmpty(dataContext.DifferenceLogFile))
                {
                    RowDifference.Height = new GridLength(0);
                    DifferenceFrame.Visibility = Visibility.Collapsed;
                }
                else
                {
                    RowDifference.Height = GridLength.Auto;
                    DifferenceFrame.Visibility = Visibility.Visible;
                }
                
                // With tab selection the window is 700 wide to make room for the tab column;
                // without it the window is 500 wide and the column has zero width.
                if (dataContext.UseOutputTabSelect)
                {
                    this.Width = 700;
                    ColumnTab.Width = GridLength.Auto;
                    TabOutputFrame.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Width = 500;
                    ColumnTab.Width = new GridLength(0);
                    TabOutputFrame.Visibility = Visibility.Collapsed;
                }
                
                this.Owner = Application.Current.MainWindow;
            }
        }
        catch (Exception)
        {                
        }

        return base.ShowDialog();
    }

    private void CheckBox_CheckChange(object sender, RoutedEventArgs e)
    {
        var dataContext = (GraphDrawStartViewModel)this.DataContext;
        if (dataContext != null)
        {
            dataContext.SetAdvice();
        }
    }
}
