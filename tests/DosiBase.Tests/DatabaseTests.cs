/*
 * Checks two kinds of call through Program.dc on the database that TestDb.Start readies. One kind
 * is raw T-SQL using WITH (NOLOCK), TOP and EXEC; the other is a procedure wrapper whose returned
 * id must match the row it stored. xUnit creates a new instance for each test, so the constructor
 * runs before every test.
 */
using System.Linq;
using DosiBase.Classes;
using Xunit;

namespace DosiBase.Tests
{
    /// <summary>The kinds of call the program makes through Program.dc and the SQL Server stand-in.</summary>
    public class DatabaseTests
    {
        public DatabaseTests()
        {
            TestDb.Start();
        }

        [Fact]
        public void GivenSql_WithNolockTopAndExec_ReturnsItsRows()
        {
            var dosimeter = Program.dc.ExecuteQuery<vDosimeter>("SELECT * FROM vDosimeters a WITH (NOLOCK) WHERE a.Did = {0}", 1L).Single();
            Assert.Equal(1000001, dosimeter.No);
            Assert.Equal("TLD-WB", dosimeter.Type);
            Assert.Equal(1L, Program.dc.ExecuteQuery<long>("SELECT TOP 1 a.Tid FROM tDosimeters a WITH (NOLOCK) WHERE a.Tid = {0}", 1L).Single());
            var history = Program.dc.ExecuteQuery<cDosimetersHistory>("EXEC pGetDosimeterHistory {0}", 1L).ToList();
            Assert.Contains(history, h => h.Darbiba == "C");
            Assert.Contains(history, h => h.Darbiba == "R" && h.Hp10 == 120);
            Program.dc.Connection.Close();
        }

        [Fact]
        public void ProcedureWrapper_ReturnsResult64_AndStores()
        {
            // The new row is read back through vEPDs by its number 7000001, and its Did must equal
            // the wrapper's Result.
            long did = Program.dc.pEPDsInsert(3, 7000001, Program.ProgramUser.Uid).First().Result;
            var epd = Program.dc.ExecuteQuery<vEPD>("SELECT * FROM vEPDs a WITH (NOLOCK) WHERE a.No = {0}", 7000001L).Single();
            Program.dc.Connection.Close();
            Assert.Equal(did, epd.Did);
        }
    }
}
