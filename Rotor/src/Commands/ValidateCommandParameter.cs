/*
 * Three-valued argument that the run results view model's validate methods and their checks take.
 */
namespace Rotor.Commands
{
    public enum ValidateCommandParameter
    {
        None,
        Authorize,
        Reject
    }


}
