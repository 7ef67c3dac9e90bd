/*
 * Names a methodic's states, numbered implicitly from zero, with a converter that TypeDescriptor
 * hands to callers.
 */
namespace DataAccess.Enums {
    using System.ComponentModel;
    using System.Resources;
    using Utilities;

    [TypeConverter(typeof(MethodicStatusEnumConverter))]
    public enum MethodicStatus {
        Disabled,
        Active,
        WillBeDeleted,
        NotSupported,
        New
    }
}
