namespace Desk.Statistics.External.Liveservice {
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Liveservice.statisticsSoap")]
    public interface statisticsSoap {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddStatistics", ReplyAction="*")]
        Liveservice.AddStatisticsResponse AddStatistics(Liveservice.AddStatisticsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddStatistics", ReplyAction="*")]
        System.Threading.Tasks.Task<Liveservice.AddStatisticsResponse> AddStatisticsAsync(Liveservice.AddStatisticsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetStatistics", ReplyAction="*")]
        Liveservice.SetStatisticsResponse SetStatistics(Liveservice.SetStatisticsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetStatistics", ReplyAction="*")]
        System.Threading.Tasks.Task<Liveservice.SetStatisticsResponse> SetStatisticsAsync(Liveservice.SetStatisticsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetMultiStatistics", ReplyAction="*")]
        Liveservice.SetMultiStatisticsResponse SetMultiStatistics(Liveservice.SetMultiStatisticsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetMultiStatistics", ReplyAction="*")]
        System.Threading.Tasks.Task<Liveservice.SetMultiStatisticsResponse> SetMultiStatisticsAsync(Liveservice.SetMultiStatisticsRequest request);
    }
}
