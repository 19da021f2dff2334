using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DataLoggerREF601R2.Tests
{
	/// <summary>
	/// The relay stand-in (stubs/REF601) on a socat pty pair; the program's COM1 is its other end.
	/// </summary>
	sealed class Relay : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "ref601-" + Guid.NewGuid().ToString("N"));
		readonly Process socat, relay;
		readonly StringBuilder output = new StringBuilder();

		public Relay(int station, string image)
		{
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "image"), image);
			socat = Start("socat", string.Format("pty,raw,echo=0,link={0}/relay pty,raw,echo=0,link={0}/com", dir));
			Until(() => File.Exists(dir + "/relay") && File.Exists(dir + "/com"));
			relay = Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ref601"), string.Format("{0}/relay {1} {0}/image", dir, station));
			relay.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
			relay.BeginOutputReadLine();
			Until(() => Output.Contains("station"));
			Environment.SetEnvironmentVariable("MODBUS_COM1", dir + "/com");
		}

		/// <summary>What the stand-in printed: its start line and each write it applied.</summary>
		public string Output
		{
			get { lock (output) return output.ToString(); }
		}

		/// <summary>An image of "address value" lines from pairs of numbers.</summary>
		public static string Image(params int[] pairs)
		{
			return string.Join("\n", Enumerable.Range(0, pairs.Length / 2).Select(i => pairs[2 * i] + " " + pairs[2 * i + 1]));
		}

		/// <summary>
		/// A new empty folder for the settings file, which lies under ApplicationData: Mono takes
		/// it from XDG_CONFIG_HOME. Returns the file's path.
		/// </summary>
		public static string NewSettingsFolder()
		{
			string home = Path.Combine(Path.GetTempPath(), "ref601-cfg-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
			return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "DataLoggerREF601R2.ini";
		}

		public static ModbusInterface Link(int station)
		{
			ModbusInterface mb = new ModbusInterface();
			mb.ValNodo = station;
			mb.ValTimeout = 300;
			mb.IModbusInit();
			return mb;
		}

		public static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
		}

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		/// <summary>
		/// Runs the call while a timer closes the modal box that it shows. Returns the box's
		/// caption, or null when none showed.
		/// </summary>
		public static string Message(Action call)
		{
			string caption = null;
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
			{
				timer.Tick += (s, e) =>
				{
					Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
					if (box != null)
					{
						caption = box.Text;
						box.Close();
					}
				};
				timer.Start();
				call();
			}
			return caption;
		}

		static Process Start(string file, string args)
		{
			ProcessStartInfo si = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
			return Process.Start(si);
		}

		static void Until(Func<bool> cond)
		{
			for (int i = 0; i < 100 && !cond(); i++)
				Thread.Sleep(50);
		}

		public void Dispose()
		{
			foreach (Process p in new[] { relay, socat })
			{
				if (!p.HasExited)
					p.Kill();
				p.WaitForExit();
			}
			Directory.Delete(dir, true);
		}
	}
}
