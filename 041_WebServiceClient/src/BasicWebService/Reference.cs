namespace WebServiceClient.BasicWebService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GreetingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Greetings", Namespace="http://CALDEMEX/C#.Unleashed/WebServices", Order=0)]
        public WebServiceClient.BasicWebService.GreetingsRequestBody Body;
        
        public GreetingsRequest() {
        }
        
        public GreetingsRequest(WebServiceClient.BasicWebService.GreetingsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://CALDEMEX/C#.Unleashed/WebServices")]
    public class GreetingsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string name;
        
        public GreetingsRequestBody() {
        }
        
        public GreetingsRequestBody(string name) {
            this.name = name;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GreetingsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GreetingsResponse", Namespace="http://CALDEMEX/C#.Unleashed/WebServices", Order=0)]
        public WebServiceClient.BasicWebService.GreetingsResponseBody Body;
        
        public GreetingsResponse() {
        }
        
        public GreetingsResponse(WebServiceClient.BasicWebService.GreetingsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://CALDEMEX/C#.Unleashed/WebServices")]
    public class GreetingsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GreetingsResult;
        
        public GreetingsResponseBody() {
        }
        
        public GreetingsResponseBody(string GreetingsResult) {
            this.GreetingsResult = GreetingsResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://CALDEMEX/C#.Unleashed/WebServices", ConfigurationName="BasicWebService.Service1Soap")]
    public interface Service1Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://CALDEMEX/C#.Unleashed/WebServices/Greetings", ReplyAction="*")]
        WebServiceClient.BasicWebService.GreetingsResponse Greetings(WebServiceClient.BasicWebService.GreetingsRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class Service1SoapClient : System.ServiceModel.ClientBase<WebServiceClient.BasicWebService.Service1Soap>, WebServiceClient.BasicWebService.Service1Soap {
        
        public Service1SoapClient() {
        }
        
        WebServiceClient.BasicWebService.GreetingsResponse WebServiceClient.BasicWebService.Service1Soap.Greetings(WebServiceClient.BasicWebService.GreetingsRequest request) {
            return base.Channel.Greetings(request);
        }
        
        public string Greetings(string name) {
            WebServiceClient.BasicWebService.GreetingsRequest inValue = new WebServiceClient.BasicWebService.GreetingsRequest();
            inValue.Body = new WebServiceClient.BasicWebService.GreetingsRequestBody(name);
            WebServiceClient.BasicWebService.GreetingsResponse retVal = ((WebServiceClient.BasicWebService.Service1Soap)(this)).Greetings(inValue);
            return retVal.Body.GreetingsResult;
        }
    }
}
