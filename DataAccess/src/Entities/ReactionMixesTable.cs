/*
 * Describes the ReactionMixes table to SubSonic so that queries and entity mapping can use it. The
 * constructor registers eight columns on the base DatabaseTable, giving each a DbType, length,
 * nullability, key flags and default. Every column then gets three accessors: an instance getter
 * that fetches the registered IColumn by name, a static getter returning the bare column name, and
 * a static getter returning the backtick-quoted schema.table.column path. All three forms, and the
 * names in Columns.Add, have to stay spelled alike, because the instance getters find columns only
 * by that string.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;
namespace  DataAccess.Entities {
    /// <summary>
    /// Table: ReactionMixes
    /// Primary Key: Id
    /// </summary>
    
    public class ReactionMixesTable: DatabaseTable {
        /// <summary>
        /// Passes a null provider to the main constructor, so this form and the provider form
        /// register exactly the same columns.
        /// </summary>
        public ReactionMixesTable() :this(null){}
    
        /// <summary>
        /// The base class receives the physical table name "ReactionMixes". ClassName separately
        /// sets the singular "ReactionMix", so the table name and the entity name differ by design
        /// and both must be kept.
        /// </summary>
        public ReactionMixesTable(IDataProvider provider):base("ReactionMixes",provider){
            ClassName="ReactionMix";
            // This schema name is repeated literally as the first segment of every QualifiedName
            // string below. Changing it here without editing those strings leaves the two
            // disagreeing.
            SchemaName="ROTOR_DB_dbo";
            // Id is the primary key and a 64-bit integer. It is also flagged as a foreign key and
            // is not auto-increment, so the metadata does not describe its value as generated by
            // the database.
            Columns.Add(new DatabaseColumn("Id", this) {
                IsPrimaryKey = true,
                DataType = System.Data.DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // Name is a required fixed-length string capped at 255 characters. Designation below
            // is capped at 50, a tighter limit than Name.
            Columns.Add(new DatabaseColumn("Name", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
                });
            Columns.Add(new DatabaseColumn("Designation", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 50,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // IdMethodic is a required Int64 flagged as a foreign key, so every reaction mix row
            // carries one.
            Columns.Add(new DatabaseColumn("IdMethodic", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // The four audit columns (CreatedOn, ModifiedOn, CreatedBy, ModifiedBy) are all
            // non-nullable and have no DefaultSetting, so this metadata supplies no value for any
            // of them.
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
        /// Looks the column up by the same literal used in the constructor. A typo in either place
        /// makes the lookup miss the registered column.
        /// </summary>
        public IColumn Id{
            get{
                return this.GetColumn("Id");
            }
        }
        
        /// <summary>
        /// Static, so the bare column name is available without building a table instance, for
        /// example when naming a column in query text.
        /// </summary>
        public static string IdColumn{
            get{
                return @"Id";
            }
        }
        
        /// <summary>
        /// Built as schema, table and column, each in backticks and joined by dots. For example,
        /// Name becomes `ROTOR_DB_dbo`.`ReactionMixes`.`Name`.
        /// </summary>
        public static string IdColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReactionMixes`.`Id`";
            }
        }
        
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
        
        public static string NameColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReactionMixes`.`Name`";
            }
        }
        
        public IColumn Designation{
            get{
                return this.GetColumn("Designation");
            }
        }
        
        public static string DesignationColumn{
            get{
                return @"Designation";
            }
        }
        
        public static string DesignationColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReactionMixes`.`Designation`";
            }
        }
        
        public IColumn IdMethodic{
            get{
                return this.GetColumn("IdMethodic");
            }
        }
        
        public static string IdMethodicColumn{
            get{
                return @"IdMethodic";
            }
        }
        
        public static string IdMethodicColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReactionMixes`.`IdMethodic`";
            }
        }
        
        /// <summary>
        /// CreatedOn and ModifiedOn are exposed in the same three forms as the other columns. Their
        /// registered DbType is DateTime.
        /// </summary>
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
            return @"`ROTOR_DB_dbo`.`ReactionMixes`.`CreatedOn`";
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
            return @"`ROTOR_DB_dbo`.`ReactionMixes`.`ModifiedOn`";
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
            return @"`ROTOR_DB_dbo`.`ReactionMixes`.`CreatedBy`";
            }
        }
        
        /// <summary>
        /// ModifiedBy is the last column registered, so its three accessors close the class. Its
        /// string form is fixed-length with a 255-character limit.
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
        /// Repeats the schema and table literals from the constructor. Those values must be kept in
        /// step by hand.
        /// </summary>
        public static string ModifiedByColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReactionMixes`.`ModifiedBy`";
            }
        }
        
    }
}
