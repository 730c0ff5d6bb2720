namespace Desk.Statistics.External.Liveservice {


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddStatisticsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddStatistics", Namespace="http://tempuri.org/", Order=0)]
        public Liveservice.AddStatisticsRequestBody Body;

        public AddStatisticsRequest() {
        }

        public AddStatisticsRequest(Liveservice.AddStatisticsRequestBody Body) {
            this.Body = Body;
        }
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class AddStatisticsRequestBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string customer;

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public short clientId;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string secret;

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime date;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string plugin;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string child;

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int amount;
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddStatisticsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddStatisticsResponse", Namespace="http://tempuri.org/", Order=0)]
        public Liveservice.AddStatisticsResponseBody Body;

        public AddStatisticsResponse() {
        }

        public AddStatisticsResponse(Liveservice.AddStatisticsResponseBody Body) {
            this.Body = Body;
        }
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class AddStatisticsResponseBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Liveservice.ResultContainerOfBoolean AddStatisticsResult;
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetStatisticsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetStatistics", Namespace="http://tempuri.org/", Order=0)]
        public Liveservice.SetStatisticsRequestBody Body;

        public SetStatisticsRequest() {
        }

        public SetStatisticsRequest(Liveservice.SetStatisticsRequestBody Body) {
            this.Body = Body;
        }
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SetStatisticsRequestBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string customer;

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public short clientId;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string secret;

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime date;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string plugin;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string child;

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int amount;
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetStatisticsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetStatisticsResponse", Namespace="http://tempuri.org/", Order=0)]
        public Liveservice.SetStatisticsResponseBody Body;

        public SetStatisticsResponse() {
        }

        public SetStatisticsResponse(Liveservice.SetStatisticsResponseBody Body) {
            this.Body = Body;
        }
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SetStatisticsResponseBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Liveservice.ResultContainerOfBoolean SetStatisticsResult;
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetMultiStatisticsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetMultiStatistics", Namespace="http://tempuri.org/", Order=0)]
        public Liveservice.SetMultiStatisticsRequestBody Body;

        public SetMultiStatisticsRequest() {
        }

        public SetMultiStatisticsRequest(Liveservice.SetMultiStatisticsRequestBody Body) {
            this.Body = Body;
        }
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SetMultiStatisticsRequestBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string customer;

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public short clientId;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string secret;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public Liveservice.StatisticsContent[] content;
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetMultiStatisticsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetMultiStatisticsResponse", Namespace="http://tempuri.org/", Order=0)]
        public Liveservice.SetMultiStatisticsResponseBody Body;

        public SetMultiStatisticsResponse() {
        }

        public SetMultiStatisticsResponse(Liveservice.SetMultiStatisticsResponseBody Body) {
            this.Body = Body;
        }
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SetMultiStatisticsResponseBody {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Liveservice.ResultContainerOfBoolean SetMultiStatisticsResult;
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class ResultContainerOfBoolean {
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class StatisticsContent {
    }

}
