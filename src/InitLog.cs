/*
 * Sets up logging once, from a static constructor, before any logger is handed out. Log lines go
 * to the console and, if a file can be opened, to a numbered "debug" log file under the persistent
 * data folder. Both outputs log Debug and above in debug builds and Warning and above otherwise.
 * Unity's own log messages are then routed through a logger named "UNITY". CustomConsoleTarget
 * keeps every message it receives and passes each one to the registered listeners.
 */
using System.Collections.Generic;
using System.IO;
using Privanor;
using Privanor.Targets;
using UnityEngine;
using FileTarget = Privanor.Targets.FileTarget;

public class CustomConsoleTarget : Target
{
    /// <summary>
    /// Grows for as long as the process runs, because nothing in this class removes entries.
    /// </summary>
    static public List<Message> AllMessages = new List<Message>();
    static public List<IMessageListener> Listeners = new List<IMessageListener>();

    public override void Write(Message message)
    {
        AllMessages.Add(message);

        // Listeners are called synchronously, in the order they were added, on the thread that
        // wrote the message.
        foreach (var listener in Listeners)
        {
            listener.OnMessageArrived(message);
        }
    }
}

public static class InitLog
{
    readonly static Logger unityLogger;
    readonly static Logger logger;

    static InitLog()
    {
        var configuration = new Privanor.Config.Configuration();

        var level = Debug.isDebugBuild ? Level.Debug : Level.Warning;

        configuration.AddRule(new Privanor.Config.Rule(new ConsoleTarget()
        {
            Template = "${date} ${level} [${logger}] ${message}"
        })
        {
            MinimumLevel = level
        });


        var logFolder = Application.persistentDataPath;

        FileTarget target = null;

        // A failed file target is reported through Unity but does not stop the setup, so logging
        // still reaches the console.
        try
        {
            target = CreateFileTarget(logFolder, "debug");
        }
        catch (System.Exception exception)
        {
            Debug.LogError("Failed to create log file.");
            Debug.LogException(exception);
        }

        if (target != null)
        {
            configuration.AddRule(new Privanor.Config.Rule(target)
            {
                MinimumLevel = level
            });
        }

        // The configuration is assigned before any logger is requested, so the loggers below are
        // created with these rules.
        LogManager.Configuration = configuration;

        var localUnityLogger = GetLogger("UNITY");
        unityLogger = localUnityLogger;

        var localLogger = GetLogger("InitLog");
        logger = localLogger;

        if (target != null)
        {
            logger.Info("Writing log to {0}.", target.Filename);
        }

        // Registered last, so unityLogger is already assigned when the first Unity message
        // arrives.
        Application.RegisterLogCallback(UnityLogHandler);
    }

    /// <summary>
    /// Picks the next free index among existing files that start with the name. For example, with
    /// "debug.log" and "debug 2.log", the bare name sets maxIndex to 0 and " 2" parses to 2, so the
    /// result is "debug 3.log". With no matches the name stays "debug.log".
    /// </summary>
    static FileTarget CreateFileTarget(string logFolder, string filename, int retires = 5)
    {
        var copyFilename = filename;
        var logFiles = Directory.GetFiles(logFolder, filename + "*" + ".log");

        var maxIndex = -1;
        foreach (var logFile in logFiles)
        {
            var potentialIndex = Path.GetFileNameWithoutExtension(logFile);
            if (string.IsNullOrEmpty(potentialIndex))
            {
                continue;
            }
            // A suffix that is not a number, such as "ger" from "debugger", fails TryParse and
            // does not affect the index.
            var indexStr = potentialIndex.Substring(filename.Length).Trim();
            if (string.IsNullOrEmpty(indexStr))
            {
                maxIndex = Mathf.Max(0, maxIndex);
                continue;
            }
            int curIndex;
            if (int.TryParse(indexStr, out curIndex))
            {
                maxIndex = Mathf.Max(maxIndex, curIndex);
                continue;
            }
        }
        if (maxIndex >= 0)
        {
            copyFilename += " " + (maxIndex + 1);
        }

        var target = new FileTarget()
        {
            Template = "${date} ${level} [${logger}] ${message}",
            Filename = Path.Combine(logFolder, copyFilename + ".log"),
        };

        try
        {
            target.Initialize();
        }
        catch (IOException)
        {
            // Each IOException uses up one retry, and once the count reaches zero the exception is
            // rethrown to the caller.
            if (retires == 0)
            {
                throw;
            }
            return CreateFileTarget(logFolder, copyFilename, retires - 1);
        }

        return target;
    }


    static void UnityLogHandler(string condition, string stackTrace, LogType type)
    {
        // Joins the condition and the stack trace with CRLF, so both appear in one log entry.
        var message = string.Format("{0}\r\n{1}", condition, stackTrace);

        switch (type)
        {
            case LogType.Log:
                unityLogger.Info(message);
                break;

            case LogType.Warning:
                unityLogger.Warn(message);
                break;

            case LogType.Error:
                unityLogger.Error(message);
                break;

            // Exceptions are logged at Error level, the same as errors. Any LogType not listed
            // here is dropped.
            case LogType.Exception:
                unityLogger.Error(message);
                break;
        }
    }

    public static Logger GetLogger(string name)
    {
        return LogManager.GetLogger(name);
    }
}
