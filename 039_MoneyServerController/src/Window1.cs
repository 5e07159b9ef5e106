/*
 * Window buttons start or stop one Windows service through a shared ServiceController, each
 * handler re-reading the status and acting only from a settled state.
 */
using System.Windows;
using System.Windows.Controls;
using System.ServiceProcess;

namespace MoneyServerController {
    public partial class Window1 : Window {
        private System.ServiceProcess.ServiceController m_moneyCtrl;

        public Window1() {
            InitializeComponent();
            this.m_moneyCtrl = new System.ServiceProcess.ServiceController();
            this.m_moneyCtrl.ServiceName = "Service1";
        }

        private void btnStart_Click(object sender, RoutedEventArgs e) {
            // Status is cached until Refresh, so without it a stale value could skip the call or
            // fire it at the wrong time.
            m_moneyCtrl.Refresh();
            // Pending states such as StartPending or StopPending make the click do nothing.
            if (m_moneyCtrl.Status == System.ServiceProcess.ServiceControllerStatus.Stopped) {
                m_moneyCtrl.Start();
            }
        }

        private void btnStop_Click(object sender, RoutedEventArgs e) {
            m_moneyCtrl.Refresh();
            if (m_moneyCtrl.Status == System.ServiceProcess.ServiceControllerStatus.Running) {
                m_moneyCtrl.Stop();
            }
        }
    }
}
