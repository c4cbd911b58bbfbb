/*
 * Carries one register entry between forms and RegisterProcess; Delete asks UpdateRegister to
 * remove it.
 */
namespace DosiBase.Classes
{
    public class RegisterData
    {
        public long Id { get; set; }
        public string RegisterType { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Delete { get; set; }
    }
}
