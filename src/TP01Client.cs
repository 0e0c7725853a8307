/*
 * Wraps a single AppProxy in a singleton that the form calls for each read, save and delete. Every
 * method follows the same steps: reset the shared ClientParam, fill SendParam, call the proxy,
 * store the reply in GetParam, then check IsSuccess. On success it returns the extracted table or
 * true. On failure it shows the reply as an error and returns null or false. Because ClientParam
 * is shared by every call, each call must reset it first, and calls must not overlap.
 */
using System.Windows.Forms;
using Obdalin.Framework;           
using Obdalin.Applib.APTP01;
using Obdalin.Controls;
using Obdalin.ClientLibrary;
namespace Obdalin.Forms
{
    class TP01Client
    {
        /// <summary>
        /// The constructor is private, so all callers share the one proxy created here through
        /// Instance.
        /// </summary>
        private TP01Client()
        {
            Proxy = new AppProxy();
        }
        public static readonly TP01Client Instance = new TP01Client();
        AppProxy Proxy;
        public ExchTable GetDataH(string valueList, TagDBMoveMethod loadMethod, string sqlWhere)
        {
            // Clears the previous request before new values are added, so nothing from an earlier
            // call is sent again.
            ClientParam.InitilizeParam();
            ClientParam.SendParam.AddValueList(valueList);
            ClientParam.SendParam.AddLoadMethod(loadMethod);
            ClientParam.SendParam.AddSqlWhere(sqlWhere);
            ClientParam.GetParam = Proxy.GetDataH(ClientParam.SendParam);

            ExchTable dt = null;
            if (ClientParam.IsSuccess)
            { dt = (ExchTable)ClientParam.GetParam["mestp01h"]; }
            else
            { Clientlib.ErrorShow(ClientParam.GetParam); }
            return dt;
        }

        /// <summary>
        /// Works the same way as GetDataH, but calls the proxy's GetBrow and reads a different
        /// reply key.
        /// </summary>
        public ExchTable GetBrow(string valueList, TagDBMoveMethod loadMethod, string sqlWhere)
        {
            ClientParam.InitilizeParam();
            ClientParam.SendParam.AddValueList(valueList);
            ClientParam.SendParam.AddLoadMethod(loadMethod);
            ClientParam.SendParam.AddSqlWhere(sqlWhere);
            ClientParam.GetParam = Proxy.GetBrow(ClientParam.SendParam);

            ExchTable dt = null;
            if (ClientParam.IsSuccess)
            { dt = (ExchTable)ClientParam.GetParam["DataBrow"]; }
            else
            { Clientlib.ErrorShow(ClientParam.GetParam); }
            return dt;
        }
        public bool DeleteH(string guid)
        {
            bool bokay = false;
            ClientParam.InitilizeParam();
            // Only the guid is sent, so the server identifies the row by it alone.
            ClientParam.SendParam["guid"] = guid;
            ClientParam.GetParam = Proxy.DeleteH(ClientParam.SendParam);
            if (ClientParam.IsSuccess)
            { bokay = true; }
            else
            { Clientlib.ErrorShow(ClientParam.GetParam); }
            return bokay;
        }
        public bool SaveDataH(ExchTable dt)
        {
            // Returns false after showing the error, which the form uses to veto its local save.
            bool bokay = false;
            ClientParam.InitilizeParam();
            // The whole packed table is sent under the same mestp01h key that GetDataH reads back.
            ClientParam.SendParam["mestp01h"] = dt;
            ClientParam.GetParam = Proxy.SaveDataH(ClientParam.SendParam);
            if (ClientParam.IsSuccess)
            { bokay = true; }
            else
            { Clientlib.ErrorShow(ClientParam.GetParam); }
            return bokay;
        }

    }
}
