/*
 * Starts the program by showing mainform on a single-threaded apartment thread, returning once it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace WICDS_Manager
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new mainform());
		}
	}
}
