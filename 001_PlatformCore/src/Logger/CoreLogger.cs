/*
 * Writes timestamped, leveled messages to one text file. A lock on the instance keeps state
 * changes and writes from interleaving. Start opens the file, Pause stops writing while keeping it
 * open, and Stop closes it; Pause acts only on a started logger, Stop on a started or paused one.
 * Each level method goes through WriteLogMsg, which drops messages below LoggerLevel.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Platform.Core.Logger
{
#region PlatformCore Namespace Class CoreLogger
    class CoreLogger
    {
        #region Enumerations
        /// <summary>
        /// Declared from least to most severe; WriteLogMsg compares levels in this order, so Debug
        /// lets everything through and Fatal lets only Fatal through.
        /// </summary>
        public enum Level
        {
            Debug,
            Info,
            Success,
            Warning,
            Error,
            Fatal
        }
        public enum State
        {
            Stopped,
            Started,
            Paused
        }
        #endregion

        #region Fields
        private readonly string m_strLogFilename = null;

        private StreamWriter m_swrtLogFile = null;

        /// <summary>
        /// When false, Start deletes the existing file before opening it, so each run begins with
        /// an empty log.
        /// </summary>
        private readonly bool m_blnAppend = true;
        private CoreLogger.Level m_objLevel = CoreLogger.Level.Debug;
        private CoreLogger.State m_objLogState = State.Stopped;
        #endregion

        #region Constructors
        /// <summary>
        /// Only stores the settings; no file is touched until Start.
        /// </summary>
        public CoreLogger(string logFilename, bool bAppend, Level logLevel)
        {
            m_strLogFilename = logFilename;
            m_blnAppend = bAppend;
            m_objLevel = logLevel;
        }
        #endregion

        #region Public Members
        public CoreLogger.Level LoggerLevel
        {
            get { return m_objLevel; }
            set { m_objLevel = value; }
        }
        public CoreLogger.State LoggerState
        {
            get { return m_objLogState; }
        }
        #endregion

        #region Public Methods
        public bool Start()
        {
            // The same instance lock is taken by Pause, Stop and WriteLogMsg, so these calls run
            // one at a time.
            lock (this)
            {
                // Start succeeds only from Stopped and with a non-empty file name; otherwise it
                // returns false without changing anything.
                if (LoggerState != State.Stopped) return false;
                if (String.IsNullOrEmpty(m_strLogFilename)) return false;

                if (!m_blnAppend)
                {
                    try
                    {
                        // File.Delete does not throw for a missing file, so only I/O or access
                        // errors make Start fail here.
                        File.Delete(m_strLogFilename);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }

                if (!File.Exists(m_strLogFilename))
                {
                    try
                    {
                        m_swrtLogFile = File.CreateText(m_strLogFilename);
                    }
                    catch (Exception)
                    {
                        m_swrtLogFile = null;
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        m_swrtLogFile = File.AppendText(m_strLogFilename);
                    }
                    catch (Exception)
                    {
                        m_swrtLogFile = null;
                        return false;
                    }
                }

                // AutoFlush pushes every line into the file right away, so the log stays current
                // even if Stop is never called.
                m_swrtLogFile.AutoFlush = true;
                m_objLogState = State.Started;
                return true;
            }
        }
        public bool Pause()
        {
            lock (this)
            {
                // Pause works only from Started; while paused, WriteLogMsg accepts messages but
                // writes nothing.
                if (LoggerState != State.Started) return false;
                m_objLogState = State.Paused;
                return true;
            }
        }

        public bool Stop()
        {
            lock (this)
            {
                // Stop works from Started or Paused; an already stopped logger returns false
                // here.
                if (LoggerState == State.Stopped) return false;
                try
                {
                    m_swrtLogFile.Close();
                    m_swrtLogFile = null;
                }
                catch (Exception)
                {
                    return false;
                }
                m_objLogState = State.Stopped;
                return true;
            }
        }
        public bool Debug(string msg)
        {
            return WriteLogMsg(CoreLogger.Level.Debug, msg);
        }
        public bool Info(string msg)
        {
            return WriteLogMsg(CoreLogger.Level.Info, msg);
        }
        public bool Success(string msg)
        {
            return WriteLogMsg(CoreLogger.Level.Success, msg);
        }
        public bool Warning(string msg)
        {
            return WriteLogMsg(CoreLogger.Level.Warning, msg);
        }

        public bool Error(string msg)
        {
            return WriteLogMsg(CoreLogger.Level.Error, msg);
        }
        public bool Fatal(string msg)
        {
            return WriteLogMsg(CoreLogger.Level.Fatal, msg);
        }
        #endregion

        #region Private Methods
        private bool WriteLogMsg(CoreLogger.Level level, string msg)
        {
            lock (this)
            {
                // Returns false only when stopped; a paused logger or a message below LoggerLevel
                // returns true though nothing is written. Example: with LoggerLevel Warning, Info
                // returns true without writing, and Error is written.
                if (LoggerState == State.Stopped) return false;

                if ((this.LoggerState == State.Paused) || (level < this.LoggerLevel))
                    return true;

                DateTime now = DateTime.Now;
                // Line layout: short date, long time, the level's first letter (D, I, S, W, E or
                // F), then the message; date and time formats follow the current culture.
                string strMsg = string.Format("{0} {1}  {2}: {3}",
                    now.ToShortDateString(), now.ToLongTimeString(), level.ToString().Substring(0, 1), msg);

                m_swrtLogFile.WriteLine(strMsg);

                return true;
            }
        }
        #endregion
    }
#endregion
}
