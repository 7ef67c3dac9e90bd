/*
 * Describes the Resources table to SubSonic, registering six columns on the base DatabaseTable in
 * the constructor. Each column is exposed as an IColumn fetched by name, as a static bare name,
 * and as a static backtick-quoted schema.table.column string. The names must be spelled the same
 * everywhere, since the instance getters look columns up by string alone.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;
namespace  DataAccess.Entities {
    /// <summary>
    /// Table: Resources
    /// Primary Key: Id
    /// </summary>
    
    public class ResourcesTable: DatabaseTable {
        /// <summary>
        /// Uses a null provider and otherwise runs the same registration as the provider
        /// constructor.
        /// </summary>
        public ResourcesTable() :this(null){}
    
        /// <summary>
        /// The base class gets the table name "Resources", and ClassName sets the singular
        /// "Resource".
        /// </summary>
        public ResourcesTable(IDataProvider provider):base("Resources",provider){
            ClassName="Resource";
            SchemaName="ROTOR_DB_dbo";
            // Id is an auto-increment Int64 primary key. Unlike the Id in the other tables, it is
            // not flagged as a foreign key.
            Columns.Add(new DatabaseColumn("Id", this) {
                IsPrimaryKey = true,
                DataType = System.Data.DbType.Int64,
                IsNullable = false,
                AutoIncrement = true,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // Name is the only nullable column in this table. It is also the only one typed as
            // variable-length String, with MaxLength 65535 instead of the fixed 255 used
            // elsewhere.
            Columns.Add(new DatabaseColumn("Name", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.String,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 65535,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // The audit columns here are registered in the order CreatedOn, CreatedBy, ModifiedOn,
            // ModifiedBy, and the accessors below follow that order. All four are non-nullable
            // with no default.
            Columns.Add(new DatabaseColumn("CreatedOn", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.DateTime,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            Columns.Add(new DatabaseColumn("CreatedBy", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
                });
            Columns.Add(new DatabaseColumn("ModifiedOn", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.DateTime,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            Columns.Add(new DatabaseColumn("ModifiedBy", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
                });
        
            
        }
        
        
        /// <summary>
        /// Fetches the column registered under "Id". The literal must match the constructor's.
        /// </summary>
        public IColumn Id{
            get{
                return this.GetColumn("Id");
            }
        }
        
        public static string IdColumn{
            get{
                return @"Id";
            }
        }
        
        public static string IdColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`Resources`.`Id`";
            }
        }
        
        /// <summary>
        /// Returns the nullable Name column, so values read through it may be null.
        /// </summary>
        public IColumn Name{
            get{
                return this.GetColumn("Name");
            }
        }
        
        public static string NameColumn{
            get{
                return @"Name";
            }
        }
        
        /// <summary>
        /// For example, `ROTOR_DB_dbo`.`Resources`.`Name` is built from the schema, the table and
        /// the column, each in backticks.
        /// </summary>
        public static string NameColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`Resources`.`Name`";
            }
        }
        
        public IColumn CreatedOn{
            get{
                return this.GetColumn("CreatedOn");
            }
        }
        
        public static string CreatedOnColumn{
            get{
                return @"CreatedOn";
            }
        }
        
        public static string CreatedOnColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`Resources`.`CreatedOn`";
            }
        }
        
        public IColumn CreatedBy{
            get{
                return this.GetColumn("CreatedBy");
            }
        }
        
        public static string CreatedByColumn{
            get{
                return @"CreatedBy";
            }
        }
        
        public static string CreatedByColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`Resources`.`CreatedBy`";
            }
        }
        
        public IColumn ModifiedOn{
            get{
                return this.GetColumn("ModifiedOn");
            }
        }
        
        public static string ModifiedOnColumn{
            get{
                return @"ModifiedOn";
            }
        }
        
        public static string ModifiedOnColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`Resources`.`ModifiedOn`";
            }
        }
        
        /// <summary>
        /// ModifiedBy is the last column, a required fixed-length string with a 255-character
        /// limit.
        /// </summary>
        public IColumn ModifiedBy{
            get{
                return this.GetColumn("ModifiedBy");
            }
        }
        
        public static string ModifiedByColumn{
            get{
                return @"ModifiedBy";
            }
        }
        
        /// <summary>
        /// Repeats the constructor's schema and table literals, which must be kept in step with it.
        /// </summary>
        public static string ModifiedByColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`Resources`.`ModifiedBy`";
            }
        }
        
    }
}
