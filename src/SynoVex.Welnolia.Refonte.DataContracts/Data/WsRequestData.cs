/*
 * Holds one request record: an integer id set by the constructor, request and response content
 * strings, integer response status and form type, StatutColor and StatutBackgroundColor strings
 * and an external id, all freely settable.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data {
	[DataContract]
	public class WsRequestData  {
		[DataMember]
		public int IdRequest {
			get; set;
		}

		[DataMember]
		public string RequestContent {
			get; set;
		}
		
		[DataMember]
		public string ResponseContent {
			get; set;
		}

		[DataMember]
		public int ResponseStatut {
			get; set;
		}

		[DataMember]
		public int FormType {
			get; set;
		}

		[DataMember]
		public string StatutColor {
			get;
			set;
		}

		[DataMember]
		public string StatutBackgroundColor {
			get;
			set;
		}

		[DataMember]
        public string IdExterne
        {
			get;
            set;
        }

        public WsRequestData(int idRequest) {
			IdRequest = idRequest;
		}
	}
}
