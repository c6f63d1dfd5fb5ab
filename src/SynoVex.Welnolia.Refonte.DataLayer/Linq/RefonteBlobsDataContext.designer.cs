#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="Calipse")]
	public partial class RefonteBlobsDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		public RefonteBlobsDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public RefonteBlobsDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public RefonteBlobsDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public RefonteBlobsDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<Argumentaire_Argumentaire> Argumentaire_Argumentaire
		{
			get
			{
				return this.GetTable<Argumentaire_Argumentaire>();
			}
		}
		
		public System.Data.Linq.Table<Image_Image> Image_Image
		{
			get
			{
				return this.GetTable<Image_Image>();
			}
		}
		
		public System.Data.Linq.Table<TableDesMatieres_TableDesMatieres> TableDesMatieres_TableDesMatieres
		{
			get
			{
				return this.GetTable<TableDesMatieres_TableDesMatieres>();
			}
		}
	}
}
#pragma warning restore 1591
