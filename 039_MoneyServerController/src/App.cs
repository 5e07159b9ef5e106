using System.Windows;

namespace MoneyServerController {
    public partial class App : Application {
    }
}
