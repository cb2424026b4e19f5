// Stand-in for the Cake3 archive library's extract options (the real library is not available),
// saved to and read from an XML file.
using System;
using System.IO;
using System.Xml.Serialization;

namespace Cake3
{
	public class ExtractOptions
	{
		public enum overwriteMode { OverwriteAsk, OverwriteAlwayOverwrite, OverwriteSkip, OverwriteRename, OverwriteCompare }

		public string archiveName;
		public string extractFolder;
		public overwriteMode extractOverwrite = overwriteMode.OverwriteAsk;
		public bool allowFolder = true;
		public bool dialogless;
		/// <summary>Masks such as "*.txt"; null means the selected entries.</summary>
		[XmlArray(IsNullable = true)]
		public string[] extractItem = new string[] { "*" };
		public string password = "";

		public ExtractOptions()
		{
		}

		/// <summary>Options for an archive; the destination is the archive's folder.</summary>
		public ExtractOptions(string archiveName)
		{
			this.archiveName = archiveName;
			extractFolder = Utils.ExtractFilePath(archiveName);
		}

		public static void ToXml(ExtractOptions options, string file)
		{
			using (StreamWriter writer = new StreamWriter(Utils.Native(file)))
				new XmlSerializer(typeof(ExtractOptions)).Serialize(writer, options);
		}

		public static ExtractOptions FromXml(string file)
		{
			using (StreamReader reader = new StreamReader(Utils.Native(file)))
				return (ExtractOptions)new XmlSerializer(typeof(ExtractOptions)).Deserialize(reader);
		}
	}
}
