// Stand-in for the Cake3 archive library's queued job (the real library is not available): an
// extract or add job on one archive.
using System;
using System.Collections.Generic;

namespace Cake3.Queue
{
	public enum WorkAction { waExtract, waAdd }

	public class CakdirWorkItem
	{
		public Cakdir3 Cakdir;
		public WorkAction Action;
		public ExtractOptions ExtractOptions;
		/// <summary>The entries to extract when ExtractOptions.extractItem is null.</summary>
		public string[] Selected;
		public string[] AddFiles;
		public string AddBaseFolder;
		/// <summary>The files an extract job wrote.</summary>
		public List<string> Extracted = new List<string>();
		/// <summary>What the job threw, or null.</summary>
		public Exception Error;
		/// <summary>Raised on the thread that ran the job, after it, failed or not.</summary>
		public EventHandler OnFinished;

		public CakdirWorkItem(Cakdir3 cakdir, WorkAction action)
		{
			Cakdir = cakdir;
			Action = action;
		}

		public string ArchiveName { get { return Cakdir.ArchiveName; } }

		public void Run()
		{
			try {
				if (Action == WorkAction.waExtract) Extracted = Cakdir.Extract(ExtractOptions, Selected);
				else Cakdir.Add(AddFiles, AddBaseFolder);
			} catch (Exception ex) {
				Error = ex;
			}
			EventHandler handler = OnFinished;
			if (handler != null) handler(this, EventArgs.Empty);
		}
	}
}
