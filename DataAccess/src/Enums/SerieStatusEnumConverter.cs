/*
 * Maps the four SerieStatus values to localized text for the generic enum converter base.
 */
using DataAccess.Properties;
using Utilities.Converters;

namespace DataAccess.Enums;

public class SerieStatusEnumConverter : BasicEnumConverter<SerieStatusEnumConverter, SerieStatus> {
    public override string ConvertToString(SerieStatus value) {
        switch (value) {
            case SerieStatus.InWork:
                return Resources.SerieStatus_InWork;
            case SerieStatus.Expended:
                return Resources.SerieStatus_Expended;
            case SerieStatus.Expired:
                return Resources.SerieStatus_Expired;
            case SerieStatus.Utilized:
                return Resources.SerieStatus_Utilized;
            // Any value outside the four listed states, such as an undefined cast integer, gives
            // an empty string.
            default:
                return "";
        }
    }
}
