/*
 * Sets up logging from the log layer of the server info. It checks that a file name and a path are
 * set, then builds a configuration with a console target and a file target that share one layout
 * at Debug level. It installs that configuration as the global log configuration and reports the
 * outcome through the step events. Each file name gets a fresh GUID, so each run writes its own
 * file.
 */
using System;
using System.IO;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.Debug;
using JetBrains.Annotations;
using Privanor;
using Privanor.Config;
using Privanor.Targets;

namespace com.VelteRel.BattleServer.LifeCircle.Steps
{
    using Configuration = Privanor.Config.Configuration;
    public class BSInitLogStep : BSBaseLifecycleStep
    {
        private const string DEFAULT_LAYOUT = "${date} ${level} ${logger} ${message}";

        public string Layout { get; set; }

        public bool AddUnityLogTarget { get; set; }

        private string fullFileName;
        public override string StepId { get { return "InitLog"; } }

        private readonly Logger log = LogManager.GetLogger("InitLogStep");

        public BSInitLogStep()
        {
            Layout = DEFAULT_LAYOUT;
        }

        public override void Start()
        {
            base.Start();
            // Validate returns true on failure and has already set IsError and ErrorMessage;
            // FinishWithError sets them again and raises Finished.
            if (Validate())
            {
                FinishWithError(ErrorMessage);
                
                return;
            }
            
            var data = (BSLogInfo) BSManager.ServerInfo.GetInfo<BSLogInfo>();

            // For the path "logs" and the file name "battle", the result is battle_ followed by a
            // new GUID and ".log", inside logs.
            fullFileName = Path.Combine(data.Path, data.FileName + "_" + Guid.NewGuid() + ".log");

            // Any exception while building or installing the configuration, such as one from
            // initializing the file target, ends the step with that exception's message instead of
            // propagating.
            try
            {
                var config = CreateConfig();
                LogManager.Configuration = config;
            }
            catch (Exception e)
            {
                FinishWithError(e.Message);
                
                return;
            }

            log.Info("Log configured. File target is {0}.", fullFileName);

            
            OnFinished();
        }

        private Configuration CreateConfig()
        {
            var config = new Configuration();

            AddConsoleTarget(config);
            AddFileTarget(config);
            
            return config;
        }

        private void AddConsoleTarget(Configuration config)
        {
            var target = new ConsoleTarget{ Template = Layout };

            var rule = new Rule(target){ MinimumLevel = Level.Debug };

            config.AddRule(rule);
        }

        private void AddFileTarget(Configuration config)
        {
            // Uses fullFileName, which Start sets before calling CreateConfig. By this point
            // Validate has already replaced an empty Layout.
            var target = new FileTarget { Filename = fullFileName, Template = Layout };
            
            target.Initialize();

            var rule = new Rule(target) { MinimumLevel = Level.Debug };

            config.AddRule(rule);
        }

        /// <summary>
        /// Returns true when the step must fail, with the reason already stored. A missing file
        /// name is reported before a missing path, and an empty Layout is reset to the default
        /// rather than failing.
        /// </summary>
        private bool Validate()
        {
            var info = (BSLogInfo) BSManager.ServerInfo.GetInfo<BSLogInfo>();
            DebugManager.Log("InitLog info = " + info);

            if (string.IsNullOrEmpty(info.FileName))
            {
                ErrorMessage = "LogFileName is not set.";
                log.Error(ErrorMessage);
                IsError = true;

                return true;
            }

            if (string.IsNullOrEmpty(info.Path))
            {
                ErrorMessage = "LogPath is not set.";
                log.Error(ErrorMessage);
                IsError = true;

                return true;
            }

            if (string.IsNullOrEmpty(Layout))
            {
                Layout = DEFAULT_LAYOUT;
                log.Info("Property Layout is empty, applied default layout.");
            }
            
            return false;
        }
    }
}
