using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.SuiviProduction
{
	/// <summary>
	/// One stored value of a template field, keyed by day and, when set, by user.
	/// </summary>
	[DataContract]
	public class TemplateFieldBddValue
	{
		[DataMember]
		public System.DateTime datejour { get; set; }
		[DataMember]
		public int? idutilisateur { get; set; }
		[DataMember]
		public string valeur { get; set; }
	}

	[DataContract]
	public class TemplateFieldBdd
	{
		[DataMember]
		public string SheetName { get; set; }
		[DataMember]
		public int Id { get; set; }
		[DataMember]
		public string FieldName { get; set; }
		[DataMember]
		public string Colonne { get; set; }
		[DataMember]
		public List<TemplateFieldBddValue> colBddVal { get; set; }
		[DataMember]
		public byte IdTypeValeur { get; set; }

	}

	/// <summary>
	/// Unlike the other contracts, none of these properties carry DataMember, so the data contract
	/// serializer sends none of them.
	/// </summary>
	[DataContract]
	public class TemplateFieldValueBddRequest
	{
		public string TsLibelle { get; set; }
		public string TfLibelle { get; set; }
		public int TfId { get; set; }
		public string TfColonne { get; set; }
		public string TfCelluleValeur { get; set; }
		public byte TfIdTypeValeur { get; set; }
	}

	[DataContract]
	public class TemplateExecutionFieldValueBddRequest : TemplateFieldValueBddRequest
	{
		public System.DateTime TeDateExecution { get; set; }
	}



}
