/*
 * Checks how ReturnModel fills its status, message and data on success and failure, and how
 * AbstractResult turns an exception or a model into a reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using JalvaRen.Middleware.REST.Util;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part017
{
    public class ReturnModelTests
    {
        /// <summary>
        /// An empty subclass is enough, since AbstractResult has no abstract member to override.
        /// </summary>
        private class TestService : AbstractResult
        {
        }

        [Fact]
        public void Success_SetsSuccessCode_AndNeverLeavesDataNull()
        {
            // Null data comes back as an empty list, and "-100" marks success.
            var list = new ReturnModel<List<string>>().Success(null, extInfo: "x", recordCount: 3);
            var text = new ReturnModel<string>().Success();

            Assert.True(list.Success);
            Assert.Equal("-100", list.StatusNo);
            Assert.Equal("成功", list.Message);
            Assert.NotNull(list.Data);
            Assert.Empty(list.Data);
            Assert.Equal(3, list.RecordCount);
            Assert.Equal("x", list.ExtInfo);
            Assert.Equal("", text.Data);
        }

        [Fact]
        public void Fail_KeepsTheGivenCodeAndMessage_AndKeepsExtInfo()
        {
            // An ExtInfo set before Fail survives it.
            var model = new ReturnModel<string> { ExtInfo = "keep" }.Fail("-4", "登录失败");
            var obj = new ReturnModel<object>().Fail("-9", "bad");

            Assert.False(model.Success);
            Assert.Equal("-4", model.StatusNo);
            Assert.Equal("登录失败", model.Message);
            // Fail also fills Data: "" for a string and a new object for object.
            Assert.Equal("", model.Data);
            Assert.Equal("keep", model.ExtInfo);
            Assert.NotNull(obj.Data);
        }

        [Fact]
        public void ResultException_UsesTheInnermostMessage_CutsTheSqlText_AndPrefixesTheProcedure()
        {
            var model = new ReturnModel<string> { Data = "" };
            var ex = new Exception("outer", new Exception("bad value EXECUTE pda_pr_x @a=1"));

            // The innermost message "bad value EXECUTE pda_pr_x @a=1" is cut at "EXECUTE" to "bad
            // value " and prefixed with the procedure name; the status becomes "-9".
            new TestService().ResultException(ref model, "pda_pr_x", ex, "IctStocktakingRemote", "Upload");

            Assert.False(model.Success);
            Assert.Equal("-9", model.StatusNo);
            Assert.Equal("异常", model.ExtInfo);
            Assert.Equal("error sql:pda_pr_x，message:bad value ", model.Message);
        }

        [Fact]
        public void Result_WritesIndentedJsonWithPlainDates()
        {
            var model = new ReturnModel<DateTime>().SuccessResult2(new DateTime(2020, 1, 5, 14, 3, 9));

            string json;
            // Result serialises the model to an indented JSON stream, with dates written as
            // yyyy-MM-dd HH:mm:ss.
            using (Stream stream = new TestService().Result(model))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                json = reader.ReadToEnd();
            }

            Assert.Contains("\"Data\": \"2020-01-05 14:03:09\"", json);
            Assert.Contains("\"StatusNo\": \"-100\"", json);
            Assert.Contains("\"Success\": true", json);
            Assert.Contains("\n", json);
        }
    }
}
