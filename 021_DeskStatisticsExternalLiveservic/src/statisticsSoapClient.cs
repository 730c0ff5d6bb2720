namespace Desk.Statistics.External.Liveservice {
    using System.Diagnostics;
    using System.Threading.Tasks;
    using System.ServiceModel;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class statisticsSoapClient : System.ServiceModel.ClientBase<statisticsSoap>, statisticsSoap {

        public statisticsSoapClient() {
        }

        public statisticsSoapClient(string endpointConfigurationName) :
            base(endpointConfigurationName) {
        }

        public statisticsSoapClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress) {
        }

        public statisticsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress) {
        }

        public statisticsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Liveservice.AddStatisticsResponse Liveservice.statisticsSoap.AddStatistics(Liveservice.AddStatisticsRequest request) {
            return base.Channel.AddStatistics(request);
        }

        public Liveservice.ResultContainerOfBoolean AddStatistics(string customer, short clientId, string secret, System.DateTime date, string plugin, string child, int amount) {
            Liveservice.AddStatisticsRequest inValue = new Liveservice.AddStatisticsRequest();
            inValue.Body = new Liveservice.AddStatisticsRequestBody();
            inValue.Body.customer = customer;
            inValue.Body.clientId = clientId;
            inValue.Body.secret = secret;
            inValue.Body.date = date;
            inValue.Body.plugin = plugin;
            inValue.Body.child = child;
            inValue.Body.amount = amount;
            Liveservice.AddStatisticsResponse retVal = ((Liveservice.statisticsSoap)(this)).AddStatistics(inValue);
            return retVal.Body.AddStatisticsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Liveservice.AddStatisticsResponse> Liveservice.statisticsSoap.AddStatisticsAsync(Liveservice.AddStatisticsRequest request) {
            return base.Channel.AddStatisticsAsync(request);
        }

        public System.Threading.Tasks.Task<Liveservice.AddStatisticsResponse> AddStatisticsAsync(string customer, short clientId, string secret, System.DateTime date, string plugin, string child, int amount) {
            Liveservice.AddStatisticsRequest inValue = new Liveservice.AddStatisticsRequest();
            inValue.Body = new Liveservice.AddStatisticsRequestBody();
            inValue.Body.customer = customer;
            inValue.Body.clientId = clientId;
            inValue.Body.secret = secret;
            inValue.Body.date = date;
            inValue.Body.plugin = plugin;
            inValue.Body.child = child;
            inValue.Body.amount = amount;
            return ((Liveservice.statisticsSoap)(this)).AddStatisticsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Liveservice.SetStatisticsResponse Liveservice.statisticsSoap.SetStatistics(Liveservice.SetStatisticsRequest request) {
            return base.Channel.SetStatistics(request);
        }

        public Liveservice.ResultContainerOfBoolean SetStatistics(string customer, short clientId, string secret, System.DateTime date, string plugin, string child, int amount) {
            Liveservice.SetStatisticsRequest inValue = new Liveservice.SetStatisticsRequest();
            inValue.Body = new Liveservice.SetStatisticsRequestBody();
            inValue.Body.customer = customer;
            inValue.Body.clientId = clientId;
            inValue.Body.secret = secret;
            inValue.Body.date = date;
            inValue.Body.plugin = plugin;
            inValue.Body.child = child;
            inValue.Body.amount = amount;
            Liveservice.SetStatisticsResponse retVal = ((Liveservice.statisticsSoap)(this)).SetStatistics(inValue);
            return retVal.Body.SetStatisticsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Liveservice.SetStatisticsResponse> Liveservice.statisticsSoap.SetStatisticsAsync(Liveservice.SetStatisticsRequest request) {
            return base.Channel.SetStatisticsAsync(request);
        }

        public System.Threading.Tasks.Task<Liveservice.SetStatisticsResponse> SetStatisticsAsync(string customer, short clientId, string secret, System.DateTime date, string plugin, string child, int amount) {
            Liveservice.SetStatisticsRequest inValue = new Liveservice.SetStatisticsRequest();
            inValue.Body = new Liveservice.SetStatisticsRequestBody();
            inValue.Body.customer = customer;
            inValue.Body.clientId = clientId;
            inValue.Body.secret = secret;
            inValue.Body.date = date;
            inValue.Body.plugin = plugin;
            inValue.Body.child = child;
            inValue.Body.amount = amount;
            return ((Liveservice.statisticsSoap)(this)).SetStatisticsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Liveservice.SetMultiStatisticsResponse Liveservice.statisticsSoap.SetMultiStatistics(Liveservice.SetMultiStatisticsRequest request) {
            return base.Channel.SetMultiStatistics(request);
        }

        public Liveservice.ResultContainerOfBoolean SetMultiStatistics(string customer, short clientId, string secret, Liveservice.StatisticsContent[] content) {
            Liveservice.SetMultiStatisticsRequest inValue = new Liveservice.SetMultiStatisticsRequest();
            inValue.Body = new Liveservice.SetMultiStatisticsRequestBody();
            inValue.Body.customer = customer;
            inValue.Body.clientId = clientId;
            inValue.Body.secret = secret;
            inValue.Body.content = content;
            Liveservice.SetMultiStatisticsResponse retVal = ((Liveservice.statisticsSoap)(this)).SetMultiStatistics(inValue);
            return retVal.Body.SetMultiStatisticsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Liveservice.SetMultiStatisticsResponse> Liveservice.statisticsSoap.SetMultiStatisticsAsync(Liveservice.SetMultiStatisticsRequest request) {
            return base.Channel.SetMultiStatisticsAsync(request);
        }

        public System.Threading.Tasks.Task<Liveservice.SetMultiStatisticsResponse> SetMultiStatisticsAsync(string customer, short clientId, string secret, Liveservice.StatisticsContent[] content) {
            Liveservice.SetMultiStatisticsRequest inValue = new Liveservice.SetMultiStatisticsRequest();
            inValue.Body = new Liveservice.SetMultiStatisticsRequestBody();
            inValue.Body.customer = customer;
            inValue.Body.clientId = clientId;
            inValue.Body.secret = secret;
            inValue.Body.content = content;
            return ((Liveservice.statisticsSoap)(this)).SetMultiStatisticsAsync(inValue);
        }
    }
}
