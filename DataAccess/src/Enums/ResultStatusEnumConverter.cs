/*
 * Maps each ResultStatus value to localized text for the generic enum converter base.
 */
using DataAccess.Properties;
using Utilities.Converters;

namespace DataAccess.Enums;

public class ResultStatusEnumConverter : BasicEnumConverter<ResultStatusEnumConverter, ResultStatus> {
    public override string ConvertToString(ResultStatus value) {
        switch (value)
        {
            case ResultStatus.Old:
                return Resources.ResultStatus_Old;
            case ResultStatus.New:
                return Resources.ResultStatus_New;
            case ResultStatus.Authorized:
                return Resources.ResultStatus_Authorized;
            case ResultStatus.Rejected:
                return Resources.ResultStatus_Rejected;
        }
        // Reached only by values not matched above; these display as an empty string instead of
        // throwing.
        return "";
    }
}
