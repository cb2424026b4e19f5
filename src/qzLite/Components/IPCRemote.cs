using System;

namespace qzLite.Components
{
	public class RemoteExecuteEventArgs : EventArgs
	{
		public string[] args;

		public RemoteExecuteEventArgs(string[] args)
		{
			this.args = args;
		}
	}

	public delegate void RemoteExecuteEventHandler(object sender, RemoteExecuteEventArgs e);

	/// <summary>
	/// The object a later launch calls over IPC to hand its command line to the running copy.
	/// </summary>
	public class IPCRemote : MarshalByRefObject
	{
		public static event RemoteExecuteEventHandler OnRemoteExecute;

		public void ExecuteCommand(string[] args)
		{
			if (OnRemoteExecute != null) {
				OnRemoteExecute(this, new RemoteExecuteEventArgs(args));
			}
		}
	}
}
