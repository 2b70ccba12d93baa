namespace QuameMex.My
{
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute(), 
     Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute(), 
     Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal sealed class MySettingsProperty
    {
        [System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static MySettings Settings
        {
            get
            {
                return MySettings.Default;
            }
        }
    }
}
