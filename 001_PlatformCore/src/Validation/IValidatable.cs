/*
 * Exposes a read-only validity flag, and each implementer decides how validity is computed.
 */
namespace Platform.Core.Validation
{
    public interface IValidatable
    {
        bool IsValid {get;}
    }
}
