/*
 * Collects formatted log messages in memory for assertions. The class is both the provider and the
 * single logger it hands out for every category, so all categories share one list. Entries below
 * the minimum level are dropped, and scopes are not tracked.
 */
using Microsoft.Extensions.Logging;

namespace GallaTor.Tests;

/// <summary>
/// Garde les lignes de journal écrites, à partir du niveau donné.
/// </summary>
public sealed class ListLoggerProvider(LogLevel minimumLevel) : ILoggerProvider, ILogger
{
    public List<(LogLevel Level, string Message)> Lines { get; } = [];

    public ILogger CreateLogger(string categoryName) => this;
    public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
    public bool IsEnabled(LogLevel logLevel) => logLevel >= minimumLevel;
    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
    {
        if (IsEnabled(logLevel))
            Lines.Add((logLevel, formatter(state, exception)));
    }
    public void Dispose() { }
}
