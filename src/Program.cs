/*
 * Runs frmOSMem as the application's window until that window closes.
 */
using System;
using System.Windows.Forms;

namespace OS_Memory_Usage
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new frmOSMem());
		}
	}
}
