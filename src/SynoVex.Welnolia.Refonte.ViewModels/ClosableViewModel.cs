namespace SynoVex.Welnolia.Refonte.ViewModels
{
	/// <summary>
	/// Classe de base pour les viewmodels fermables (fenêtres modales).
	/// </summary>
	public class ClosableViewModel : TitledViewModel
	{
		/// <summary>
		/// Once true, Close returns true again without asking or raising Closed.
		/// </summary>
		bool m_Closed;

		public event ClosedDelegate Closed;
		public delegate void ClosedDelegate(ClosableViewModel vm);

		/// <summary>
		/// Indique si la fermeture est possible.
		/// </summary>
		/// <param name="askConfirm">Demander une confirmation à l'utilisateur.</param>
		/// <returns>Si la fermeture est possible (par défaut, elle l'est).</returns>
		public virtual bool CanClose(bool askConfirm)
		{
			return true;
		}

		/// <summary>
		/// Ferme le viewmodel si CanClose et OnClose le permettent, puis déclenche Closed.
		/// Un viewmodel déjà fermé n'est pas refermé.
		/// </summary>
		/// <param name="askConfirm"></param>
		/// <returns></returns>
		public bool Close(bool askConfirm)
		{
			if (m_Closed)
				return true;

			// CanClose runs first; OnClose is not called when it refuses, and Closed is raised
			// only when both agree.
			if (CanClose(askConfirm) && OnClose())
			{
				m_Closed = true;
				if (Closed != null)
					Closed(this);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Ne pas rendre virtual directement Close, sinon c'est trop difficile à gérer.
		/// </summary>
		/// <returns>Si la fermeture s'est déroulée avec succès.</returns>
		protected virtual bool OnClose()
		{
			return true;
		}
	}
}
