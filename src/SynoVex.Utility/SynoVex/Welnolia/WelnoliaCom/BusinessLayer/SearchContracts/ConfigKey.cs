/*
 * The non-generic base lets one dictionary hold keys for any value type.
 */
namespace SynoVex.Welnolia.WelnoliaCom.BusinessLayer.SearchContracts {

    public abstract class ConfigKey {
        protected ConfigKey() { }
    }

    public sealed class ConfigKey<T> : ConfigKey { }

}
