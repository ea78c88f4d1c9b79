/*
 * Provides shared helpers: a logger factory whose loggers are named after a type, a timer that
 * logs elapsed milliseconds at debug level when disposed, and a regex-based conversion of HTML to
 * plain text.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Utils.Common
{
    /// <summary>The client's loggers, from one factory.</summary>
    public static class AppLogger
    {
        public static ILoggerFactory Factory { get; } = new LoggerFactory();

        /// <summary>
        /// A null type, or one whose FullName is null, logs under the category name "AppLogger".
        /// </summary>
        public static ILogger CreateLogger(Type category) => Factory.CreateLogger(category?.FullName ?? nameof(AppLogger));
    }

    /// <summary>Logs how long the enclosed block took, at debug level.</summary>
    public sealed class MeasureExecutionTime : IDisposable
    {
        private static readonly ILogger logger = AppLogger.CreateLogger(typeof(MeasureExecutionTime));
        private readonly string name;
        /// <summary>
        /// The stopwatch starts when the object is constructed, so the logged time runs from
        /// construction to Dispose.
        /// </summary>
        private readonly Stopwatch stopwatch = Stopwatch.StartNew();

        public MeasureExecutionTime(string name)
        {
            this.name = name;
        }

        public void Dispose() => logger.LogDebug("{Name} took {Milliseconds} ms", name, stopwatch.ElapsedMilliseconds);
    }

    public static class HtmlUtils
    {
        /// <summary>The text of an HTML page: tags dropped, line breaks kept, entities decoded.</summary>
        public static string GetInnerText(string html)
        {
            // Whole head, style and script elements go first; if they didn't, their contents would
            // survive as text once step 41 strips the tags.
            var text = Regex.Replace(html, @"<(head|style|script)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<(br|/p|/tr|/h\d|/div)[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</td>", "\t", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]+>", "");
            // Trailing spaces and tabs before a newline and all whitespace after it collapse to
            // one newline, so "a \n\n  b" becomes "a", NewLine, "b".
            text = Regex.Replace(text, @"[ \t]*\n\s*", Environment.NewLine);
            return WebUtility.HtmlDecode(text).Trim();
        }
    }
}
