/*
 * Records a diagnostic log in log.txt. The constructor recreates the file with a header of
 * application, environment and process details, and each WriteEntry call then appends one
 * timestamped line. The writer is closed after every use, so the file is not held open between
 * calls. Create one Logger before writing entries, because creating another one later truncates
 * everything logged so far.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace App.Splash
{
	/**
	 * Class which allows to log all the operations on a log file
	 */
	public class Logger
	{
		private string logFilePath;
		private StreamWriter writer;
		/**
		 * Put in the file log all the basic application information
		 */
		public Logger()
		{
			// The path is relative, so the file is written to the process's current directory,
			// which need not be the executable's folder.
			logFilePath = "log.txt";
			try
			{
        writer = File.CreateText(logFilePath);
				writer.WriteLine("*******************************");
				writer.WriteLine("* PriteNor C# *");
				writer.WriteLine("*******************************");
        writer.WriteLine("[Application Data]");
        writer.WriteLine("ProductName = " + Application.ProductName);
        writer.WriteLine("ProductVersion = " + Application.ProductVersion);
        writer.WriteLine("ExecutablePath = " + Application.ExecutablePath);
        writer.WriteLine("CommonAppDataPath = " + Application.CommonAppDataPath);
        writer.WriteLine("CommonAppDataRegistry = " + Application.CommonAppDataRegistry);
        writer.WriteLine("CurrentCulture = " + Application.CurrentCulture.ToString());
        writer.WriteLine("LocalUserAppDataPath = " + Application.LocalUserAppDataPath);
        writer.WriteLine("StartupPath = " + Application.StartupPath);
        writer.WriteLine("UserAppDataPath = " + Application.UserAppDataPath);
        writer.WriteLine("UserAppDataRegistry = " + Application.UserAppDataRegistry);
        writer.WriteLine("*******************************");
        writer.WriteLine("[Environment Data]");
        writer.WriteLine("CommandLine = " + Environment.CommandLine);
        writer.WriteLine("CurrentDirectory = " + Environment.CurrentDirectory);
        writer.WriteLine("MachineName = " + Environment.MachineName);
        writer.WriteLine("OSVersion = " + Environment.OSVersion);
        writer.WriteLine("UserDomainName = " + Environment.UserDomainName);
        writer.WriteLine("UserName = " + Environment.UserName);
        writer.WriteLine("Dotnet Version = " + Environment.Version);
        writer.WriteLine("*******************************");
        writer.WriteLine("[Process Data]");
        Process curProc = Process.GetCurrentProcess();
        Process[] procs = Process.GetProcesses();
        foreach (Process p in procs)
        {
          // Every other running process is listed by name and id, and the logger's own process is
          // skipped by comparing Id.
          if (curProc.Id != p.Id)
            writer.WriteLine(p.ProcessName + " - " + p.Id);
        }
        writer.WriteLine("*******************************");
        writer.WriteLine("[Application Startup]");
        // Closing here releases the file so that WriteEntry can reopen it for appending.
        writer.Close();
			}
			catch (Exception)
			{
				// The file stays unlocked for WriteEntry even when the header fails.
				if (writer != null)
					writer.Close();
			}
		}
		/**
		 * Permet d'écrire l'information s dans le fichier log
		 */
		public void WriteEntry(string s)
		{
			try
			{
        DateTime now = DateTime.Now;
        // DateTime's default text leaves out milliseconds, so they are appended without padding:
        // at 45 ms the suffix is .45, and the line reads [time.45] : message.
        s = "[" + now + "." + now.Millisecond + "] : " + s;
        // The file is reopened in append mode for every entry, and any exception is discarded, so
        // a failed write never reaches the caller.
        writer = File.AppendText(logFilePath);
        writer.WriteLine(s);
				writer.Close();
			}
			catch (Exception) {}
		}
	}
}
