using System.Windows;

namespace DesktopNLayerMultipleAssembly
{
    public partial class App : Application
    {
    }
}
