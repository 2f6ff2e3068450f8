namespace BusinessLogic.WebsClient {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public enum CustomizedPageStatus {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Uncustomized,
        
        /// <remarks/>
        Customized,
    }
}
