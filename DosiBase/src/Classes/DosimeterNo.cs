using System.Windows.Forms;

namespace DosiBase.Classes
{
    /// <summary>A box for a 7-digit dosimeter number.</summary>
    public class DosimeterNo : MaskedTextBox
    {
        public DosimeterNo()
        {
            Mask = "0000000";
        }
    }

    /// <summary>A drop-down list of the element types a dosimeter type can have.</summary>
    public class cbDosimeterElementType : ComboBox
    {
    }
}
