/*
 * Each test wraps DataTable rows in a reader, passes it to a mapper from EntityMapping.Create, and
 * checks which property values come out. The first test maps one result set onto one type. The
 * second maps two result sets in order onto a type array, and reads a dictionary of output
 * parameters into a single object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using JalvaRen.Middleware.Common.Component.Common.Imp.EntityMapping;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part007
{
    public class EntityMappingTests
    {
        /// <summary>
        /// The property names differ from the column names only by case, oper_date is text although
        /// its column holds a DateTime, qty's column holds DBNull, and not_in_result has no column
        /// at all.
        /// </summary>
        public class ItemRow
        {
            public string item_no { get; set; }
            public decimal Price { get; set; }
            public string oper_date { get; set; }
            public int qty { get; set; }
            public string not_in_result { get; set; }
        }

        public class BranchRow
        {
            public string branch_no { get; set; }
        }

        private static DataTable Items()
        {
            var dt = new DataTable();
            dt.Columns.Add("ITEM_NO", typeof(string));
            dt.Columns.Add("price", typeof(decimal));
            dt.Columns.Add("oper_date", typeof(DateTime));
            dt.Columns.Add("qty", typeof(int));
            dt.Rows.Add("6901", 3.5m, new DateTime(2020, 1, 5, 14, 3, 9), DBNull.Value);
            return dt;
        }

        [Fact]
        public void DbEntityMap_MatchesColumnsIgnoringCase_FormatsDates_AndLeavesNullsDefault()
        {
            List<ItemRow> rows;
            using (var reader = Items().CreateDataReader())
            {
                rows = EntityMapping.Create(EntityMappingEnum.PDA).DbEntityMap<ItemRow>(reader);
            }

            var row = Assert.Single(rows);
            Assert.Equal("6901", row.item_no);
            Assert.Equal(3.5m, row.Price);
            Assert.Equal("2020-01-05 14:03:09", row.oper_date);
            // The DBNull in qty leaves the int at its default 0 instead of failing the conversion.
            Assert.Equal(0, row.qty);
            Assert.Null(row.not_in_result);
        }

        [Fact]
        public void DbEntityMap_WithTypes_MapsEachResultSetToItsType_AndEntityMapReadsOutputParameters()
        {
            var branches = new DataTable();
            branches.Columns.Add("branch_no");
            branches.Rows.Add("0001");
            branches.Rows.Add("0002");
            object[] sets;
            // DataTableReader exposes the two tables as consecutive result sets, so the type array
            // must list ItemRow first and BranchRow second.
            using (var reader = new DataTableReader(new[] { Items(), branches }))
            {
                sets = EntityMapping.Create(EntityMappingEnum.MS).DbEntityMap(reader, new[] { typeof(ItemRow), typeof(BranchRow) });
            }
            // The dictionary key carries an @ prefix, yet the value still lands on branch_no.
            var output = EntityMapping.Create(EntityMappingEnum.MS).EntityMap<BranchRow>(new Dictionary<string, object> { { "@branch_no", "0009" } });

            Assert.Single((List<ItemRow>)sets[0]);
            Assert.Equal(new[] { "0001", "0002" }, ((List<BranchRow>)sets[1]).ConvertAll(b => b.branch_no).ToArray());
            Assert.Equal("0009", output.branch_no);
        }
    }
}
