// Stand-in for the Privanor logging library: loggers, levels, rules, and rendering and file targets.
using System;
using System.Collections.Generic;
using System.IO;

namespace Privanor
{
    public enum Level
    {
        Debug,
        Info,
        Warning,
        Error
    }

    public class Message
    {
        public Message(Level level, string logger, string text)
        {
            Date = DateTime.Now;
            Level = level;
            Logger = logger;
            Text = text;
        }

        public DateTime Date { get; private set; }
        public Level Level { get; private set; }
        public string Logger { get; private set; }
        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public abstract class Target
    {
        public abstract void Write(Message message);
    }

    public class Logger
    {
        private readonly string _name;

        internal Logger(string name)
        {
            _name = name;
        }

        public void Debug(string format, params object[] args) { Log(Level.Debug, format, args); }
        public void Info(string format, params object[] args) { Log(Level.Info, format, args); }
        public void Warn(string format, params object[] args) { Log(Level.Warning, format, args); }
        public void Error(string format, params object[] args) { Log(Level.Error, format, args); }

        private void Log(Level level, string format, object[] args)
        {
            var configuration = LogManager.Configuration;
            if (configuration == null)
                return;
            var message = new Message(level, _name, args == null || args.Length == 0 ? format : string.Format(format, args));
            foreach (var rule in configuration.Rules)
            {
                if (level >= rule.MinimumLevel)
                    rule.Target.Write(message);
            }
        }
    }

    public static class LogManager
    {
        public static Config.Configuration Configuration { get; set; }

        public static Logger GetLogger(string name)
        {
            return new Logger(name);
        }
    }
}

namespace Privanor.Config
{
    public class Rule
    {
        public Rule(Target target)
        {
            Target = target;
        }

        public Target Target { get; private set; }
        public Level MinimumLevel { get; set; }
    }

    public class Configuration
    {
        internal readonly List<Rule> Rules = new List<Rule>();

        public void AddRule(Rule rule)
        {
            Rules.Add(rule);
        }
    }
}

namespace Privanor.Serialization
{
    /// <summary>A target that writes each message as a line made from its template.</summary>
    public abstract class RenderingTarget : Target
    {
        public string Template { get; set; } = "${date} ${level} ${logger} ${message}";

        public override void Write(Message message)
        {
            DoWrite(message);
        }

        protected string Render(Message message)
        {
            return Template.Replace("${date}", message.Date.ToString("yyyy-MM-dd HH:mm:ss.fff"))
                .Replace("${level}", message.Level.ToString()).Replace("${logger}", message.Logger)
                .Replace("${message}", message.Text);
        }

        protected abstract void DoWrite(Message message);
    }
}

namespace Privanor.Targets
{
    /// <summary>Appends rendered lines to a file that no other target of this process holds; its folder is made if missing.</summary>
    public class FileTarget : Serialization.RenderingTarget
    {
        private static readonly HashSet<string> Taken = new HashSet<string>();
        private StreamWriter _writer;

        public string Filename { get; set; }

        public void Initialize()
        {
            string path = Path.GetFullPath(Filename);
            lock (Taken)
            {
                if (!Taken.Add(path))
                    throw new IOException("The log file " + path + " is in use.");
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                _writer = new StreamWriter(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
            }
            catch
            {
                lock (Taken) Taken.Remove(path);
                throw;
            }
        }

        protected override void DoWrite(Message message)
        {
            if (_writer == null)
                Initialize();
            lock (_writer)
                _writer.WriteLine(Render(message));
        }
    }
}

namespace Privanor.Publishers { internal static class Namespace { } }
namespace Privanor.Serialization.AsPlainText { internal static class Namespace { } }
namespace Privanor.Serialization.AsJSON { internal static class Namespace { } }
namespace Privanor.Objects { internal static class Namespace { } }
