/*
 * Applies the generic EnumToIntConverter to MethodicStatus without adding logic.
 */
using DataAccess.Enums;
using Utilities.Converters;

namespace Rotor.Converters
{
    public class MethodicStatusToIntConverter : EnumToIntConverter<MethodicStatus>
    {}
}
