/*
 * Forwards Serilog events to Firebase Crashlytics. Each event's message is rendered with the
 * optional format provider, prefixed with its level name and written to the Crashlytics log. Error
 * and Fatal events that carry an exception also record a Java Throwable built from that exception.
 * Verbose events match no case and are dropped.
 */
using Firebase.Crashlytics;
using Java.Lang;
using Serilog.Core;
using Serilog.Events;

namespace Lansaria.Droid.Services
{
    public class CrashlyticsLogger : ILogEventSink
    {
        private readonly IFormatProvider? _formatProvider;

        public CrashlyticsLogger(IFormatProvider? formatProvider)
        {
            _formatProvider = formatProvider;
        }

        /// <summary>
        /// Serilog calls this for every event that reaches the sink, and the Crashlytics instance
        /// is fetched on each call rather than cached.
        /// </summary>
        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage(_formatProvider);

            var crashlytics = FirebaseCrashlytics.Instance;

            switch (logEvent.Level)
            {
                case LogEventLevel.Information:
                    crashlytics.Log("INFO: " + message);
                    break;

                case LogEventLevel.Debug:
                    crashlytics.Log("DEBUG: " + message);
                    break;

                case LogEventLevel.Warning:
                    crashlytics.Log("WARNING: " + message);
                    break;

                case LogEventLevel.Error:
                    crashlytics.Log("ERROR: " + message);
                    if(logEvent.Exception != null)
                        crashlytics.RecordException(GetThrowable(logEvent.Exception));
                    break;

                case LogEventLevel.Fatal:
                    crashlytics.Log("FATAL: " + message);
                    if (logEvent.Exception != null)
                        crashlytics.RecordException(GetThrowable(logEvent.Exception));
                    break;
            }
        }

        /// <summary>
        /// Crashlytics takes a Java Throwable, so the .NET exception is reduced to its message
        /// text, and a null message becomes "No message".
        /// </summary>
        private Throwable GetThrowable(System.Exception? exception)
        {
            if (exception == null)
            {
                return new Throwable("Exception is null");
            }

            return new Throwable(exception.Message ?? "No message");
        }
    }
}
