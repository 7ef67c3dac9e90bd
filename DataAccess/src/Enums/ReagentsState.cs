/*
 * Reagent placement states, numbered from zero in declared order, with a converter for
 * TypeDescriptor lookups.
 */
namespace DataAccess.Enums {
    using System.ComponentModel;
    using System.Resources;
    using Utilities;

    [TypeConverter(typeof(ReagentsStateEnumConverter))]
    public enum ReagentsState {
        /// <summary>
        /// Value 0, so an unset ReagentsState reads as MethodicNotPlaced.
        /// </summary>
        MethodicNotPlaced,
        SerieNotSelected,
        RequiredControlsNotPlaced,
        ConditionnalyRequiredControlsNotPlaced,
        RequiredCalibratorsNotPlaced,
        ConditionnalyRequiredCalibratorsNotPlaced,
        OnlyReagentsPlaced,
        AllNeededPlaced
    }
}
