using System;
using System.Data.Linq;
using System.Linq;

namespace DosiBase.Classes.BusinessProcess
{
    /// <summary>
    /// Dose readings of a person: reads one for the edit dialog, stores a reading entered by hand
    /// for a dosimeter type and saves the four doses of an existing one.
    /// </summary>
    public static class ClientDoseReviewProcess
    {
        /// <summary>The reading DDid with its dosimeter number, type and author; First throws when there is none.</summary>
        public static tDosimetersDataEdit ReadClientDose(long DDid)
        {
            try
            {
                return Program.dc.pDosimetersDataEdit(DDid).First();
            }
            finally
            {
                Program.dc.Connection.Close();
            }
        }

        /// <summary>
        /// Stores the four doses of item as a reading of person Cid for dosimeter type Tid on date
        /// (without a dosimeter). The box order of the forms is the procedure's: Hp1000 = Hp10,
        /// Hp0300 = Hp10G, Hp0007 = Hp07, Hn = Hp10N. The stored row's key and values are copied
        /// back into item.
        /// </summary>
        public static void InsertClientDosimetersData(tDosimetersData item, long Cid, DateTime date, long Tid)
        {
            try
            {
                var stored = Program.dc.pDosimetersDataInit(Cid, date, Program.ProgramUser.Uid, Tid,
                    item.Hp10, item.Hp10G, item.Hp07, item.Hp10N).First();
                item.DDid = stored.DDid;
                item.Cid = stored.Cid;
                item.Did = stored.Did;
                item.Tid = stored.Tid;
                item.DataGot = stored.DataGot;
                item.Kas = stored.Kas;
                item.Kad = stored.Kad;
            }
            finally
            {
                Program.dc.Connection.Close();
            }
        }

        /// <summary>
        /// Saves the four doses of item into the reading item.DDid, with the user and server time as
        /// its last change (Kas, Kad); its person, type, dosimeter and date stay. First throws when
        /// the reading does not exist.
        /// </summary>
        public static void UpdateClientDosimetersData(tDosimetersData item)
        {
            var now = Program.GetSeverDateTime();
            try
            {
                var row = Program.dc.DosimetersDataTable.Where(a => a.DDid == item.DDid).First();
                // The context may hold this row from an earlier read; take the stored values, so
                // the optimistic check of SubmitChanges compares against what is in the table.
                Program.dc.Refresh(RefreshMode.OverwriteCurrentValues, row);
                row.Hp10 = item.Hp10;
                row.Hp10G = item.Hp10G;
                row.Hp07 = item.Hp07;
                row.Hp10N = item.Hp10N;
                row.Kas = Program.ProgramUser.Uid;
                row.Kad = now;
                try
                {
                    Program.dc.SubmitChanges();
                }
                catch
                {
                    // Drop the unsaved doses, or the context's next SubmitChanges would send them.
                    try { Program.dc.Refresh(RefreshMode.OverwriteCurrentValues, row); } catch { }
                    throw;
                }
            }
            finally
            {
                Program.dc.Connection.Close();
            }
        }
    }
}
