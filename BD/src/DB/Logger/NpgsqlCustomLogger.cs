/*
 * Npgsql logger that discards messages below a minimum level. It formats the rest as an optional
 * upper-case level name, an optional connector id in brackets, the message, and any exception
 * text, then writes the result through HighlightedNpgsql().LogInfo().
 */
using System;
using System.Text;

using Npgsql.Logging;

using Shared.Common.Extensions;

namespace DB.Logger
{
  internal class NpgsqlCustomLogger : NpgsqlLogger
  {
    private readonly NpgsqlLogLevel _minLevel;
    private readonly bool _printLevel;
    private readonly bool _printConnectorId;

    internal NpgsqlCustomLogger(NpgsqlLogLevel minLevel, bool printLevel, bool printConnectorId)
    {
      _minLevel = minLevel;
      _printLevel = printLevel;
      _printConnectorId = printConnectorId;
    }

    public override bool IsEnabled(NpgsqlLogLevel level)
    {
      return level >= _minLevel;
    }

    public override void Log(NpgsqlLogLevel level, int connectorId, string msg, Exception exception = null)
    {
      if (IsEnabled(level))
      {
        var msgSb = new StringBuilder();
        if (_printLevel)
        {
          msgSb.Append(level.ToString().ToUpper());
          msgSb.Append(' ');
        }

        // Connector id 0 is never printed. Connector 7 gives a prefix such as "[7] ".
        if (_printConnectorId && connectorId != 0)
        {
          msgSb.Append("[");
          msgSb.Append(connectorId);
          msgSb.Append("] ");
        }

        msgSb.AppendLine(msg);
        if (exception != null)
        {
          // Trace and Debug use the ExceptionToString extension; every other level uses
          // Exception.ToString.
          switch (level)
          {
            case NpgsqlLogLevel.Trace:
            case NpgsqlLogLevel.Debug:
            {
              msgSb.AppendLine(exception.ExceptionToString());
              break;
            }
            case NpgsqlLogLevel.Info:
            case NpgsqlLogLevel.Warn:
            case NpgsqlLogLevel.Error:
            case NpgsqlLogLevel.Fatal:
            default:
            {
              msgSb.AppendLine(exception.ToString());
              break;
            }
          }
        }

        // Every enabled level, including Error and Fatal, is written through LogInfo.
        msgSb.ToString().HighlightedNpgsql().LogInfo();
      }
    }
  }
}
