using System;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;

namespace Example
{
	/// <summary>
	/// Does a script's part: creates OsdWindowManager, holds it as Test and calls the method that
	/// the first argument names with the rest.
	/// </summary>
	internal static class Program
	{
		private static void Main(string[] args)
		{
			Test test = new OsdWindowManager();
			switch (args[0])
			{
			case "MyAdd":
				Console.WriteLine(test.MyAdd(int.Parse(args[1]), int.Parse(args[2])));
				break;
			case "MyStrCat":
				Console.WriteLine(test.MyStrCat(args[1], args[2]));
				break;
			case "PrintOSD":
				int[] n = args.Skip(2).Select(int.Parse).ToArray();
				test.PrintOSD(args[1], n[0], n[1], n[2], n[3], n[4], n[5]);
				// Pump window messages until the OSD window has gone.
				Form osd = Application.OpenForms.Cast<Form>().First(f => f.Visible);
				osd.VisibleChanged += (sender, e) => Application.ExitThread();
				Application.Run();
				break;
			}
		}
	}
}
