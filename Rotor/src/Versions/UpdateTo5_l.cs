/*
 * Update step whose list of database entity types to update holds only ResultInterpretationMatrix.
 */
using System;
using System.Collections.Generic;
using DataAccess.Entities;

namespace Rotor.Versions
{
    public class UpdateTo5_l : UpdateToVersion
    {
        protected override IEnumerable<Type> GetDBTypes4Update()
        {
            return new Type[] { typeof(ResultInterpretationMatrix) };
        }
    }
}
