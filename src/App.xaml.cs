using System.Windows;

namespace b.Linkr {
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
public partial class App : Application {
    }
}
