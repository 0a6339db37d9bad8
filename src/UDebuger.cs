/*
 * Debug logger that sends each timestamped message to the Unity console and appends it to a log
 * file under the app's persistent data folder. The folder is created on first use, and the
 * directory check is cached in static state.
 */
using System;
using System.Text;
using UnityEngine;
using com.VelteRel.Debug;
using System.IO;

public class UDebuger : IDebuger
{
#region Properties

    private const string Path = "/VelteRelZombie/";

    /// <summary>
    /// Static, so every instance shares one prefix, and each constructor call overwrites the prefix
    /// for all loggers.
    /// </summary>
    private static string _logPrefix;
    /// <summary>
    /// Stays false until the directory is confirmed, so creation is retried on each access until it
    /// succeeds.
    /// </summary>
    private static bool _deviceBasePathExits;

#endregion


#region API

    public UDebuger()
    {
        _logPrefix = string.Empty;
    }

    public UDebuger(string logPrefix)
    {
        _logPrefix = logPrefix;
    }

    /// <summary>
    /// Set when the class is first initialised, and GetTimeSeconds reports elapsed seconds from
    /// then.
    /// </summary>
    private static readonly DateTime StartTime = DateTime.Now;
 
    private static double GetTimeSeconds()
    {
        return (DateTime.Now - StartTime).TotalSeconds;
    }

    public static string SavePath
    {
        get { return Application.persistentDataPath + Path; }
    }

    public static string SaveDirectoryPath
    {
        get
        {
            var result = SavePath;
            if (_deviceBasePathExits)
                return result;
            // CreateDirectory does not fail when the folder already exists, so repeated calls are
            // harmless.
            Directory.CreateDirectory(result);
            _deviceBasePathExits = Directory.Exists(result);
            return result;
        }
    }

    public void Log(string msg)
    {
        // A line holds the UTC wall-clock time, then seconds since StartTime, then the message.
        var txt = "[" + DateTime.Now.ToUniversalTime() + "] "  + GetTimeSeconds()+ ": " + msg + "\n";
        Debug.Log(txt);

        try
        {
            // With prefix "net" the file is "2_net_debug.log" inside the save folder.
            // FileMode.Append creates the file if it is missing.
            var fs = new FileStream(SaveDirectoryPath + "2_" + _logPrefix + "_debug.log", FileMode.Append);
            fs.Write(Encoding.Default.GetBytes(txt), 0, Encoding.Default.GetByteCount(txt));
            fs.Close();
        }
        catch (Exception ex)
        {
            // File errors only produce a warning, and the console log above has already happened.
            Debug.LogWarning(ex.Message);
        }

    }

#endregion
}
