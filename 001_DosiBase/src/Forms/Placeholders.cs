using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    public class ClientsFind : Form
    {
        public vClient GoTo;
        public ClientsFind(ImageList images, bool personsOnly, bool selectMode) { throw new System.NotImplementedException("Issue 7"); }
    }

    public class EPDsIssueView : Form
    {
        public vEPDIssue IssueFrom { get; set; }
        public vEPDIssue IssueTo { get; set; }
        public long DIid { get; set; }
        public EPDsIssueView() { throw new System.NotImplementedException("Issue 7"); }
    }

    public class EPDsStatus : Form
    {
        public string EPDNumber { get; set; }
        public long DIid { get; set; }
        public EPDsStatus() { throw new System.NotImplementedException("Issue 7"); }
    }

    public class EPDsDeviceThresholdSelect : Form
    {
        public tEPDsDeviceThresholds SelectedDeviceThreshold { get; private set; }
        public EPDsDeviceThresholdSelect() { throw new System.NotImplementedException("Issue 7"); }
    }

    public class DoseType : Form
    {
        public long DTid { get; private set; }
        public DoseType(long dtid) { throw new System.NotImplementedException("Issue 5"); }
    }

    public class PromptRIssuedDosimeters : Form
    {
        public PromptRIssuedDosimeters(string kind, long id) { throw new System.NotImplementedException("Issue 5"); }
    }

    public class DosimeterTypesView : Form
    {
        public vDosimeterType4List SelectedItem { get; private set; }
        public DosimeterTypesView() { throw new System.NotImplementedException("Issue 6"); }
    }
}
