/*
 * Writes an info line through the default logger and an error with an inner exception through the
 * process logger. It flushes NLog so the lines reach disk, then reads today's Logs/yyyy-MM-dd.log
 * under the base directory. A fresh StringId marker separates these lines from earlier runs, and
 * FileShare.ReadWrite lets the file be read while the logger keeps it open.
 */
using System;
using System.IO;
using BRARAVEL.Api.Common;
using BRARAVEL.Api.Common.Logger;
using Xunit;

namespace BRARAVEL.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void LinesAndExceptionsReachTheLogFile()
        {
            string marker = CommonUtil.StringId();

            LogFactory.Get().Info("info " + marker);
            LogFactory.Get(LogFactory.LogCategory.ProcessLogger).Error("error " + marker, new InvalidOperationException("cause " + marker));
            NLog.LogManager.Flush();

            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            string text;
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                text = reader.ReadToEnd();
            Assert.Contains("[DefaultLogger] info " + marker, text);
            Assert.Contains("[ProcessLogger] error " + marker, text);
            Assert.Contains("cause " + marker, text);
        }
    }
}
