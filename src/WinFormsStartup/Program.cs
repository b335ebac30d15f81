using TextProcessing;
using ModuleReflection;
using System;
using System.Windows.Forms;
namespace WinFormsStartup
{
	internal abstract class Program
	{
		[STAThread]
		private static void Main()
		{
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException); //记录异常
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new zenmeVan.Form1());
		}

		private static void OnUnhandledException(object that, object e)
		{
			LogToConsole(((UnhandledExceptionEventArgs)e).ExceptionObject.ToString());  //记录异常
			ShowErrorMessage(((UnhandledExceptionEventArgs)e).ExceptionObject.ToString());
		}

		internal static void LogToConsole(object txt)
		{
			Console.WriteLine((string)txt);
		}

		internal static void ShowErrorMessage(object txt)
		{
			zenmeVan.Form1.c_错误((string)txt);
		}

	}
}
