using System;
using System.Data;
using SubSonic.Schema;
using SubSonic.DataProviders;

namespace DataAccess.Entities {
	public class GraphComponentValuesTable : DatabaseTable {
		public GraphComponentValuesTable() : this(null) { }

		public GraphComponentValuesTable(IDataProvider provider) : base("GraphComponentValues", provider) {
			ClassName = "GraphComponentValue";
			SchemaName = "ROTOR_DB_dbo";
			
			Columns.Add(new DatabaseColumn("Id", this) {
				IsPrimaryKey = true,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = true,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("IdDeviceTaskMethodic", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("IdGraphComponent", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("X", this) {
				IsPrimaryKey = false,
				DataType = DbType.AnsiString,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("Y", this) {
				IsPrimaryKey = false,
				DataType = DbType.AnsiString,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("CreatedOn", this) {
				IsPrimaryKey = false,
				DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("CreatedBy", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("ModifiedOn", this) {
				IsPrimaryKey = false,
				DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("ModifiedBy", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
		}

		public IColumn Id {
			get { return GetColumn("Id"); }
		}

		public static string IdColumn { 
			get { return "Id"; } 
		}

		public static string IdColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`Id`"; } 
		}

		public IColumn IdDeviceTaskMethodic {
			get { return GetColumn("IdDeviceTaskMethodic"); }
		}

		public static string IdDeviceTaskMethodicColumn { 
			get { return "IdDeviceTaskMethodic"; } 
		}

		public static string IdDeviceTaskMethodicColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`IdDeviceTaskMethodic`"; } 
		}

		public IColumn IdGraphComponent {
			get { return GetColumn("IdGraphComponent"); }
		}

		public static string IdGraphComponentColumn { 
			get { return "IdGraphComponent"; } 
		}

		public static string IdGraphComponentColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`IdGraphComponent`"; } 
		}

		public IColumn X {
			get { return GetColumn("X"); }
		}

		public static string XColumn { 
			get { return "X"; } 
		}

		public static string XColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`X`"; } 
		}

		public IColumn Y {
			get { return GetColumn("Y"); }
		}

		public static string YColumn { 
			get { return "Y"; } 
		}

		public static string YColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`Y`"; } 
		}

		public IColumn CreatedOn {
			get { return GetColumn("CreatedOn"); }
		}

		public static string CreatedOnColumn { 
			get { return "CreatedOn"; } 
		}

		public static string CreatedOnColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`CreatedOn`"; } 
		}

		public IColumn CreatedBy {
			get { return GetColumn("CreatedBy"); }
		}

		public static string CreatedByColumn { 
			get { return "CreatedBy"; } 
		}

		public static string CreatedByColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`CreatedBy`"; } 
		}

		public IColumn ModifiedOn {
			get { return GetColumn("ModifiedOn"); }
		}

		public static string ModifiedOnColumn { 
			get { return "ModifiedOn"; } 
		}

		public static string ModifiedOnColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`ModifiedOn`"; } 
		}

		public IColumn ModifiedBy {
			get { return GetColumn("ModifiedBy"); }
		}

		public static string ModifiedByColumn { 
			get { return "ModifiedBy"; } 
		}

		public static string ModifiedByColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`ModifiedBy`"; } 
		}
	}
}
namespace DataAccess.Entities {
	public class GraphComponentsTable : DatabaseTable {
		public GraphComponentsTable() : this(null) { }

