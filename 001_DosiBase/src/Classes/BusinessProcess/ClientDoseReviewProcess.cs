namespace DosiBase.Classes.BusinessProcess
{
    public static class ClientDoseReviewProcess
    {
        public static tDosimetersDataEdit ReadClientDose(long DDid) { throw new System.NotImplementedException("Issue 6"); }
        public static void InsertClientDosimetersDat(tDosimetersData item, long Cid, System.DateTime date, long Tid) { throw new System.NotImplementedException("Issue 6"); }
        public static void UpdateClientDosimetersData(tDosimetersData item) { throw new System.NotImplementedException("Issue 6"); }
    }
}
