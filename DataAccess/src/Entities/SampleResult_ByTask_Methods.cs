/*
 * Adds to the entity a lazily created list of result strings and a settable error text, which it
 * reports through IDataErrorInfo.
 */
using System.Linq.Expressions;
using SubSonic.Repository;
using SubSonic;
using System.Collections.Generic;

namespace DataAccess.Entities{
	public partial class SampleResult_ByTask: SampleResult, System.ComponentModel.IDataErrorInfo{
		private List<string> results;
    public List<string> Results
    {
      get
      {
        // Created on first read, so Results never returns null.
        if (results == null) { results = new List<string>(); }
        return results;
      }
    }
    string errorMessages;
    public string ErrorMessages
    { get { return errorMessages; } set { errorMessages = value; } }

    private string check()
    { return ErrorMessages; }

    #region Members

    public string Error { get { return check(); } }

    /// <summary>
    /// Ignores columnName, so every column reports the same ErrorMessages text as Error.
    /// </summary>
    public string this[string columnName] { get { return check(); } }

    #endregion

	}
}
