using System;
using System.Threading;
using System.Windows.Forms;
using SelmeTor.Properties;
using Microsoft.Win32;
using System.Security.Cryptography;
using RestSharp;

namespace SelmeTor
{
	/// <summary>
	/// What to do when a pre-execution check fails.
	/// </summary>
	enum ActionOnCheckFailure
	{
		ContinueExecution,
		ExitExecution,
		SkipExecution
	}

	/// <summary>
	/// Scope at which an execution runs: device, global attributes or user.
	/// </summary>
	enum ExecutionContext
	{
		DeviceLevel,
		GlobalAttributes,
		UserLevel
	}

	/// <summary>
	/// The start: shows the main window listing the files given as arguments.
	/// </summary>
	static class WindowsDeployer
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(new MimeTro(args));
		}
	}
}
