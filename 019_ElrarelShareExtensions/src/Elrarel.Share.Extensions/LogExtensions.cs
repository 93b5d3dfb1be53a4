/*
 * Appends a timestamped line to a per-day text file; any exception during the write is caught and
 * dropped.
 */
using System;
using System.IO;

namespace Elrarel.Share.Extensions
{
  public static class LogExtensions
  {
    public static void SaveLogFile(this string data, string path)
    {

      try
      {
        var logpath = path;
        StreamWriter log;
        // The path is prefixed verbatim, so a folder needs its trailing separator.
        var fn = $"{logpath}{DateTime.Now.ToShortDateString().Replace("/", "-")}" + ".txt";

        log = new StreamWriter(fn, true);
        log.WriteLine("{0} {1}", DateTime.Now, data);
        log.Flush();

        log.Close();
        log.Dispose();
      }
      catch { }
    }
  }
  }
