/*
 * Declares a write-only Password property; this interface offers no way to read it back.
 */
namespace SynoVex.Utility.ViewModels
{
    public interface IHavePassword
    {
        string Password { set; }
    }
}
