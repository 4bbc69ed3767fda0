using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using QuaveLix.Properties;

namespace QuaveLix
{
	public partial class App : Application
	{
	}
}
