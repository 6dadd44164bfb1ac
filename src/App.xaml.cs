using System.Windows;

namespace AudioMarkerCutter
{
    public partial class App : Application
    {
    }
}
