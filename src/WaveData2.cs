using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// Loads the per-wave enemy table from a CSV text asset and offers lookups by any column. All
/// values are kept as strings.
/// </summary>
public class WaveData2 : MonoBehaviour
{
    public TextAsset file;
    private bool isLoaded = false;

    /// <summary>
    /// One CSV data row. The fields follow the column order 0 to 24: wave number, then eight enemy
    /// kinds, repeated for groups 1, 2 and 3.
    /// </summary>
    public class Row
    {
        public string Wave;
        public string NormalEnemy;
        public string RangeEnemy;
        public string DuplicateEnemy;
        public string SpeedEnemy;
        public string SummonerEnemy;
        public string TankEnemy;
        public string HealerEnemy;
        public string BossEnemy1;
        public string NormalEnemy2;
        public string RangeEnemy2;
        public string DuplicateEnemy2;
        public string SpeedEnemy2;
        public string SummonerEnemy2;
        public string TankEnemy2;
        public string HealerEnemy2;
        public string BossEnemy2;
        public string NormalEnemy3;
        public string RangeEnemy3;
        public string DuplicateEnemy3;
        public string SpeedEnemy3;
        public string SummonerEnemy3;
        public string TankEnemy3;
        public string HealerEnemy3;
        public string BossEnemy3;
    }

    private List<Row> rowList = new List<Row>();
    // Use this for initialization
    void Start()
    {
        // Start loads the assigned asset, so getEnemys and the finders only return data after this
        // object has started.
        Load(file);
        Debug.Log(Find_Wave("5"));
    }
    /// <summary>
    /// Returns 24 counts in column order, so index 0 is NormalEnemy and index 23 is BossEnemy3.
    /// Wave 5 maps to the row whose Wave text is exactly "5". If no row matches, Find_Wave returns
    /// null and the first field access throws. A cell that is not an integer makes int.Parse throw.
    /// </summary>
    public int[] getEnemys(int index)//(cur wave 1 - 2) //가변적이지 않음
    {                           //함수 호출 이전에 Load(csv 파일.text) 가 미리 선언되고 있어야함

        int[] returnNumbers = new int[24];

        returnNumbers[0] = int.Parse(Find_Wave(index.ToString()).NormalEnemy);
        returnNumbers[1] = int.Parse(Find_Wave(index.ToString()).RangeEnemy);
        returnNumbers[2] = int.Parse(Find_Wave(index.ToString()).DuplicateEnemy);
        returnNumbers[3] = int.Parse(Find_Wave(index.ToString()).SpeedEnemy);
        returnNumbers[4] = int.Parse(Find_Wave(index.ToString()).SummonerEnemy);
        returnNumbers[5] = int.Parse(Find_Wave(index.ToString()).TankEnemy);
        returnNumbers[6] = int.Parse(Find_Wave(index.ToString()).HealerEnemy);
        returnNumbers[7] = int.Parse(Find_Wave(index.ToString()).BossEnemy1);
        returnNumbers[8] = int.Parse(Find_Wave(index.ToString()).NormalEnemy2);
        returnNumbers[9] = int.Parse(Find_Wave(index.ToString()).RangeEnemy2);
        returnNumbers[10] = int.Parse(Find_Wave(index.ToString()).DuplicateEnemy2);
        returnNumbers[11] = int.Parse(Find_Wave(index.ToString()).SpeedEnemy2);
        returnNumbers[12] = int.Parse(Find_Wave(index.ToString()).SummonerEnemy2);
        returnNumbers[13] = int.Parse(Find_Wave(index.ToString()).TankEnemy2);
        returnNumbers[14] = int.Parse(Find_Wave(index.ToString()).HealerEnemy2);
        returnNumbers[15] = int.Parse(Find_Wave(index.ToString()).BossEnemy2);
        returnNumbers[16] = int.Parse(Find_Wave(index.ToString()).NormalEnemy3);
        returnNumbers[17] = int.Parse(Find_Wave(index.ToString()).RangeEnemy3);
        returnNumbers[18] = int.Parse(Find_Wave(index.ToString()).DuplicateEnemy3);
        returnNumbers[19] = int.Parse(Find_Wave(index.ToString()).SpeedEnemy3);
        returnNumbers[20] = int.Parse(Find_Wave(index.ToString()).SummonerEnemy3);
        returnNumbers[21] = int.Parse(Find_Wave(index.ToString()).TankEnemy3);
        returnNumbers[22] = int.Parse(Find_Wave(index.ToString()).HealerEnemy3);
        returnNumbers[23] = int.Parse(Find_Wave(index.ToString()).BossEnemy3);

        return returnNumbers;
    }
    public bool IsLoaded()
    {
        return isLoaded;
    }

    public List<Row> GetRowList()
    {
        return rowList;
    }

