using System.Windows;

namespace Bit_Error_Rate_Analysis
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
