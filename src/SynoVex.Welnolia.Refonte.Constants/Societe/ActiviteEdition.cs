namespace SynoVex.Welnolia.Refonte.Constants.Societe
{
	/// <summary>
	/// Publishing activity codes; six combines distribution and diffusion.
	/// </summary>
	public enum ActiviteEdition : short
	{
		Inconnu = 0,
		Edition = 1,
		AutoEdition = 2,
		Commercialisation = 3,
		Diffusion = 4,
		Distribution = 5,
		DiffusionDistribution = 6,
		Liste_d_adresses = 7 // value is a guess (activity 'C - Liste d'adresses' set on ISBN-agency companies)
	}
}
