/*
 * Checks the WaveData2 table held by the EventSystem, which has a header row and one row per wave.
 * It also checks the demo scene that turns typed CSV into a generated table class. Load replaces
 * every row, so later lookups only see the new text.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests : GameTest
{
    [Fact]
    public void WaveTableLooksUpRowsAndLoadReplacesThem()
    {
        Start();
        var data = Find<WaveData2>("EventSystem");
        Assert.Equal(20, data.NumRows());
        Assert.Equal("20", data.GetAt(19).Wave);
        // GetAt is zero-based and returns null past the end, and Find_Wave matches the text
        // exactly, so "05" finds nothing.
        Assert.Null(data.GetAt(20));
        Assert.Equal("1", data.Find_Wave("5").BossEnemy1);
        Assert.Null(data.Find_Wave("05"));
        Assert.Equal(new[] { "5", "10", "15" }, data.FindAll_BossEnemy1("1").Select(r => r.Wave));
        Assert.Equal("7", data.Find_SummonerEnemy3("1").Wave);
        Assert.Equal("16", data.Find_TankEnemy2("2").Wave);
        // getEnemys returns the 24 counts that follow the Wave column in that wave's row.
        Assert.Equal(new[] { 11, 10, 0, 0, 0, 0, 0, 2, 6, 0, 5, 4, 0, 2, 0, 1, 0, 5, 0, 0, 2, 0, 2, 1 }, data.getEnemys(20));
        var header = data.file.text.Split('\n')[0].Trim();
        data.Load(new TextAsset(header + "\n7" + string.Concat(Enumerable.Repeat(",3", 24))));
        Assert.Equal(1, data.NumRows());
        Assert.Equal(Enumerable.Repeat(3, 24), data.getEnemys(7));
        // A wave with no row ends in a NullReferenceException, and non-numeric counts end in a
        // FormatException.
        Assert.Throws<NullReferenceException>(() => data.getEnemys(1));
        Assert.Throws<ArgumentOutOfRangeException>(() => data.GetAt(-1));
        data.Load(new TextAsset(header + "\n8" + string.Concat(Enumerable.Repeat(",x", 24))));
        Assert.Throws<FormatException>(() => data.getEnemys(8));
        data.Load(new TextAsset(header));
        Assert.Equal(0, data.NumRows());
    }

    [Fact]
    public void DemoGeneratesATableClassFromTheTypedCsv()
    {
        Start(2);
        Assert.StartsWith("Wave,NormalEnemy", Find<UnityEngine.UI.InputField>("Input").text);
        Run("type Input Level,Kind\\n1,Boss", "press Generate");
        var code = Shown("Output");
        Assert.Contains("public class SampleTable : MonoBehaviour", code);
        Assert.Contains("public string Kind;", code);
        Assert.Contains("row.Kind = grid[i][1];", code);
        Assert.Contains("public List<Row> FindAll_Level(string find)", code);
        // Generating from empty input leaves the previous output in place and logs no exception.
        Run("type Input", "press Generate");
        Assert.Equal(code, Shown("Output"));
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
