/*
 * Defines the SQLite schema as FluentMigrator migrations, which ServerHost finds by scanning its
 * assembly. The runner applies them in ascending order of the number in each Migration attribute
 * and records the versions it has applied. Each Up therefore runs once per database, whatever
 * order the classes appear in here. Table and column names come from StringTable, and every Down
 * is empty, so migrating down leaves the schema unchanged.
 */
using FluentMigrator;
using Localization;

namespace Dialogs
{
  /// <summary>
  /// Highest version, so it runs last; it adds an integer column whose default of 0 is also given
  /// to existing rows.
  /// </summary>
  [Migration(20190711L)]
  public class AddIntColumnToTable20190711 : Migration
  {
    public override void Up()
    {
      this.Alter.Table(StringTable.GetString470()).AddColumn(StringTable.GetString471()).AsInt32().WithDefaultValue(0);
    }

    public override void Down()
    {
    }
  }

  /// <summary>
  /// Creates a table with an auto-incrementing integer key. One integer column defaults to -1 and
  /// another to 0, while the binary column and one date column accept null.
  /// </summary>
  [Migration(20190322L)]
  public class CreateBinaryTable20190322 : Migration
  {
    public override void Up()
    {
      this.Create.Table(StringTable.GetString472())
        .WithColumn(StringTable.GetString473()).AsInt32().PrimaryKey().Identity()
        .WithColumn(StringTable.GetString474()).AsInt32()
        .WithColumn(StringTable.GetString475()).AsInt32()
        .WithColumn(StringTable.GetString476()).AsInt32()
        .WithColumn(StringTable.GetString208()).AsString()
        .WithColumn(StringTable.GetString477()).AsInt32().WithDefaultValue(-1)
        .WithColumn(StringTable.GetString478()).AsInt32().WithDefaultValue(0)
        .WithColumn(StringTable.GetString479()).AsBinary().Nullable()
        .WithColumn(StringTable.GetString480()).AsDateTime().Nullable()
        .WithColumn(StringTable.GetString481()).AsDateTime();
    }

    public override void Down()
    {
    }
  }

  /// <summary>
  /// Adds two integer columns, defaulting to 1 and -1, to the table that AddDateTimeColumn20181119
  /// also alters.
  /// </summary>
  [Migration(20190319L)]
  public class AddTwoIntColumns20190319 : Migration
  {
    public override void Up()
    {
      this.Alter.Table(StringTable.GetString482())
        .AddColumn(StringTable.GetString225()).AsInt32().WithDefaultValue(1)
        .AddColumn(StringTable.GetString483()).AsInt32().WithDefaultValue(-1);
    }

    public override void Down()
    {
    }
  }

  /// <summary>
  /// Runs after CreateTable20180907, which creates the table this column is added to.
  /// </summary>
  [Migration(20190317L)]
  public class AddIntColumnToTable20190317 : Migration
  {
    public override void Up()
    {
      this.Alter.Table(StringTable.GetString484()).AddColumn(StringTable.GetString485()).AsInt32().WithDefaultValue(0);
    }

    public override void Down()
    {
    }
  }

  [Migration(20190217L)]
  public class RecreateTable20190217 : Migration
  {
    /// <summary>
    /// Drops the table if it exists in the named schema, so any rows in it are lost. It then
    /// recreates the table with 64-bit integer columns and an identity key.
    /// </summary>
    public override void Up()
    {
      if (this.Schema.Schema(StringTable.GetString486()).Table(StringTable.GetString487()).Exists())
        this.Delete.Table(StringTable.GetString487());
      this.Create.Table(StringTable.GetString487())
        .WithColumn(StringTable.GetString268()).AsInt32().PrimaryKey().Identity()
        .WithColumn(StringTable.GetString474()).AsInt64()
        .WithColumn(StringTable.GetString475()).AsInt64()
        .WithColumn(StringTable.GetString488()).AsInt64()
        .WithColumn(StringTable.GetString477()).AsInt32()
        .WithColumn(StringTable.GetString489()).AsInt32()
        .WithColumn(StringTable.GetString490()).AsInt32().WithDefaultValue(0)
        .WithColumn(StringTable.GetString491()).AsInt32().WithDefaultValue(0)
        .WithColumn(StringTable.GetString492()).AsInt32().WithDefaultValue(0)
        .WithColumn(StringTable.GetString479()).AsBinary()
        .WithColumn(StringTable.GetString297()).AsInt32()
        .WithColumn(StringTable.GetString493()).AsInt32()
        .WithColumn(StringTable.GetString213()).AsInt32().WithDefaultValue(0)
        .WithColumn(StringTable.GetString494()).AsInt32().WithDefaultValue(0)
        .WithColumn(StringTable.GetString495()).AsInt32().WithDefaultValue(0)
        .WithColumn(StringTable.GetString496()).AsDateTime().Nullable()
        .WithColumn(StringTable.GetString497()).AsDateTime()
        .WithColumn(StringTable.GetString481()).AsDateTime();
    }

    public override void Down()
    {
    }
  }

  [Migration(20190213L)]
  public class CreateBinaryTable20190213 : Migration
  {
    /// <summary>
    /// Creates a table with no primary key, and its binary column does not accept null.
    /// </summary>
    public override void Up()
    {
      this.Create.Table(StringTable.GetString498())
        .WithColumn(StringTable.GetString475()).AsInt32()
        .WithColumn(StringTable.GetString474()).AsInt32()
        .WithColumn(StringTable.GetString499()).AsInt32()
        .WithColumn(StringTable.GetString479()).AsBinary()
        .WithColumn(StringTable.GetString497()).AsDateTime();
    }

    public override void Down()
    {
    }
  }

  [Migration(20190118L)]
  public class AlterBinaryColumnNullable20190118 : Migration
  {
    /// <summary>
    /// Adds a binary column that accepts null, so existing rows get null there.
    /// </summary>
    public override void Up()
    {
      this.Alter.Table(StringTable.GetString500()).AddColumn(StringTable.GetString479()).AsBinary().Nullable();
    }

    public override void Down()
    {
    }
  }

  [Migration(20181119L)]
  public class AddDateTimeColumn20181119 : Migration
  {
    /// <summary>
    /// Adds a date column that accepts null, so existing rows get null.
    /// </summary>
    public override void Up()
    {
      this.Alter.Table(StringTable.GetString482()).AddColumn(StringTable.GetString501()).AsDateTime().Nullable();
    }

    public override void Down()
    {
    }
  }

  /// <summary>
  /// Lowest version, so it runs first and creates the table that AddIntColumnToTable20190317 later
  /// extends.
  /// </summary>
  [Migration(20180907L)]
  public class CreateTable20180907 : Migration
  {
    public override void Up()
    {
      this.Create.Table(StringTable.GetString484())
        .WithColumn(StringTable.GetString474()).AsInt32()
        .WithColumn(StringTable.GetString475()).AsInt32()
        .WithColumn(StringTable.GetString18()).AsInt32()
        .WithColumn(StringTable.GetString53()).AsInt64()
        .WithColumn(StringTable.GetString497()).AsDateTime();
    }

    public override void Down()
    {
    }
  }
}
