using System.Windows;

namespace MovingPicturesToPDF
{
    public partial class App : Application
    {
    }
}
