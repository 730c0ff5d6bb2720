/*
 * Appends timestamped, level-tagged lines to a text log file whose name gets the current local
 * date inserted before the extension, so each day writes to its own file. Each public level method
 * checks the configured level, then the shared private Log formats the line and, under a
 * per-instance lock, creates the directory if needed and appends.
 */
using System;
using System.IO;
using desk.LicensingSystem.Core.Contracts;

namespace desk.LicensingSystem.Core.Provider;

public class FileLog : ILogger
{
    private object _syncObject = new();
    private LogLevel _level;
    private string _path;
    private string _filename;
    private string _extension;

    /// <summary>
    /// Splits the given path into directory, base name and extension so that FullPath can rebuild
    /// it with a date suffix.
    /// </summary>
    public FileLog(LogLevel level, string filename)
    {
        _level = level;
        _path= Path.GetDirectoryName(filename);
        _filename = Path.GetFileNameWithoutExtension(filename);
        _extension = Path.GetExtension(filename);
    }

    public string Name => "FILE";

    public void Debug(string message)
    {
        // A message equal to "date" in any letter case is dropped before the level check.
        if (message != null && message.ToLower() == "date")
            return;

        // A message is written only when the configured level's numeric value is at most that of
        // the message's level.
        if ((int)_level <= (int)LogLevel.Debug)
            Log(LogLevel.Debug, message);
    }

    public void Error(string message)
    {
        if ((int)_level <= (int)LogLevel.Error)
            Log(LogLevel.Error, message);
    }

    public void Error(System.Exception ex)
    {
        if ((int)_level <= (int)LogLevel.Error)
            Log(LogLevel.Error, ex.ToString());
    }

    public void Info(string message)
    {
        if ((int)_level <= (int)LogLevel.Info)
            Log(LogLevel.Info, message);
    }

    public void Warn(string message)
    {
        if ((int)_level <= (int)LogLevel.Warn)
            Log(LogLevel.Warn, message);
    }

    public void Dispose() {}

    private void Log(LogLevel level,string message) => Log(level.ToString(),message);

    private void Log(string levelname, string message) 
    {
        string output = $"{DateTime.Now} [{levelname}]: {message}{Environment.NewLine}";
        lock (_syncObject) 
            {
                string filename = FullPath();

                string directory = Path.GetDirectoryName(filename);
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                
                File.AppendAllText(filename, output); 
            }
    }

    /// <summary>
    /// Evaluated on every write, so the target rolls over at local midnight; logs/app.log becomes
    /// logs/app_yyyy-MM-dd.log.
    /// </summary>
    string FullPath() => Path.Combine(_path, $"{_filename}_{DateTime.Now:yyyy-MM-dd}" + _extension);
}
