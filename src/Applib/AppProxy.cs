/*
 * Serves the pallet table mestp01h to the client. Each public method takes an ExchParam of request
 * values and runs its SQL through DBAccess inside Run. It returns a fresh ExchParam that holds
 * either the result table or, when anything throws, the exception's message under "ErrorText".
 * GetBrow and GetDataH read rows narrowed by the caller's SqlWhere, and SaveDataH and DeleteH
 * write rows.
 */
using System;
using System.Data;
using Obdalin.Framework;
namespace Obdalin.Applib.APTP01
{
    // The pallet service: each call answers with a new ExchParam, holding "ErrorText" when it failed.
    public class AppProxy
    {
        const string SqlSelect = "select guid,tp_no,tp_name from mestp01h where 1=1";

        public ExchParam GetBrow(ExchParam sendParam)
        {
            return Run(getParam =>
            {
                // ValueList is the guid of the row a move starts from; empty loads every row.
                string sKeys = (string)sendParam["ValueList"];
                TagDBMoveMethod loadMethod = (TagDBMoveMethod)sendParam["LoadMethod"];
                string sSql = SqlSelect + Where(sendParam);
                if (!string.IsNullOrEmpty(sKeys))
                { sSql += " and tp_no" + (loadMethod == TagDBMoveMethod.Prior ? "<" : loadMethod == TagDBMoveMethod.Next ? ">" : "=") + "(select tp_no from mestp01h where guid=@p0)"; }
                getParam["DataBrow"] = DBAccess.Query(sSql + " order by tp_no", sKeys);
            });
        }
        public ExchParam GetDataH(ExchParam sendParam)
        {
            return Run(getParam =>
            { getParam["mestp01h"] = DBAccess.Query(SqlSelect + Where(sendParam) + " and tp_no=@p0", sendParam["ValueList"]); });
        }
        public ExchParam SaveDataH(ExchParam sendParam)
        {
            return Run(getParam =>
            {
                // Each row's RowState picks the statement: an Added row is inserted, and every
                // other state updates the row with the same guid.
                foreach (DataRow dr in ((ExchTable)sendParam["mestp01h"]).Rows)
                {
                    string sSql = dr.RowState == DataRowState.Added
                        ? "insert into mestp01h (guid,tp_no,tp_name) values (@p0,@p1,@p2)"
                        : "update mestp01h set tp_no=@p1,tp_name=@p2 where guid=@p0";
                    DBAccess.Execute(sSql, dr["guid"], dr["tp_no"], dr["tp_name"]);
                }
            });
        }
        public ExchParam DeleteH(ExchParam sendParam)
        {
            return Run(getParam =>
            { DBAccess.Execute("delete from mestp01h where guid=@p0", sendParam["guid"]); });
        }

        /// <summary>
        /// Every exception from the work is caught, so a caller only has to test for "ErrorText".
        /// Results already put into getParam before the throw stay in it.
        /// </summary>
        private static ExchParam Run(Action<ExchParam> work)
        {
            ExchParam getParam = new ExchParam();
            try
            { work(getParam); }
            catch (Exception ex)
            { getParam["ErrorText"] = ex.Message; }
            return getParam;
        }
        private static string Where(ExchParam sendParam)
        {
            string sWhere = (string)sendParam["SqlWhere"];
            return string.IsNullOrEmpty(sWhere) ? "" : " and (" + sWhere + ")";
        }
    }
}
