/*
 * Empty class with only a parameterless constructor.
 */
using System.Windows;


namespace MelroRen.RalvobexBrowser.Class
{
	class Class1
	{
		public Class1()
		{
		}
	}
}
