namespace Talretix.Updates.Client.UpdateWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void AddUpdateInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void AddUpdateRuleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void GetLatestUpdateInfoCompletedEventHandler(object sender, GetLatestUpdateInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void GetUpdateInfoCompletedEventHandler(object sender, GetUpdateInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void GetUpdateInfoIdsCompletedEventHandler(object sender, GetUpdateInfoIdsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void GetUpdateRuleCompletedEventHandler(object sender, GetUpdateRuleCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void GetUpdateRuleIdsCompletedEventHandler(object sender, GetUpdateRuleIdsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void PublishUpdateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void ReloadCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void RemoveUpdateInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void RemoveUpdateRuleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    public delegate void UploadFileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}

namespace Talretix.Updates.Client.UpdateWS {
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.21006.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdateSoap", Namespace="http://talretix.name/")]
    public partial class Update : SoapHttpClientProtocol {

        [SoapDocumentMethodAttribute("http://talretix.name/GetUpdateInfo", RequestNamespace="http://talretix.name/", ResponseNamespace="http://talretix.name/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public UpdateInfo GetUpdateInfo(string id) {
            object[] results = this.Invoke("GetUpdateInfo", new object[] {
                        id});
            return ((UpdateInfo)(results[0]));
        }

        [SoapDocumentMethodAttribute("http://talretix.name/GetLatestUpdateInfo", RequestNamespace="http://talretix.name/", ResponseNamespace="http://talretix.name/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public UpdateInfo GetLatestUpdateInfo(UpdateRequest request) {
            object[] results = this.Invoke("GetLatestUpdateInfo", new object[] {
                        request});
            return ((UpdateInfo)(results[0]));
        }
    }

    public partial class GetLatestUpdateInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetLatestUpdateInfoCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class GetUpdateInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetUpdateInfoCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class GetUpdateInfoIdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetUpdateInfoIdsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class GetUpdateRuleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetUpdateRuleCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class GetUpdateRuleIdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetUpdateRuleIdsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
