/*
 * Starts the WinForms application on an STA thread with zenmeVan.Form1 as its main form. A
 * domain-wide unhandled-exception handler writes the exception text to the console and passes it
 * to Form1.c_错误.
 */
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
			// Attached before Application.Run so exceptions raised while constructing or running
			// the form also reach the handler.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException); //记录异常
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new zenmeVan.Form1());
		}

		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			LogToConsole(e.ExceptionObject.ToString());  //记录异常
			ShowErrorMessage(e.ExceptionObject.ToString());
		}

		internal static void LogToConsole(string txt)
		{
			Console.WriteLine(txt);
		}

		internal static void ShowErrorMessage(string txt)
		{
			zenmeVan.Form1.c_错误(txt);
		}

	}
}
