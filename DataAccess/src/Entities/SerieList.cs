/*
 * Extends a reagent series record with a device model and the methodic's name, short name and
 * description, all plain settable strings with no validation.
 */
namespace DataAccess.Entities
{
    public class SerieList : ReagentSerie
    {
        #region Public properties

        public string DeviceModel { 
            get; 
            set; 
        }
        public string MethodicName 
        { 
            get; 
            set; 
        }
        
        public string MethodicShortName 
        { 
            get; 
            set; 
        }
        
        public string MethodicDescription 
        { 
            get; 
            set; 
        }
        
        #endregion
    }
}
