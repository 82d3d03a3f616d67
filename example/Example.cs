/*
 * Runs DB through one pass on a temporary file: connect, create a table, insert rows, insert into
 * a table never created, count, print one line per row, then connect to a missing path, printing
 * each returned value before deleting the file.
 */
#:project ../src/DataBase.csproj
// A calling program's part: an empty file is an empty database for DB to work on.
using DataBase;

string file = Path.GetTempFileName();
DB db = new DB();
Console.WriteLine("connect: " + db.DBConnect("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file));
Console.WriteLine("create: " + db.DBExecuteNonQuery("CREATE TABLE tea (id INTEGER, name TEXT, price REAL)"));
Console.WriteLine("insert: " + db.DBExecuteNonQuery("INSERT INTO tea VALUES (1, 'green', 2.5), (2, 'black', NULL), (3, 'mint', 1.75)"));
Console.WriteLine("failing insert: " + db.DBExecuteNonQuery("INSERT INTO coffee VALUES (1)"));
Console.WriteLine("count: " + db.DBExecuteScalar("SELECT COUNT(*) FROM tea"));
foreach (string line in db.ShowDataRow(db.DBDataSet("SELECT id, name, price FROM tea ORDER BY id").Tables[0]))
{
    Console.WriteLine(line);
}
// The added suffix names a file nothing here creates, so this prints the missing-file result.
Console.WriteLine("connect to a missing file: " + new DB().DBConnect("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ".missing"));
File.Delete(file);
