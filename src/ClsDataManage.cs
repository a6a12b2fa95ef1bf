/*
 * Runs a SQL query on a connection the caller supplies beforehand through SetMyConnection, and
 * fills the given DataSet with the rows.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI;

/// <summary>
/// 以页面打开的连接执行查询，结果填入 DataSet
/// </summary>
public class ClsDataManage
{
    private OleDbConnection myConnection;

    public ClsDataManage(string vTimeZone)
    {
    }

    public OleDbConnection SetMyConnection
    {
        set { myConnection = value; }
    }

    public void GetDataSet(Page vPage, ref DataSet vDataSet, string vSql)
    {
        // SetMyConnection must be called first, because the adapter uses whatever connection the
        // field holds at this point.
        OleDbDataAdapter myAdapter = new OleDbDataAdapter(new OleDbCommand(vSql, myConnection));
        myAdapter.Fill(vDataSet);
    }
}
