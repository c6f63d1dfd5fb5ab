/*
 * Describes template fields for transfer. TemplateFieldBdd names a field by sheet, name and column
 * and holds its stored values, each dated and optionally tied to a user. The request types carry
 * one field's value to write, and the derived request adds an execution date.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.SuiviProduction
{
	[DataContract]
	public class TemplateFieldBddValue
	{
		[DataMember]
		public System.DateTime datejour { get; set; }
		/// <summary>
		/// Nullable, so a value not tied to any user is sent as null.
		/// </summary>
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
	/// Like the other contracts, these properties carry DataMember, so the data contract
	/// serializer sends all of them.
	/// </summary>
	[DataContract]
	public class TemplateFieldValueBddRequest
	{
		[DataMember]
		public string TsLibelle { get; set; }
		[DataMember]
		public string TfLibelle { get; set; }
		[DataMember]
		public int TfId { get; set; }
		[DataMember]
		public string TfColonne { get; set; }
		[DataMember]
		public string TfCelluleValeur { get; set; }
		[DataMember]
		public byte TfIdTypeValeur { get; set; }
	}

	/// <summary>
	/// Adds only TeDateExecution; the inherited members are serialized as part of the base
	/// contract.
	/// </summary>
	[DataContract]
	public class TemplateExecutionFieldValueBddRequest : TemplateFieldValueBddRequest
	{
		[DataMember]
		public System.DateTime TeDateExecution { get; set; }
	}



}
