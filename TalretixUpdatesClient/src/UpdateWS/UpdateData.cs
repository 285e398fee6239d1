namespace Talretix.Updates.Client.UpdateWS {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.21006.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talretix.name/")]
    public partial class VersionInfo {
        
        private int majorField;
        
        private int minorField;
        
        private int buildField;
        
        private int revisionField;
        
        public int Major {
            get {
                return this.majorField;
            }
            set {
                this.majorField = value;
            }
        }
        
        public int Minor {
            get {
                return this.minorField;
            }
            set {
                this.minorField = value;
            }
        }
        
        public int Build {
            get {
                return this.buildField;
            }
            set {
                this.buildField = value;
            }
        }
        
        public int Revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.21006.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talretix.name/")]
    public partial class UpdateRequest {
        private string clientIdField;
        
        private UpdateType[] allowedTypesField;
        
        private string productIdField;
        
        private VersionInfo clientVersionField;
        
        public string ClientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        public UpdateType[] AllowedTypes {
            get {
                return this.allowedTypesField;
            }
            set {
                this.allowedTypesField = value;
            }
        }
        
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        public VersionInfo ClientVersion {
            get {
                return this.clientVersionField;
            }
            set {
                this.clientVersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.21006.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talretix.name/")]
    public partial class VersionInterval {
        
        private VersionInfo minVersionField;
        
        private VersionInfo maxVersionField;
        
        public VersionInfo MinVersion {
            get {
                return this.minVersionField;
            }
            set {
                this.minVersionField = value;
            }
        }
        
        public VersionInfo MaxVersion {
            get {
                return this.maxVersionField;
            }
            set {
                this.maxVersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.21006.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talretix.name/")]
    public enum UpdateType {
        
        Public,
        
        Private,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.21006.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talretix.name/")]
    public partial class UpdateInfo {
        
        private string idField;
        
        private VersionInfo versionField;
        
        private UpdateType typeField;
        
        private string descriptionField;
        
        private string uriField;
        
        private long sizeField;
        
        private string userNameField;
        
        private string passwordField;
        
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public VersionInfo Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public UpdateType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string Uri {
            get {
                return this.uriField;
            }
            set {
                this.uriField = value;
            }
        }
        
        public long Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.21006.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talretix.name/")]
    public partial class UpdateRule {
        private string idField;
        
        private string productIdField;
        
        private VersionInterval versionIntervalField;
        
        private string updateIdField;
        
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        public VersionInterval VersionInterval {
            get {
                return this.versionIntervalField;
            }
            set {
                this.versionIntervalField = value;
            }
        }
        
        public string UpdateId {
            get {
                return this.updateIdField;
            }
            set {
                this.updateIdField = value;
            }
        }
    }
}

namespace Talretix.Updates.Client {
    using System;
    using Talretix.Updates.Client.UpdateWS;
    
    [System.Xml.Serialization.XmlType(Namespace="http://talretix.name/")]
    public class WSUpdateInfo : UpdateInfo {
        public static WSUpdateInfo Create(Talretix.Updates.Client.UpdateWS.UpdateInfo wsUpdateInfo) {
            if (wsUpdateInfo == null) {
                throw new ArgumentNullException();
            }
            WSUpdateInfo updateInfo = new WSUpdateInfo();
            updateInfo.Description = wsUpdateInfo.Description;
            updateInfo.Id = wsUpdateInfo.Id;
            updateInfo.Password = wsUpdateInfo.Password;
            updateInfo.Size = wsUpdateInfo.Size;
            updateInfo.Type = (UpdateType)wsUpdateInfo.Type;
            updateInfo.Uri = wsUpdateInfo.Uri;
            updateInfo.UserName = wsUpdateInfo.UserName;
            if (wsUpdateInfo.Version != null) {
                updateInfo.Version = new VersionInfo(wsUpdateInfo.Version.Major, wsUpdateInfo.Version.Minor, wsUpdateInfo.Version.Build, wsUpdateInfo.Version.Revision);
            }
            return updateInfo;
        }
    }
}