    /// <summary>
    /// Rebuilds the list from scratch, so calling it again replaces the rows instead of appending
    /// to them. Row 0 of the grid is skipped as the header. Every data row must have at least 25
    /// cells, or the indexing throws.
    /// </summary>
    public void Load(TextAsset csv)
    {
        rowList.Clear();
        string[][] grid = CsvParser2.Parse(csv.text);
        // Starting at 1 skips the header line. A file with only a header gives an empty list that
        // still counts as loaded.
        for (int i = 1; i < grid.Length; i++)
        {
            Row row = new Row();
            row.Wave = grid[i][0];
            row.NormalEnemy = grid[i][1];
            row.RangeEnemy = grid[i][2];
            row.DuplicateEnemy = grid[i][3];
            row.SpeedEnemy = grid[i][4];
            row.SummonerEnemy = grid[i][5];
            row.TankEnemy = grid[i][6];
            row.HealerEnemy = grid[i][7];
            row.BossEnemy1 = grid[i][8];
            row.NormalEnemy2 = grid[i][9];
            row.RangeEnemy2 = grid[i][10];
            row.DuplicateEnemy2 = grid[i][11];
            row.SpeedEnemy2 = grid[i][12];
            row.SummonerEnemy2 = grid[i][13];
            row.TankEnemy2 = grid[i][14];
            row.HealerEnemy2 = grid[i][15];
            row.BossEnemy2 = grid[i][16];
            row.NormalEnemy3 = grid[i][17];
            row.RangeEnemy3 = grid[i][18];
            row.DuplicateEnemy3 = grid[i][19];
            row.SpeedEnemy3 = grid[i][20];
            row.SummonerEnemy3 = grid[i][21];
            row.TankEnemy3 = grid[i][22];
            row.HealerEnemy3 = grid[i][23];
            row.BossEnemy3 = grid[i][24];
            rowList.Add(row);
        }
        // 로딩이 완료되었음을 표시
        isLoaded = true;
    }

    // 행(row)의 수
    public int NumRows()
    {
        return rowList.Count;
    }

    // indexed로 행(row) 가져오기
    // 실패시 null 리턴
    public Row GetAt(int i)
    {
        // Guards only the upper bound. A negative i still reaches the list indexer and throws.
        if (rowList.Count <= i)
            return null;
        return rowList[i];
    }

    // Wave가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_Wave(string find)
    {
        // Plain string equality with no trimming or number parsing, so " 5" or "05" will not match
        // "5".
        return rowList.Find(x => x.Wave == find);
    }


    // Wave가 find인 모든 Row 찾기
    public List<Row> FindAll_Wave(string find)
    {
        // An empty list means no match; it is never null.
        return rowList.FindAll(x => x.Wave == find);
    }


    // NormalEnemy가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_NormalEnemy(string find)
    {
        return rowList.Find(x => x.NormalEnemy == find);
    }


    // NormalEnemy가 find인 모든 Row 찾기
    public List<Row> FindAll_NormalEnemy(string find)
    {
        return rowList.FindAll(x => x.NormalEnemy == find);
    }


    // RangeEnemy가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_RangeEnemy(string find)
    {
        return rowList.Find(x => x.RangeEnemy == find);
    }


    // RangeEnemy가 find인 모든 Row 찾기
    public List<Row> FindAll_RangeEnemy(string find)
    {
        return rowList.FindAll(x => x.RangeEnemy == find);
    }


    // DuplicateEnemy가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_DuplicateEnemy(string find)
    {
        return rowList.Find(x => x.DuplicateEnemy == find);
    }


    // DuplicateEnemy가 find인 모든 Row 찾기
    public List<Row> FindAll_DuplicateEnemy(string find)
    {
        return rowList.FindAll(x => x.DuplicateEnemy == find);
    }


    // SpeedEnemy가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_SpeedEnemy(string find)
    {
        return rowList.Find(x => x.SpeedEnemy == find);
    }


    // SpeedEnemy가 find인 모든 Row 찾기
    public List<Row> FindAll_SpeedEnemy(string find)
    {
        return rowList.FindAll(x => x.SpeedEnemy == find);
    }


    // SummonerEnemy가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_SummonerEnemy(string find)
    {
        return rowList.Find(x => x.SummonerEnemy == find);
    }


    // SummonerEnemy가 find인 모든 Row 찾기
    public List<Row> FindAll_SummonerEnemy(string find)
    {
        return rowList.FindAll(x => x.SummonerEnemy == find);
    }


    // TankEnemy가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_TankEnemy(string find)
    {
        return rowList.Find(x => x.TankEnemy == find);
    }


    // TankEnemy가 find인 모든 Row 찾기
    public List<Row> FindAll_TankEnemy(string find)
    {
        return rowList.FindAll(x => x.TankEnemy == find);
    }


    // HealerEnemy가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_HealerEnemy(string find)
    {
        return rowList.Find(x => x.HealerEnemy == find);
    }


    // HealerEnemy가 find인 모든 Row 찾기
    public List<Row> FindAll_HealerEnemy(string find)
    {
        return rowList.FindAll(x => x.HealerEnemy == find);
    }


    // BossEnemy1가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_BossEnemy1(string find)
    {
        return rowList.Find(x => x.BossEnemy1 == find);
    }


    // BossEnemy1가 find인 모든 Row 찾기
    public List<Row> FindAll_BossEnemy1(string find)
    {
        return rowList.FindAll(x => x.BossEnemy1 == find);
    }


