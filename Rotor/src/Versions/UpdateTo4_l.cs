/*
 * Update step that hands the inherited UpdateToVersion logic eleven archived entity types through
 * its GetDBTypes4Update override.
 */
using System;
using System.Collections.Generic;
using DataAccess.Entities;

namespace Rotor.Versions
{
    public class UpdateTo4_l : UpdateToVersion
    {
		protected override IEnumerable<Type> GetDBTypes4Update()
		{
			// A new array is built on every call, so no caller shares it.
			return new Type[]
			       	{
			       		typeof(ArchivedSample),
			       		typeof(ArchivedDeviceTask),
			       		typeof(ArchivedDeviceTaskMethodic),
			       		typeof(ArchivedDeviceTaskMethodicPosition),
			       		typeof(ArchivedSampleOrder),
			       		typeof(ArchivedSampleResult),
			       		typeof(ArchivedSampleResultSet),
			       		typeof(ArchivedRunResult),
			       		typeof(ArchivedRunResultSet),
			       		typeof(ArchivedResultFunctionParameterValue),
			       		typeof(ArchivedGraphComponentValue)
			       	};
		}
    }
}
