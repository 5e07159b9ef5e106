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
}
