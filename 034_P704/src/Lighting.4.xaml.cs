using System.Windows;
using System.Windows.Controls;

namespace P704
{
    public partial class Lighting : UserControl
    {
    }
}
