/*
 * Registers three global exception hooks so that failures surface as message boxes, built from
 * resource format strings with the failing method name and the exception message. Non-null
 * domain-level exceptions end the process. Dispatcher and unobserved task exceptions let the user
 * answer Yes to mark them handled or observed.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using TordeRa.Properties;
using MessageBox = System.Windows.MessageBox;

namespace TordeRa
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App
    {
        public App()
        {
            // Subscribing in the constructor makes the hooks active before any window code runs.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;
            // ExceptionObject can be a non-Exception object; that case shows only a warning and
            // returns without calling Exit.
            if (ex == null)
            {
                MessageBox.Show(TordeRa.Properties.Resources.App_Ex_null, "null Exception", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            var n = ex.TargetSite.Name;
            var m = ex.Message;
            MessageBox.Show(string.Format(TordeRa.Properties.Resources.App_Ex_CurrentDom, n, m), "UnhandledException", MessageBoxButton.OK,
                MessageBoxImage.Error);
            // Exits with code 0 after the user dismisses the dialog.
            Environment.Exit(0);
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            var n = e.Exception.TargetSite.Name;
            var m = e.Exception.Message;
            var res = MessageBox.Show(string.Format(TordeRa.Properties.Resources.App_Ex_Dispatcher, n, m), "DispatcherUnhandledException", MessageBoxButton.YesNo,
                MessageBoxImage.Warning);
            // Answering No leaves Handled false, so WPF's default handling proceeds.
            if (res == MessageBoxResult.Yes)
            {
                e.Handled = true;
            }
        }

        private void TaskScheduler_UnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
        {
            // Reads the AggregateException's InnerException, which is its first wrapped exception.
            var n = e.Exception.InnerException.TargetSite.Name;
            var m = e.Exception.InnerException.Message;
            var res = MessageBox.Show(string.Format(TordeRa.Properties.Resources.App_Ex_Task, n, m), "UnobservedTaskException", MessageBoxButton.YesNo,
                MessageBoxImage.Warning);
            if (res == MessageBoxResult.Yes)
            {
                // Yes marks the exception observed; No leaves it unobserved.
                e.SetObserved();
            }
        }

    }
}
