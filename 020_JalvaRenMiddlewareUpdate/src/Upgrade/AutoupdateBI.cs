/*
 * Posts JSON requests to the update server and turns the replies into typed results. One call
 * checks the application version at a given URL, and the other checks the database script version
 * at the CheckSqlVersion action. A failed post becomes an exception carrying the returned text. A
 * successful reply is deserialized as-is, with no check of its result code here.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using BaseApi = JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Model.Data.UI;
using Newtonsoft.Json;
using System;

namespace JalvaRen.Middleware.Update.Upgrade
{
    public class AutoupdateBI
    {
        #region 版本信息
        /// <summary>
        /// 检查版本
        /// </summary>
        public static DalvevioResult<CheckVesionRes> CheckVersion(CheckVesionInput checkVesionInput, string reqBaseUrl)
        {
            DalvevioResult<CheckVesionRes> dalvevioResult = null;
            var postJson = JsonConvert.SerializeObject(checkVesionInput);
            // Item1 is read as the success flag and Item2 as either the response body or the error
            // text.
            var result = HttpHelper.PostHttp(reqBaseUrl, postJson, "UTF-8");
            if (result.Item1)
            {
                dalvevioResult = JsonConvert.DeserializeObject<DalvevioResult<CheckVesionRes>>(result.Item2);
            }
            else
            {
                throw new Exception(result.Item2);
            }
            return dalvevioResult;
        }
        #endregion

        #region 数据库版本检查更新
        public static DalvevioResult<UpdateSql.CheckSqlVersionResModel> CheckSqlVersion(string json)
        {
            DalvevioResult<UpdateSql.CheckSqlVersionResModel> dalvevioResult = null;

            // The action name fills the placeholder in the shared General URL template.
            var checkSqlUrl = string.Format(BaseApi.RequestUrl.General, "CheckSqlVersion");
            var result = HttpHelper.PostHttp(checkSqlUrl, json, "UTF-8");
            if (result.Item1)
            {
                dalvevioResult = JsonConvert.DeserializeObject<DalvevioResult<UpdateSql.CheckSqlVersionResModel>>(result.Item2);
            }
            else
            {
                throw new Exception(result.Item2);
            }
            return dalvevioResult;
        }
        #endregion
    }
}
