/*
 * Serie states; the default value 0 is InWork, and reordering members renumbers them.
 */
namespace DataAccess.Enums {
    using System.ComponentModel;
    using System.Resources;
    using Utilities;

    [TypeConverter(typeof(SerieStatusEnumConverter))]
    public enum SerieStatus {
        InWork,
        Expended,
        Expired,
        Utilized
    }
}
