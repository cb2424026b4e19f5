using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cake3;
using ICSharpCode.SharpZipLib.Zip;
using qzLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace qzLite.Tests
{
	/// <summary>
	/// Runs a test as the program runs: on its own UI thread, with its own config folder
	/// (XDG_CONFIG_HOME, where the ini lives) and a scratch folder for archives.
	/// </summary>
	static class Host
	{
		public static string Dir;

		public static string Ini { get { return Path.Combine(Dir, "config/qzLite3/qzLite3.ini"); } }

		static System.Collections.Concurrent.BlockingCollection<Action> jobs;
		static Exception failure;

		/// <summary>
		/// One UI thread serves every test, as the program has one (Mono's synchronization context
		/// stays bound to the first thread that used it).
		/// </summary>
		public static void Run(Action body)
		{
			if (jobs == null) {
				jobs = new System.Collections.Concurrent.BlockingCollection<Action>();
				Thread ui = new Thread(delegate() {
					SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
					while (true) jobs.Take()();
				});
				ui.IsBackground = true;
				ui.SetApartmentState(ApartmentState.STA);
				ui.Start();
			}
			Exception error = null;
			ManualResetEvent done = new ManualResetEvent(false);
			jobs.Add(delegate {
				try {
					Dir = Path.Combine(Path.GetTempPath(), "qzt" + Guid.NewGuid().ToString("N"));
					string config = Directory.CreateDirectory(Path.Combine(Dir, "config")).FullName;
					Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
					// Mono's file dialogs start in the config folder, whatever ~/.mono/mwf_config holds, and
					// keep their settings there. (No images there: Mono's thumbnails can deadlock a quick click.)
					Type mwf = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
					mwf.GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", config });
					mwf.GetNestedType("MWFConfigInstance", BindingFlags.NonPublic).GetField("full_file_name", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Path.Combine(config, "mwf_config"));
					typeof(Cakdir3).GetField("OnPasswordDefault", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
					Main_sc.MainForm_Count = 0;
					CoreFormQZL.MonitorForm = null;
					failure = null;
					body();
					if (failure != null) throw failure;
				} catch (Exception ex) {
					error = ex;
				} finally {
					Form[] open = new Form[Application.OpenForms.Count];
					((System.Collections.ICollection)Application.OpenForms).CopyTo(open, 0);
					foreach (Form f in open) f.Dispose();
					try {
						Directory.Delete(Dir, true);
					} catch (IOException) {
					}
					done.Set();
				}
			});
			done.WaitOne();
			if (error != null) throw new Exception(error.Message, error);
		}

		/// <summary>Starts the host form as Main does, with an ini written beforehand if given.</summary>
		public static CoreFormQZL Start(string ini, params string[] args)
		{
			if (ini != null) {
				Directory.CreateDirectory(Path.GetDirectoryName(Ini));
				File.WriteAllText(Ini, ini);
			}
			CoreFormQZL form = new CoreFormQZL();
			form.Size = new System.Drawing.Size(0, 0);
			typeof(CoreFormQZL).GetField("args", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, args);
			form.Show();
			Pump();
			return form;
		}

		public static void Pump()
		{
			for (int i = 0; i < 5; i++) {
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>Pumps the UI until done holds, failing after ten seconds.</summary>
		public static void Wait(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!done()) {
				Assert.True(DateTime.Now < end, "timed out");
				Pump();
			}
		}

		/// <summary>Runs act on the first shown form whose type has the given name (for modal dialogs).</summary>
		public static void OnForm(string type, Action<Form> act)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate {
				foreach (Form f in Application.OpenForms) {
					if (f.GetType().Name == type && f.Visible) {
						timer.Stop();
						try {
							act(f);
						} catch (Exception ex) {
							// Reported by Run once the test body is done; the dialog goes away.
							failure = ex;
							f.Close();
						}
						return;
					}
				}
			};
			timer.Start();
		}

		static FieldInfo Find(Type type, string name)
		{
			FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			return field != null ? field : Find(type.BaseType, name);
		}

		/// <summary>A field of obj or of its base classes, public or not.</summary>
		public static T Field<T>(object obj, string name)
		{
			return (T)Find(obj.GetType(), name).GetValue(obj);
		}

		public static void Click(object obj, string name)
		{
			object item = Field<object>(obj, name);
			item.GetType().GetMethod("PerformClick").Invoke(item, null);
		}

		/// <summary>A zip at Dir/name holding the given entries ("dir/" is a folder), each file's text its name.</summary>
		public static string Zip(string name, params string[] entries)
		{
			string file = Path.Combine(Dir, name);
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(file))) {
				foreach (string entry in entries) {
					zip.PutNextEntry(new ZipEntry(entry));
					if (!entry.EndsWith("/")) {
						byte[] data = System.Text.Encoding.UTF8.GetBytes(entry);
						zip.Write(data, 0, data.Length);
					}
				}
			}
			return file;
		}
	}
}
