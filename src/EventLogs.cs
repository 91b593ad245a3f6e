/*
 * Appends timestamped lines to a daily text log whose folder and on/off flag come from the
 * registry, and keeps every failure from reaching the caller.
 */
using System;
using System.IO;

namespace Lannoza
{
    class EventLogs
    {
        public static void WriteEvent(string Event, string Type)
        {
            string LogFileName = "";
            bool UseLogFile = false;

            try
            {
                // Adds a separator only when one is missing, e.g. "C:\Logs" becomes
                // "C:\Logs\Lannoza_Log_20240131.txt". There is one file per local date.
                if (Registry.ReadKey("LogFile").EndsWith("\\"))
                {
                    LogFileName = Registry.ReadKey("LogFile") + "Lannoza_Log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
                }
                else
                {
                    LogFileName = Registry.ReadKey("LogFile") + "\\Lannoza_Log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
                }

                // Only the exact value "Yes" turns logging on; any exception while reading the
                // settings leaves it off.
                if (Registry.ReadKey("UseLogFile") == "Yes")
                {
                    UseLogFile = true;
                }
            }
            catch
            {
                LogFileName = "";
                UseLogFile = false;
            }

            if (UseLogFile == true)
            {
                // Write errors, such as a missing folder or a locked file, are swallowed, so the
                // event is dropped without notice.
                try
                {
                    // An existing file is appended to; a missing one is created with a trailing
                    // newline, so both paths end each line the same way, as "dd.MM.yyyy HH:mm:ss -
                    // Event - Type".
                    if (File.Exists(LogFileName))
                    {
                        using (StreamWriter Writer = new StreamWriter(LogFileName, true))
                        {
                            Writer.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " - " + Event + " - " + Type);
                        }
                    }
                    else
                    {
                        File.WriteAllText(LogFileName, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " - " + Event + " - " + Type + Environment.NewLine);
                    }
                }
                catch
                { }
            }
        }
    }
}
