/*
 * Describes the Reagents table to SubSonic, registering ten columns with their DbType, length,
 * nullability, key flags and defaults on the base DatabaseTable. Each column is then reachable as
 * an IColumn fetched by name, as a static bare name, and as a static backtick-quoted
 * schema.table.column string. The bare names, the lookup literals and the qualified strings all
 * repeat the names given in Columns.Add, so a rename has to touch all four places. Every column
 * here is non-nullable, and only RequireConstraint carries a DefaultSetting.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;
namespace  DataAccess.Entities {
    /// <summary>
    /// Table: Reagents
    /// Primary Key: Id
    /// </summary>
    
    public class ReagentsTable: DatabaseTable {
        /// <summary>
        /// Chains to the provider constructor with null, so both paths build the same column set.
        /// </summary>
        public ReagentsTable() :this(null){}
    
        /// <summary>
        /// The physical name "Reagents" is passed to the base class, and ClassName sets the
        /// singular "Reagent".
        /// </summary>
        public ReagentsTable(IDataProvider provider):base("Reagents",provider){
            ClassName="Reagent";
            // Must match the schema segment written into every QualifiedName string in this class.
            SchemaName="ROTOR_DB_dbo";
            // Id is an Int64 primary key that is also flagged as a foreign key. It is not
            // auto-increment, so the metadata does not mark it as database-generated.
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
            // Name is a required fixed-length string limited to 255 characters.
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
            // Type is AnsiString with MaxLength 0, so no length limit is recorded here.
            Columns.Add(new DatabaseColumn("Type", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.AnsiString,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // IdMethodic is a required Int64 foreign key, so each reagent row carries one.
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
            // Designation here allows 255 characters, whereas the ReactionMixes Designation column
            // is limited to 50.
            Columns.Add(new DatabaseColumn("Designation", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // RequireConstraint is a non-nullable AnsiString. It is the only column in this table
            // with a DefaultSetting, and that setting is 0.
            Columns.Add(new DatabaseColumn("RequireConstraint", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.AnsiString,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = 0,
                IsReadOnly = false
                });
            // The audit columns are all non-nullable with no DefaultSetting, so this metadata
            // gives them no fallback value.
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
        /// Fetches by the literal "Id". A mismatch with the constructor's literal would make the
        /// lookup miss.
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
        
        /// <summary>
        /// The result takes the form schema.table.column in backticks. Type, for example, becomes
        /// `ROTOR_DB_dbo`.`Reagents`.`Type`.
        /// </summary>
        public static string IdColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`Reagents`.`Id`";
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
            return @"`ROTOR_DB_dbo`.`Reagents`.`Name`";
            }
        }
        
        /// <summary>
        /// Exposes the AnsiString Type column. It is a property, so it sits beside the static
        /// TypeColumn name without clashing.
        /// </summary>
        public IColumn Type{
            get{
                return this.GetColumn("Type");
            }
        }
        
        public static string TypeColumn{
            get{
                return @"Type";
            }
        }
        
        public static string TypeColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`Reagents`.`Type`";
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
            return @"`ROTOR_DB_dbo`.`Reagents`.`IdMethodic`";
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
            return @"`ROTOR_DB_dbo`.`Reagents`.`Designation`";
            }
        }
        
        /// <summary>
        /// Returns the column whose DefaultSetting is 0.
        /// </summary>
        public IColumn RequireConstraint{
            get{
                return this.GetColumn("RequireConstraint");
            }
        }
        
        public static string RequireConstraintColumn{
            get{
                return @"RequireConstraint";
            }
        }
        
        /// <summary>
        /// Hard-codes the schema and table. These must be edited together with the constructor's
        /// values.
        /// </summary>
        public static string RequireConstraintColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`Reagents`.`RequireConstraint`";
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
            return @"`ROTOR_DB_dbo`.`Reagents`.`CreatedOn`";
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
            return @"`ROTOR_DB_dbo`.`Reagents`.`ModifiedOn`";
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
            return @"`ROTOR_DB_dbo`.`Reagents`.`CreatedBy`";
            }
        }
        
        /// <summary>
        /// ModifiedBy is the final registered column, a fixed-length string limited to 255
        /// characters.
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
        /// This is the last qualified name, built by the same three-part backtick pattern as the
        /// others.
        /// </summary>
        public static string ModifiedByColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`Reagents`.`ModifiedBy`";
            }
        }
        
    }
}
