namespace SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique
{
	/// <summary>
	/// Physical-description categories that the Livres Hebdo search presets name (EnregistrementQuery).
	/// No file holds their ids: these are guesses among the stored ids the known categories skip; set them to the Categorie table's.
	/// </summary>
	public enum LibelleExternePhysique : short
	{
		Partition = 3,
		Epub = 4,
		Niveaux = 5
	}
}
