/*
 * Ties the generic enum-to-int converter to ResultStatus, with no members of its own.
 */
using DataAccess.Enums;
using Utilities.Converters;

namespace Rotor.Converters
{
    public class ResultStatusToIntConverter: EnumToIntConverter<ResultStatus>
    {}
}
