/*
 * Moves files between a configured local directory and the task's download folder. UploadFile
 * copies a file into the directory and renames it to a destination name. DownloadAllFiles moves
 * each file whose path matches the configured filter into a per-task folder under the user data
 * folder, replacing files with the same name. Both methods record counts in the statistics store
 * and ignore any failure there.
 */
using Desk.SageConnect.Core.Contracts;

using Desk.Statistics.External;

using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Desk.SageConnect.Core.Provider
{
	public class LocalFileProvider : FrameworkProvider
	{
		#region INSTANCE

		private ILocalFileSettings _settings;
		private int _taskId;

		#endregion INSTANCE

		#region Create
		public static LocalFileProvider Create(int taskId, ILocalFileSettings settings, IFramework framework, ILogProvider log)
		{
			return new LocalFileProvider(taskId, settings, framework, log);
		}

		protected LocalFileProvider(int taskId, ILocalFileSettings settings, IFramework framework, ILogProvider log) : base(framework, log)
		{
			_settings = settings;
			_taskId = taskId;
		}

		#endregion Create

		public void UploadFile(string filename)
		{
			UploadFile(filename, Path.GetFileName(filename));
		}

		/// <summary>
		/// The copy first lands under its own file name, replacing any file already there, and is
		/// then moved to destinationname; "out/a.pdf" with "b.pdf" becomes a.pdf and then b.pdf in
		/// the directory. An existing destination is deleted first. When source and destination are
		/// the same path ignoring case, neither the delete nor the move happens.
		/// </summary>
		public void UploadFile(string filename, String destinationname)
		{
			if (!Directory.Exists(_settings.LocalDirectory))
			{
				Log.Warning($"Ziel '{_settings.LocalDirectory}' nicht vorhanden. Erstelle Verzeichnis...");
				Directory.CreateDirectory(_settings.LocalDirectory);
			}
			var source = Path.Combine(_settings.LocalDirectory, Path.GetFileName(filename));
			var destination = Path.Combine(_settings.LocalDirectory, destinationname);

			Log.Debug("Kopiere Datei in Zielverzeichnis");
			if (File.Exists(source)) { File.Delete(source); }
			File.Copy(filename, source);
			Log.Debug("Bennen Datei um");
			if (File.Exists(destination) && !string.Equals(source, destination, StringComparison.OrdinalIgnoreCase))
			{
				Log.Warning($"Datei: '{destination}' bereits vorhanden. Datei wird gelöscht.");
				File.Delete(destination);
			}
			if (!string.Equals(source, destination, StringComparison.OrdinalIgnoreCase)) { File.Move(source, destination); }
			
			try { StatisticsProvider.Create(Framework.SageCustomerId, this.ClientId).Add(DateTime.Now, "Local", "Upload", 1); } catch (Exception) { }
		}

		public void DownloadAllFiles()
		{
			if (!Directory.Exists(_settings.LocalDirectory))
			{
				Log.Warning($"Target directory '{_settings.LocalDirectory}' does not exist!");
				return;
			}
			var files = Directory.GetFiles(_settings.LocalDirectory).Where(f => FitsMask(f, _settings.LocalFileNameFilter)).ToList();

			// Each task id gets its own subfolder, so task 7 uses Download\7 under the user data
			// folder.
			var localDownloadPath = Path.Combine(ApplicationData.UserDataFolder, "Download", _taskId.ToString());
			if (!Directory.Exists(localDownloadPath))
			{
				Directory.CreateDirectory(localDownloadPath);
			}
			// The statistic counts the matched files before any of them is moved.
			if (files.Count > 0) { try { StatisticsProvider.Create(Framework.SageCustomerId, this.ClientId).Add(DateTime.Now, "Local", "Download", files.Count); } catch (Exception) { } }
			files.ForEach(f => {
				if (File.Exists(Path.Combine(localDownloadPath, Path.GetFileName(f))))
				{
					File.Delete(Path.Combine(localDownloadPath, Path.GetFileName(f)));
				}
				File.Move(f, Path.Combine(localDownloadPath, Path.GetFileName(f)));
			});
		}


		/// <summary>
		/// The filter is a case-insensitive regular expression matched anywhere in the full path; a
		/// blank filter or "*" accepts every file.
		/// </summary>
		private bool FitsMask(string file, string pattern)
		{
			if (string.IsNullOrWhiteSpace(file))
			{
				return false;
			}
			if (string.IsNullOrWhiteSpace(pattern) || pattern == "*")
			{
				return true;
			}
			var regex = new Regex(pattern, RegexOptions.IgnoreCase);
			return regex.IsMatch(file);
		}
	}
}
