/*
 * Update step whose commands add a nullable VARCHAR(255) Code column to Tests and
 * EnumerableValues.
 */
using System.Collections.Generic;
using DataAccess.Entities;
using SubSonic;
namespace Rotor.Versions
{
    public class UpdateTo4a: UpdateToVersion
    {

        protected override IEnumerable<string> GetDBCommands4Update()
        {
            return new[]{
                          "ALTER TABLE `Tests` ADD COLUMN `Code` VARCHAR(255);",
                         "ALTER TABLE `EnumerableValues` ADD COLUMN `Code` VARCHAR(255);"
             };
        }


    }
}
