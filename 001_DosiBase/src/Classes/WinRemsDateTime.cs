namespace DosiBase.Classes
{
    public static class WinRemsDateTime
    {
        public static System.DateTime ToDateTime(string date, string time) { throw new System.NotImplementedException("Issue 8"); }
    }
}
