using System.Windows;

namespace My_FW_Update
{
	public partial class App : Application
	{
	}
}
