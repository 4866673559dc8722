/*
 * Checks helpers of SqlRunner that need no server: command-line parsing, connection-string
 * building, parameter-marker parsing and the SQL literal formatting of ParameterUc.
 */
using System;
using SqlRunner;
using SQLrunner;
using Xunit;

namespace Tests
{
    public class SqlRunnerRulesTests
    {
        [Fact]
        public void ParamsTakesKnownSwitchesInAnyCaseAndTheFirstFile()
        {
            // Both - and / prefixes count and case is ignored; of the two file names only the
            // first, /tmp/a.xml, is kept.
            var p = new Params(new[] { "-NoUI", "/tmp/a.xml", "/CHECK", "b.xml" });

            Assert.True(p.NoUI);
            Assert.True(p.Check);
            Assert.False(p.EventLog);
            Assert.Equal("/tmp/a.xml", p.FileName);
        }

        [Fact]
        public void GetConnectionStringFillsPlaceholdersAfterAdditional()
        {
            Assert.Equal("Data Source=srv;Initial Catalog=db;Trusted_Connection=Yes;Pooling='false'", SqlRunnerDB.GetConnectionString("srv", "db", "Trusted", "", ""));
            // ¤2 is replaced by the second argument, so "Application Name=¤2" with database db
            // becomes Application Name=db, appended after Pooling.
            Assert.Equal("Data Source=srv;Initial Catalog=db;User ID=u;Password=p;Pooling='false';Application Name=db",
                SqlRunnerDB.GetConnectionString("srv", "db", "u", "p", "Application Name=¤2"));
        }

        [Fact]
        public void ReplaceSetSplitsValueQuestionTypeAndDefault()
        {
            // Text before --# is the value; the bracketed fields are split on | and their quotes
            // stripped, and NODEF as the third field turns ShowDefault off.
            var set = new SqlRunnerDB.ReplaceSet("'abc'--#['Navn'|'streng'|'NODEF']");
            Assert.Equal("'abc'", set.Value);
            Assert.Equal("Navn", set.Quest);
            Assert.Equal("streng", set.Type);
            Assert.False(set.ShowDefault);

            // With only two fields, ShowDefault stays true.
            Assert.True(new SqlRunnerDB.ReplaceSet("5--#['Antal'|'tal']").ShowDefault);
        }

        [Fact]
        public void ParameterUcHelpersQuoteAndFormatForSqlServer()
        {
            Assert.Equal("null", ParameterUc.StrtoDBStr(""));
            Assert.Equal("'O''Neil ´´ ``'", ParameterUc.StrtoDBStr("O'Neil ´ `"));
            // true drops the 15:00 time and keeps 00:00:00, while false moves the date to
            // 23:59:59.
            Assert.Equal("convert(DateTime, '2026-03-04 00:00:00.000', 121)", ParameterUc.MakeDbDateStr(new DateTime(2026, 3, 4, 15, 0, 0), true));
            Assert.Equal("convert(DateTime, '2026-03-04 23:59:59.000', 121)", ParameterUc.MakeDbDateStr(new DateTime(2026, 3, 4), false));
            // Year 1700 comes out as 1899 and the 9 seconds are dropped, giving 1899-01-02
            // 07:05:00.
            Assert.Equal("convert(DateTime, '1899-01-02 07:05:00.000', 121)", ParameterUc.MakeDbDateTimeStr(new DateTime(1700, 1, 2, 7, 5, 9)));
        }
    }
}
