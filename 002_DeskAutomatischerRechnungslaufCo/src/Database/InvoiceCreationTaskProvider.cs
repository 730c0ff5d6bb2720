/*
 * Stores and loads invoice creation tasks through the ValueTableProvider base class, using one
 * table for all of them. On save, the whole task is written as JSON into the Parameter column, and
 * some fields also get their own columns. On load, that JSON is turned back into a task, and those
 * fields are then overwritten from their columns. GetAll keeps only tasks of the current mandant
 * or with mandant 0. Save binds a new task with mandant 0 to the current mandant.
 */
using Desk.AutomatischerRechnungslauf.Core.Extensions;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using Desk.Essentials;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Desk.AutomatischerRechnungslauf.Core.Database
{
  /// <summary>
  /// Provides methods for managing invoice creation tasks.
  /// </summary>
  public class InvoiceCreationTaskProvider : ValueTableProvider<InvoiceCreationTask>
  {
    private readonly IBaseSageConnector _sageConnector;

    /// <summary>
    /// Initializes a new instance of the InvoiceCreationTaskProvider class.
    /// </summary>
    /// <param name="sageConnector">The SageConnector instance used to connect to the database.</param>
    public InvoiceCreationTaskProvider(IBaseSageConnector sageConnector) : base(sageConnector)
    {
      _sageConnector = sageConnector ?? throw new ArgumentNullException(nameof(sageConnector));
    }

    public override List<InvoiceCreationTask> GetAll()
    {
      // Example: with current mandant 3, tasks with MandantId 0 and 3 are returned and a task with
      // 5 is dropped.
      return [.. base.GetAll().Where(c => c.MandantId == 0 || c.MandantId == _sageConnector.MandantId)];
    }

    protected override string PrepareSelectAllQuery()
    {
      // Aktiv is stored as -1 or 0, so multiplying by -1 and converting to bit yields true or
      // false. The aliases must match the names read in GetObjectFromRow. WHERE 1=1 lets
      // PrepareSelectQuery append an AND clause directly.
      return $@"
        SELECT 
        [ID] AS Id, 
        CONVERT(bit, [Aktiv] * -1) AS Active, 
        [Name] AS Designation, 
        [Parameter] AS Value,
        [Intervall] AS Interval, 
        [UhrzeitAb] AS TimeFrom, 
        [UhrzeitBis] AS TimeTo, 
        [Tag] AS ExecuteAt, 
        [TageString] AS ExecuteAtString, 
        [Memo],  
        [Key]
        FROM [{TABLENAME}] WHERE 1=1 ";
    }

    protected override string PrepareSelectQuery(int id)
    {
      // Example: for id 7 this is the select-all query plus AND [ID] = @Id, with @Id set to 7 by
      // PrepareSelectParameter.
      return PrepareSelectAllQuery() + Environment.NewLine + " AND [ID] = @Id";
    }

    protected override Dictionary<string, object?> PrepareSelectParameter(int id)
    {
      return new Dictionary<string, object?>
      {
        { "@Id", id }
      };
    }

    public override InvoiceCreationTask Save(InvoiceCreationTask data)
    {
      // A new task without a mandant is bound to the current one on save, so from then on it is no
      // longer shared.
      if (data.MandantId == 0 && !Exists(data))
      {
        data.MandantId = _sageConnector.MandantId;
      }
      return base.Save(data);
    }

    protected override InvoiceCreationTask Insert(InvoiceCreationTask data)
    {
      // The Id assigned by the base insert is taken over; the caller's Id is kept only if the
      // base class assigns none.
      var id = data.Id;
      var inserted = base.Insert(data);
      data.Id = inserted.Id > 0 ? inserted.Id : id;
      return data;
    }

    protected override bool Exists(InvoiceCreationTask data)
    {
      // An Id of zero or less counts as a new task and is answered without a database query.
      if (data.Id <= 0) return false;

      var query = $@"SELECT [Id] FROM [{TABLENAME}] WHERE [Id] = @Id";
      var parameter = PrepareSelectParameter(data.Id);

      var result = _sageConnector.ExecuteScalar<int>(query, parameter);
      // The task exists only if the returned value equals its own Id.
      return result == data.Id;
    }

    protected override string GetInsertQuery(InvoiceCreationTask data)
    {
      return $@"INSERT INTO [dbo].[{TABLENAME}]
           ([Name],[Mandant], [Aktiv], [Intervall], [UhrzeitAb], [UhrzeitBis], [Tag]
           ,[Memo], [Parameter], [Key], [TageString])
     VALUES
           (@Designation, @Mandant, @Active, @Interval, @TimeFrom, @TimeTo, 
            @ExecuteAt, @Memo, @Value, @Key, @ExecuteAtString)";
    }

    protected override Dictionary<string, object?> GetInsertParamter(InvoiceCreationTask data)
    {
      // Active is written as -1 or 0, the form the select query converts back. @Value holds the
      // whole task as JSON, so fields without their own column are kept as well.
      return new Dictionary<string, object?>
      {
        { "@Designation", data.Designation },
        { "@Active", data.Active ? (short) -1 : (short) 0 },
        { "@Interval", data.Interval },
        { "@TimeFrom", data.TimeFrom },
        { "@TimeTo", data.TimeTo },
        { "@ExecuteAt", data.ExecuteAt },
        { "@ExecuteAtString", data.ExecuteAtString },
        { "@Mandant", data.MandantId },
        { "@Memo", data.Memo },
        { "@Value", data.SerializeJson() },
        { "@Key", data.Key }
      };
    }

    protected override string GetUpdateQuery(InvoiceCreationTask data)
    {
      return $@"
        UPDATE [dbo].[{TABLENAME}]
           SET [Name] = @Designation, [Aktiv] = @Active, [Intervall] = @Interval, [UhrzeitAb] = @TimeFrom, [UhrzeitBis] = @TimeTo, 
               [Tag] = @ExecuteAt, [Memo] = @Memo, [Parameter] = @Value, [Key] = @Key, [TageString] = @ExecuteAtString
         WHERE [ID] = @Id AND [Mandant] = @Mandant";
    }

    protected override Dictionary<string, object?> GetUpdateParamter(InvoiceCreationTask data)
    {
      // The update reuses every insert parameter and adds @Id. Because @Mandant comes from the
      // task, only a row whose Mandant matches the task's MandantId is changed.
      var parameter = GetInsertParamter(data);
      parameter.Add("@Id", data.Id);
      return parameter;
    }

    protected override string PrepareDeleteQuery(int id)
    {
      return $@"DELETE FROM [{TABLENAME}]  WHERE [Id] = @Id AND [Mandant] = @Mandant";
    }

    /// <summary>
    /// Every query in this class builds its table reference from this name.
    /// </summary>
    protected override string TABLENAME => @"BRAVOVELAutomatischerRechnungslaufTasks";

    protected override InvoiceCreationTask GetObjectFromRow(DataRow row)
    {
      var value = row.Field<string>("Value");
      InvoiceCreationTask? task;

      try
      {
        // If the JSON cannot be read, a blank task is used instead, so the row still loads with
        // its column values.
        task = value.DeserializeJson<InvoiceCreationTask>();
      }
      catch (Exception)
      {
        task = new InvoiceCreationTask();
      }

      // Column values override whatever the JSON held for these fields. A null Active becomes
      // false.
      task.Id = row.Field<int>("Id");
      task.Active = row.Field<bool?>("Active") ?? false;
      task.Designation = row.Field<string>("Designation");
      task.Memo = row.Field<string>("Memo");
      task.Interval = row.Field<string>("Interval");
      task.TimeFrom = row.Field<string>("TimeFrom");
      task.TimeTo = row.Field<string>("TimeTo");
      task.ExecuteAt = row.Field<int?>("ExecuteAt");
      task.ExecuteAtString = row.Field<string>("ExecuteAtString");
      task.Key = row.Field<string>("Key");

      return task;
    }

    /// <summary>
    /// Gets all distinct keys from the InvoiceCreationTasks table.
    /// </summary>
    /// <returns>A list of distinct keys.</returns>
    public List<string> GetAllKeys()
    {
      // Rows whose Key is null or empty are skipped. Each remaining key appears once, in ascending
      // order, taken from all rows of the table.
      var query = $@"SELECT DISTINCT [Key]  
                    FROM [{TABLENAME}] 
                    WHERE ISNULL([Key], '') <> ''
                    ORDER BY [Key]";

      return _sageConnector.GetSimpleList<string>(query);
    }

    /// <summary>
    /// Reserved for queuing a task for immediate execution; currently performs no action.
    /// </summary>
    /// <param name="taskId">The task ID to execute immediately.</param>
    public void QueueTaskForExecution(int taskId)
    {
    }
  }
}