		public GraphComponentsTable(IDataProvider provider) : base("GraphComponents", provider) {
			ClassName = "GraphComponent";
			SchemaName = "ROTOR_DB_dbo";
			
			Columns.Add(new DatabaseColumn("Id", this) {
				IsPrimaryKey = true,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("Name", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("Designation", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("Color", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("Type", this) {
				IsPrimaryKey = false,
				DataType = DbType.AnsiString,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("IdGraph", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("DashType", this) {
				IsPrimaryKey = false,
				DataType = DbType.AnsiString,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("Thickness", this) {
				IsPrimaryKey = false,
				DataType = DbType.AnsiString,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("CreatedOn", this) {
				IsPrimaryKey = false,
				DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("CreatedBy", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("ModifiedOn", this) {
				IsPrimaryKey = false,
				DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("ModifiedBy", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
		}

		public IColumn Id {
			get { return GetColumn("Id"); }
		}

		public static string IdColumn { 
			get { return "Id"; } 
		}

		public static string IdColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Id`"; } 
		}

		public IColumn Name {
			get { return GetColumn("Name"); }
		}

		public static string NameColumn { 
			get { return "Name"; } 
		}

		public static string NameColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Name`"; } 
		}

		public IColumn Designation {
			get { return GetColumn("Designation"); }
		}

		public static string DesignationColumn { 
			get { return "Designation"; } 
		}

		public static string DesignationColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Designation`"; } 
		}

		public IColumn Color {
			get { return GetColumn("Color"); }
		}

		public static string ColorColumn { 
			get { return "Color"; } 
		}

		public static string ColorColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Color`"; } 
		}

		public IColumn Type {
			get { return GetColumn("Type"); }
		}

		public static string TypeColumn { 
			get { return "Type"; } 
		}

		public static string TypeColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Type`"; } 
		}

		public IColumn IdGraph {
			get { return GetColumn("IdGraph"); }
		}

		public static string IdGraphColumn { 
			get { return "IdGraph"; } 
		}

		public static string IdGraphColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`IdGraph`"; } 
		}

		public IColumn DashType {
			get { return GetColumn("DashType"); }
		}

		public static string DashTypeColumn { 
			get { return "DashType"; } 
		}

		public static string DashTypeColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`DashType`"; } 
		}

		public IColumn Thickness {
			get { return GetColumn("Thickness"); }
		}

		public static string ThicknessColumn { 
			get { return "Thickness"; } 
		}

		public static string ThicknessColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Thickness`"; } 
		}

		public IColumn CreatedOn {
			get { return GetColumn("CreatedOn"); }
		}

		public static string CreatedOnColumn { 
			get { return "CreatedOn"; } 
		}

		public static string CreatedOnColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`CreatedOn`"; } 
		}

		public IColumn CreatedBy {
			get { return GetColumn("CreatedBy"); }
		}

		public static string CreatedByColumn { 
			get { return "CreatedBy"; } 
		}

		public static string CreatedByColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`CreatedBy`"; } 
		}

		public IColumn ModifiedOn {
			get { return GetColumn("ModifiedOn"); }
		}

		public static string ModifiedOnColumn { 
			get { return "ModifiedOn"; } 
		}

		public static string ModifiedOnColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`ModifiedOn`"; } 
		}

		public IColumn ModifiedBy {
			get { return GetColumn("ModifiedBy"); }
		}

		public static string ModifiedByColumn { 
			get { return "ModifiedBy"; } 
		}

		public static string ModifiedByColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`GraphComponents`.`ModifiedBy`"; } 
		}
	}
}
namespace DataAccess.Entities {
	public class GraphsTable : DatabaseTable {
		public GraphsTable() : this(null) { }

		public GraphsTable(IDataProvider provider) : base("Graphs", provider) {
			ClassName = "Graph";
			SchemaName = "ROTOR_DB_dbo";
			
			Columns.Add(new DatabaseColumn("Id", this) {
				IsPrimaryKey = true,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("Name", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("IdMethodic", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("Designation", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("CreatedOn", this) {
				IsPrimaryKey = false,
				DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("CreatedBy", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("ModifiedOn", this) {
				IsPrimaryKey = false,
				DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("ModifiedBy", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null,
				IsReadOnly = false
			});
		}

		public IColumn Id {
			get { return GetColumn("Id"); }
		}

		public static string IdColumn { 
			get { return "Id"; } 
		}

		public static string IdColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`Graphs`.`Id`"; } 
		}

		public IColumn Name {
			get { return GetColumn("Name"); }
		}

		public static string NameColumn { 
			get { return "Name"; } 
		}

		public static string NameColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`Graphs`.`Name`"; } 
		}

		public IColumn IdMethodic {
			get { return GetColumn("IdMethodic"); }
		}

		public static string IdMethodicColumn { 
			get { return "IdMethodic"; } 
		}

		public static string IdMethodicColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`Graphs`.`IdMethodic`"; } 
		}

		public IColumn Designation {
			get { return GetColumn("Designation"); }
		}

		public static string DesignationColumn { 
			get { return "Designation"; } 
		}

		public static string DesignationColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`Graphs`.`Designation`"; } 
		}

		public IColumn CreatedOn {
			get { return GetColumn("CreatedOn"); }
		}

		public static string CreatedOnColumn { 
			get { return "CreatedOn"; } 
		}

		public static string CreatedOnColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`Graphs`.`CreatedOn`"; } 
		}

		public IColumn CreatedBy {
			get { return GetColumn("CreatedBy"); }
		}

		public static string CreatedByColumn { 
			get { return "CreatedBy"; } 
		}

		public static string CreatedByColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`Graphs`.`CreatedBy`"; } 
		}

		public IColumn ModifiedOn {
			get { return GetColumn("ModifiedOn"); }
		}

		public static string ModifiedOnColumn { 
			get { return "ModifiedOn"; } 
		}

		public static string ModifiedOnColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`Graphs`.`ModifiedOn`"; } 
		}

		public IColumn ModifiedBy {
			get { return GetColumn("ModifiedBy"); }
		}

		public static string ModifiedByColumn { 
			get { return "ModifiedBy"; } 
		}

		public static string ModifiedByColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`Graphs`.`ModifiedBy`"; } 
		}
	}
}
namespace DataAccess.Entities {
	public class MatrixBiomaterialTable : DatabaseTable {
		public MatrixBiomaterialTable() : this(null) { }

		public MatrixBiomaterialTable(IDataProvider provider) : base("MatrixBiomaterial", provider) {
			ClassName = "MatrixBiomaterial";
			SchemaName = "ROTOR_DB_dbo";
			
			Columns.Add(new DatabaseColumn("Id", this) {
				IsPrimaryKey = true,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = true,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("IdMatrix", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("IdTest", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
			Columns.Add(new DatabaseColumn("IdBiomaterial", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
		}

		public IColumn Id {
			get { return GetColumn("Id"); }
		}

		public static string IdColumn { 
			get { return "Id"; } 
		}

		public static string IdColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`MatrixBiomaterial`.`Id`"; } 
		}

		public IColumn IdMatrix {
			get { return GetColumn("IdMatrix"); }
		}

		public static string IdMatrixColumn { 
			get { return "IdMatrix"; } 
		}

		public static string IdMatrixColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`MatrixBiomaterial`.`IdMatrix`"; } 
		}

		public IColumn IdTest {
			get { return GetColumn("IdTest"); }
		}

		public static string IdTestColumn { 
			get { return "IdTest"; } 
		}

		public static string IdTestColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`MatrixBiomaterial`.`IdTest`"; } 
		}

		public IColumn IdBiomaterial {
			get { return GetColumn("IdBiomaterial"); }
		}

		public static string IdBiomaterialColumn { 
			get { return "IdBiomaterial"; } 
		}

		public static string IdBiomaterialColumnQualifiedName { 
			get { return "`ROTOR_DB_dbo`.`MatrixBiomaterial`.`IdBiomaterial`"; } 
		}
	}
}
