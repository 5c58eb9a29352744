/// <summary>
/// WCF client contract for the remote item service. ConfigurationName must match the endpoint
/// contract name in the configuration file.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[global::System.ServiceModel.ServiceContractAttribute(Namespace="http://item.service.external.motivation.obvifen.com/", ConfigurationName="ItemService")]
public interface ItemService {
    
    /// <summary>
    /// Sync operations use XmlSerializer RPC style and map a service fault of type Exception to a
    /// typed FaultException.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceAndCreatedDate", ReplyAction="*")]
    [global::System.ServiceModel.FaultContractAttribute(typeof(item.service.external.motivation.obvifen.com.Exception), Action="getItemsBySourceAndCreatedDate", Name="Exception")]
    [global::System.ServiceModel.XmlSerializerFormatAttribute(Style=global::System.ServiceModel.OperationFormatStyle.Rpc)]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    feedCatalog getItemsBySourceAndCreatedDate(string sourceCode, string createdDate);
    
    /// <summary>
    /// Shares its Action with the sync method, so WCF treats the pair as one operation. Callers may
    /// use either form.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceAndCreatedDate", ReplyAction="*")]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceAndCreatedDateAsync(string sourceCode, string createdDate);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceCode", ReplyAction="*")]
    [global::System.ServiceModel.FaultContractAttribute(typeof(item.service.external.motivation.obvifen.com.Exception), Action="getItemsBySourceCode", Name="Exception")]
    [global::System.ServiceModel.XmlSerializerFormatAttribute(Style=global::System.ServiceModel.OperationFormatStyle.Rpc)]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    feedCatalog getItemsBySourceCode(string sourceCode);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceCode", ReplyAction="*")]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceCodeAsync(string sourceCode);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceCodeAndCatalogItem", ReplyAction="*")]
    [global::System.ServiceModel.FaultContractAttribute(typeof(item.service.external.motivation.obvifen.com.Exception), Action="getItemsBySourceCodeAndCatalogItem", Name="Exception")]
    [global::System.ServiceModel.XmlSerializerFormatAttribute(Style=global::System.ServiceModel.OperationFormatStyle.Rpc)]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    feedCatalog getItemsBySourceCodeAndCatalogItem(string sourceCode, string catalogItem);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceCodeAndCatalogItem", ReplyAction="*")]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceCodeAndCatalogItemAsync(string sourceCode, string catalogItem);
    
    /// <summary>
    /// Dates are passed as plain strings, and their format is set by the remote service, not
    /// checked here.
    /// </summary>
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceAndLastUpdate", ReplyAction="*")]
    [global::System.ServiceModel.FaultContractAttribute(typeof(item.service.external.motivation.obvifen.com.Exception), Action="getItemsBySourceAndLastUpdate", Name="Exception")]
    [global::System.ServiceModel.XmlSerializerFormatAttribute(Style=global::System.ServiceModel.OperationFormatStyle.Rpc)]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    feedCatalog getItemsBySourceAndLastUpdate(string sourceCode, string startDate, string endDate);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="getItemsBySourceAndLastUpdate", ReplyAction="*")]
    [return: global::System.ServiceModel.MessageParameterAttribute(Name="catalog")]
    global::System.Threading.Tasks.Task<feedCatalog> getItemsBySourceAndLastUpdateAsync(string sourceCode, string startDate, string endDate);
}
