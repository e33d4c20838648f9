/*
 * Confirmation dialog shown while a download is running; confirm returns true and cancel false
 * through DialogResult, and dragging the border moves the window.
 */
using System.Windows;
using System.Windows.Input;

namespace Update.Views
{
    /// <summary>
    /// CloseDowingTipWin.xaml 的交互逻辑
    /// </summary>
    public partial class CloseDowingTipWin : Window
    {
        public CloseDowingTipWin()
        {
            InitializeComponent();
        }

        private void ConfirmBtn_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog already closes it, so the
            // caller's ShowDialog returns this value.
            this.DialogResult = true;
            this.Close();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
