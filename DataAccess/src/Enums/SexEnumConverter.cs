/*
 * Turns Sex values into localized display text from project resources, through a generic enum
 * converter base that takes this class as its own type argument.
 */
namespace DataAccess.Enums
{
    public class SexEnumConverter : Utilities.Converters.BasicEnumConverter<SexEnumConverter, Sex>
    {
        #region Public methods

        public override string ConvertToString(Sex value)
        {
            switch (value)
            {
                case Sex.Male:
                    return Properties.Resources.Sex_MaleText;
                case Sex.Female:
                    return Properties.Resources.Sex_FemaleText;
                // Any other value, such as an undefined integer cast to Sex, gives an empty string
                // instead of throwing.
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
