#pragma warning disable 1591

namespace Android.ConceptofIslam.App.com.conceptofislam.www {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17379")]
    public delegate void DeleteDviceSpecificMessagesCompletedEventHandler(object sender, DeleteDviceSpecificMessagesCompletedEventArgs e);

    public partial class DeleteDviceSpecificMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal DeleteDviceSpecificMessagesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}

#pragma warning restore 1591
