/*
 * Base for database version upgrades, whose version string is the concrete class name. Update
 * works in three ordered stages: raw SQL from GetDBCommands4Update in one transaction, then
 * migration statements generated from the model types of GetDBTypes4Update in a second, then the
 * Update hook. Each statement is logged to Comments, and each finished stage adds a "Done" line.
 * UpdateTo2 only migrates the ReagentSerie and Methodic models.
 */
using SubSonic.Schema;
using SubSonic.Query;
using System.Collections.Generic;
using System.Reflection;
using DataAccess.Entities;
using SubSonic.Repository;
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;

namespace Rotor.Versions
{
    public abstract class UpdateToVersion : IUpdateToVersion
    {
        /// <summary>
        /// Never cleared, so running Update twice on one instance appends a second log.
        /// </summary>
        protected readonly StringBuilder comments = new StringBuilder();

        public string Version
        {
            get
            {
                // The runtime type name, so a subclass named UpdateTo2 reports "UpdateTo2".
                return this.GetType().Name;
            }
        }

        public string Comments
        {
            get
            {
                return comments.ToString();;
            }
        }

        public void Update(SimpleRepository repo)
        {
            BatchQuery bq = new BatchQuery(repo._provider);
            // Migrations are built from model types found in the executing assembly.
            SubSonic.Schema.Migrator migr = new SubSonic.Schema.Migrator(Assembly.GetExecutingAssembly());

            List<string> sqlQueries = new List<string>();
            sqlQueries.AddRange(GetDBCommands4Update());
            foreach (string line in sqlQueries)
            {
                bq.QueueForTransaction(new QueryCommand(line, repo._provider));
                comments.AppendLine(line);
            }

            // The raw commands run before any migration statements are generated, so the generated
            // statements come after that first batch.
            bq.ExecuteTransaction();
            comments.AppendLine("Done");

            // составляем список запросов по обновлению структуры бд по типам (в т.ч. новым)
            sqlQueries.Clear();
            foreach (Type modelType in GetDBTypes4Update())
            {
                sqlQueries.AddRange(migr.MigrateFromModel(modelType, repo._provider));
            }
            foreach (string line in sqlQueries)
            {
                bq.QueueForTransaction(new QueryCommand(line, repo._provider));
                comments.AppendLine(line);
            }

            bq.ExecuteTransaction();
            comments.AppendLine("Done");

            // The hook runs after both transactions and outside them, so a failure here leaves
            // those changes applied.
            Update();
            comments.AppendLine("Update is done");
        }

        protected virtual IEnumerable<Type> GetDBTypes4Update()
        {
            return new Type[] { };
        }

        protected virtual IEnumerable<string> GetDBCommands4Update()
        {
            return new string[] { };
        }

        protected virtual void Update()
        {
        }
    }

    public class UpdateTo2 : UpdateToVersion
    {
        /// <summary>
        /// Only these two models are compared with the database; other types are untouched by this
        /// step.
        /// </summary>
        protected override IEnumerable<Type> GetDBTypes4Update()
        {
            return new[]
                       {
                           typeof(ReagentSerie),
                           typeof(Methodic)
                       };
        }
    }
}
