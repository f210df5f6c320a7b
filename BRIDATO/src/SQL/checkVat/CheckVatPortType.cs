namespace BRIDATO.SQL.checkVat {


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ec.europa.eu:taxud:vies:services:checkVat", ConfigurationName="checkVat.checkVatPortType")]
    public interface checkVatPortType {
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        BRIDATO.SQL.checkVat.checkVatResponse checkVat(BRIDATO.SQL.checkVat.checkVatRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        BRIDATO.SQL.checkVat.checkVatApproxResponse checkVatApprox(BRIDATO.SQL.checkVat.checkVatApproxRequest request);
    }
}
