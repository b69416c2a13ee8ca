// Replacement for CsvParser2 of the CSV-to-table asset: the parsing is handed on to CsvHelper.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using CsvHelper;

public static class CsvParser2
{
    /// <summary>One array of cells a line, the header first; quoted cells kept whole, blank lines skipped.</summary>
    public static string[][] Parse(string text)
    {
        var rows = new List<string[]>();
        using var parser = new CsvParser(new StringReader(text), CultureInfo.InvariantCulture);
        while (parser.Read()) rows.Add(parser.Record);
        return rows.ToArray();
    }
}
