// Replacement for TableCodeGen of the CSV-to-table asset: writes the C# source of a MonoBehaviour table
// class for a CSV's header, in the shape of the tables it generates (see src/WaveData2.cs).
using System.Text;

public static class TableCodeGen
{
    public static string Generate(string csvText, string className)
    {
        string[] header = CsvParser2.Parse(csvText)[0];
        var code = new StringBuilder();
        code.Append($$"""
            using UnityEngine;
            using System.Collections.Generic;

            public class {{className}} : MonoBehaviour
            {
                public TextAsset file;
                private bool isLoaded = false;

                public class Row
                {

            """);
        foreach (var column in header) code.Append($"        public string {column};\n");
        code.Append("""
                }

                private List<Row> rowList = new List<Row>();

                public bool IsLoaded()
                {
                    return isLoaded;
                }

                public List<Row> GetRowList()
                {
                    return rowList;
                }

                public void Load(TextAsset csv)
                {
                    rowList.Clear();
                    string[][] grid = CsvParser2.Parse(csv.text);
                    for (int i = 1; i < grid.Length; i++)
                    {
                        Row row = new Row();

            """);
        for (int i = 0; i < header.Length; i++) code.Append($"            row.{header[i]} = grid[i][{i}];\n");
        code.Append("""
                        rowList.Add(row);
                    }
                    isLoaded = true;
                }

                public int NumRows()
                {
                    return rowList.Count;
                }

                public Row GetAt(int i)
                {
                    if (rowList.Count <= i)
                        return null;
                    return rowList[i];
                }

            """);
        foreach (var column in header)
            code.Append($$"""

                public Row Find_{{column}}(string find)
                {
                    return rowList.Find(x => x.{{column}} == find);
                }

                public List<Row> FindAll_{{column}}(string find)
                {
                    return rowList.FindAll(x => x.{{column}} == find);
                }

            """);
        return code.Append("}\n").ToString();
    }
}
