/*
 * Update step that gives UpdateToVersion one statement dropping the Tests table's
 * interpretation-matrix column, index and foreign key.
 */
using System.Collections.Generic;
using DataAccess.Entities;
using Rotor.Properties;

namespace Rotor.Versions
{
	class UpdateTo7a : UpdateToVersion
	{
		protected override IEnumerable<string> GetDBCommands4Update()
		{
			return new string[]
				{
					"ALTER TABLE `ROTOR_DB_dbo`.`Tests` DROP COLUMN `IdResultInterpretationMatrix`, DROP INDEX `FK_Test_ResultInterpretationMatrix`, DROP FOREIGN KEY `FK_Test_ResultInterpretationMatrix`;"
				};
		}
	}
}
