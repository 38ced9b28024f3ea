// The example host: it stands in for the shell that signs the user in and loads the plug-in. It takes the user from
// its settings and opens the form named on its command line (RGBlackListForm by default, or RGBlackListFormBySize).
using System;
using System.Configuration;
using System.Windows.Forms;
using Torvoza.Base;
using Torvoza.Eip;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        GlobalObject.UserID = ConfigurationManager.AppSettings["UserID"];
        string formName = args.Length > 0 ? args[0] : "RGBlackListForm";
        Type formType = typeof(RGBlackListForm).Assembly.GetType("Torvoza.Base." + formName, true);
        Application.Run((Form)Activator.CreateInstance(formType));
    }
}
