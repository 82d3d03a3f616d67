/*
 * Checks the integer codes, strings and row lines that DB's methods return on temporary files.
 * Connected gives each test a freshly connected object, and each test chains statements on it, so
 * later assertions depend on the effects of earlier ones.
 */
using System.Collections;
using System.IO;
using DataBase;
using Xunit;

namespace DataBase.Tests
{
    public class DBTests
    {
        // Each test works on a fresh empty file, which is an empty database.
        private static DB Connected()
        {
            DB db = new DB();
            Assert.Equal(0, db.DBConnect("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.GetTempFileName()));
            return db;
        }

        [Fact]
        public void DBConnectGivesZeroForAFileAndOneForAMissingOne()
        {
            Connected();
            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // GetRandomFileName only makes up a name and creates no file, so the connect is
            // expected to give 1.
            Assert.Equal(1, new DB().DBConnect("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + missing));

            // Connecting again closes the earlier connection, so this process holds the file open once.
            string file = Path.GetTempFileName();
            DB db = new DB();
            db.DBConnect("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
            db.DBConnect("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
            // /proc/self/fd holds one link per descriptor this process has open, so asking for
            // exactly one whose target is the file works only on Linux.
            Assert.Single(Directory.GetFiles("/proc/self/fd"), fd => new FileInfo(fd).LinkTarget == file);
        }

        [Fact]
        public void DBExecuteNonQueryCommitsOrRollsBack()
        {
            DB db = Connected();
            Assert.Equal(0, db.DBExecuteNonQuery("CREATE TABLE tea (id INTEGER, name TEXT)"));
            Assert.Equal(0, db.DBExecuteNonQuery("INSERT INTO tea VALUES (1, 'green'), (2, 'black')"));
            Assert.Equal("2", db.DBExecuteScalar("SELECT COUNT(*) FROM tea"));
            // A failing statement gives 1, yet the table keeps its rows: deleting id 2 next leaves
            // 2 minus 1, so the count is 1.
            Assert.Equal(1, db.DBExecuteNonQuery("DELETE FROM missing"));
            Assert.Equal(0, db.DBExecuteNonQuery("DELETE FROM tea WHERE id = 2"));
            Assert.Equal("1", db.DBExecuteScalar("SELECT COUNT(*) FROM tea"));
        }

        [Fact]
        public void DBExecuteScalarGivesEmptyForNull()
        {
            Assert.Equal("", Connected().DBExecuteScalar("SELECT NULL"));
        }

        [Fact]
        public void ShowDataRowGivesOneLinePerRowOfDBDataSet()
        {
            DB db = Connected();
            db.DBExecuteNonQuery("CREATE TABLE tea (id INTEGER, name TEXT)");
            db.DBExecuteNonQuery("INSERT INTO tea VALUES (1, 'tea'), (2, NULL)");
            ArrayList lines = db.ShowDataRow(db.DBDataSet("SELECT id, name FROM tea ORDER BY id").Tables[0]);
            // Each field is followed by a bar and NULL becomes empty, so the row (2, NULL) gives
            // "2|" then "" then "|", which is "2||".
            Assert.Equal(new ArrayList { "1|tea|", "2||" }, lines);
        }
    }
}
