/*
 * Shows the Register dialog modally and returns the Id it exposes when closed with OK, or 0 for
 * any other result.
 */
using System.Windows.Forms;
using DosiBase.Forms;

namespace DosiBase.Classes
{
    public static class FormManagment
    {
        public static long OpenRegisterForm(string formType, long clientOperation)
        {
            using (Register form = new Register(formType, clientOperation))
            {
                form.ShowDialog();

                if (form.DialogResult == DialogResult.OK)
                    return form.Id;
            }

            return 0; 
        }

        public static void OpenRegisterForm(string formType)
        {
            // Passes -1 as clientOperation and discards the returned Id.
            OpenRegisterForm(formType, -1);
        }
    }
}