    // NormalEnemy2가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_NormalEnemy2(string find)
    {
        return rowList.Find(x => x.NormalEnemy2 == find);
    }


    // NormalEnemy2가 find인 모든 Row 찾기
    public List<Row> FindAll_NormalEnemy2(string find)
    {
        return rowList.FindAll(x => x.NormalEnemy2 == find);
    }


    // RangeEnemy2가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_RangeEnemy2(string find)
    {
        return rowList.Find(x => x.RangeEnemy2 == find);
    }


    // RangeEnemy2가 find인 모든 Row 찾기
    public List<Row> FindAll_RangeEnemy2(string find)
    {
        return rowList.FindAll(x => x.RangeEnemy2 == find);
    }


    // DuplicateEnemy2가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_DuplicateEnemy2(string find)
    {
        return rowList.Find(x => x.DuplicateEnemy2 == find);
    }


    // DuplicateEnemy2가 find인 모든 Row 찾기
    public List<Row> FindAll_DuplicateEnemy2(string find)
    {
        return rowList.FindAll(x => x.DuplicateEnemy2 == find);
    }


    // SpeedEnemy2가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_SpeedEnemy2(string find)
    {
        return rowList.Find(x => x.SpeedEnemy2 == find);
    }


    // SpeedEnemy2가 find인 모든 Row 찾기
    public List<Row> FindAll_SpeedEnemy2(string find)
    {
        return rowList.FindAll(x => x.SpeedEnemy2 == find);
    }


    // SummonerEnemy2가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_SummonerEnemy2(string find)
    {
        return rowList.Find(x => x.SummonerEnemy2 == find);
    }


    // SummonerEnemy2가 find인 모든 Row 찾기
    public List<Row> FindAll_SummonerEnemy2(string find)
    {
        return rowList.FindAll(x => x.SummonerEnemy2 == find);
    }


    // TankEnemy2가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_TankEnemy2(string find)
    {
        return rowList.Find(x => x.TankEnemy2 == find);
    }


    // TankEnemy2가 find인 모든 Row 찾기
    public List<Row> FindAll_TankEnemy2(string find)
    {
        return rowList.FindAll(x => x.TankEnemy2 == find);
    }


    // HealerEnemy2가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_HealerEnemy2(string find)
    {
        return rowList.Find(x => x.HealerEnemy2 == find);
    }


    // HealerEnemy2가 find인 모든 Row 찾기
    public List<Row> FindAll_HealerEnemy2(string find)
    {
        return rowList.FindAll(x => x.HealerEnemy2 == find);
    }


    // BossEnemy2가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_BossEnemy2(string find)
    {
        return rowList.Find(x => x.BossEnemy2 == find);
    }


    // BossEnemy2가 find인 모든 Row 찾기
    public List<Row> FindAll_BossEnemy2(string find)
    {
        return rowList.FindAll(x => x.BossEnemy2 == find);
    }


    // NormalEnemy3가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_NormalEnemy3(string find)
    {
        return rowList.Find(x => x.NormalEnemy3 == find);
    }


    // NormalEnemy3가 find인 모든 Row 찾기
    public List<Row> FindAll_NormalEnemy3(string find)
    {
        return rowList.FindAll(x => x.NormalEnemy3 == find);
    }


    // RangeEnemy3가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_RangeEnemy3(string find)
    {
        return rowList.Find(x => x.RangeEnemy3 == find);
    }


    // RangeEnemy3가 find인 모든 Row 찾기
    public List<Row> FindAll_RangeEnemy3(string find)
    {
        return rowList.FindAll(x => x.RangeEnemy3 == find);
    }


    // DuplicateEnemy3가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_DuplicateEnemy3(string find)
    {
        return rowList.Find(x => x.DuplicateEnemy3 == find);
    }


    // DuplicateEnemy3가 find인 모든 Row 찾기
    public List<Row> FindAll_DuplicateEnemy3(string find)
    {
        return rowList.FindAll(x => x.DuplicateEnemy3 == find);
    }


    // SpeedEnemy3가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_SpeedEnemy3(string find)
    {
        return rowList.Find(x => x.SpeedEnemy3 == find);
    }


    // SpeedEnemy3가 find인 모든 Row 찾기
    public List<Row> FindAll_SpeedEnemy3(string find)
    {
        return rowList.FindAll(x => x.SpeedEnemy3 == find);
    }


    // SummonerEnemy3가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_SummonerEnemy3(string find)
    {
        return rowList.Find(x => x.SummonerEnemy3 == find);
    }


    // SummonerEnemy3가 find인 모든 Row 찾기
    public List<Row> FindAll_SummonerEnemy3(string find)
    {
        return rowList.FindAll(x => x.SummonerEnemy3 == find);
    }


    // TankEnemy3가 find인 첫번째 Row 찾기
    // 실패시 null 리턴
    public Row Find_TankEnemy3(string find)
    {
        return rowList.Find(x => x.TankEnemy3 == find);
    }


    // TankEnemy3가 find인 모든 Row 찾기
    public List<Row> FindAll_TankEnemy3(string find)
    {
        return rowList.FindAll(x => x.TankEnemy3 == find);
    }
}
