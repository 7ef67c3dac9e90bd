/*
 * Turns a ReagentsState value into display text taken from the DataAccess resources. The class
 * passes its own type and ReagentsState to BasicEnumConverter, and the text comes from the one
 * override below.
 */
using DataAccess.Properties;
using Utilities.Converters;

namespace DataAccess.Enums;

public class ReagentsStateEnumConverter : BasicEnumConverter<ReagentsStateEnumConverter, ReagentsState> {
    /// <summary>
    /// Reagent placement states map to resource strings. MethodicNotPlaced has no resource string,
    /// so it displays as empty, as does any unlisted value.
    /// </summary>
    public override string ConvertToString(ReagentsState value) {
        // Each listed state returns the resource string of the same name, so the text follows the
        // culture of the resource lookup.
        switch (value) {
            case ReagentsState.SerieNotSelected:
                return Resources.ReagentsState_SerieNotSelected;
            case ReagentsState.RequiredControlsNotPlaced:
                return Resources.ReagentsState_RequiredControlsNotPlaced;
            case ReagentsState.ConditionnalyRequiredControlsNotPlaced:
                return Resources.ReagentsState_ConditionnalyRequiredControlsNotPlaced;
            case ReagentsState.RequiredCalibratorsNotPlaced:
                return Resources.ReagentsState_RequiredCalibratorsNotPlaced;
            case ReagentsState.ConditionnalyRequiredCalibratorsNotPlaced:
                return Resources.ReagentsState_ConditionnalyRequiredCalibratorsNotPlaced;
            case ReagentsState.OnlyReagentsPlaced:
                return Resources.ReagentsState_OnlyReagentsPlaced;
            case ReagentsState.AllNeededPlaced:
                return Resources.ReagentsState_AllNeededPlaced;
            // Unknown states fall through here and return an empty text instead of failing.
            default:
                return "";
        }
    }
}
