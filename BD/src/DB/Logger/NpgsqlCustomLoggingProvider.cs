/*
 * Npgsql logging provider whose loggers share its minimum level and print options. By default the
 * minimum level is Info and both the level name and the connector id are hidden.
 */
using Npgsql.Logging;

namespace DB.Logger
{
  public class NpgsqlCustomLoggingProvider : INpgsqlLoggingProvider
  {
    private readonly NpgsqlLogLevel _minLevel;
    private readonly bool _printLevel;
    private readonly bool _printConnectorId;

    public NpgsqlCustomLoggingProvider(NpgsqlLogLevel minLevel = NpgsqlLogLevel.Info,
          bool printLevel = false,
          bool printConnectorId = false)
    {
      _minLevel = minLevel;
      _printLevel = printLevel;
      _printConnectorId = printConnectorId;
    }

    public NpgsqlLogger CreateLogger(string name)
    {
      // A new logger is created on each call, and the name argument is not used.
      return new NpgsqlCustomLogger(_minLevel, _printLevel, _printConnectorId);
    }
  }
}
