namespace SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur
{
    /// <summary>
    /// One step of a ventilation path: the facet (<see cref="VentilationType"/>) and the value chosen in it
    /// (<see cref="Id"/>, null on a facet's header node); <see cref="ID"/> carries an extra user id where the value is not one.
    /// </summary>
    public class VentilateurNodeId<T>
    {
        public VentilateurNodeId()
        {
        }

        public VentilateurNodeId(T ventilationType) : this(ventilationType, null, null)
        {
        }

        public VentilateurNodeId(T ventilationType, object id) : this(ventilationType, id, null)
        {
        }

        public VentilateurNodeId(T ventilationType, object id, int? idUtilisateur)
        {
            VentilationType = ventilationType;
            Id = id;
            ID = idUtilisateur;
        }

        public T VentilationType { get; set; }

        public object Id { get; set; }

        public int? ID { get; set; }
    }
}
