/*
 * Maps objects of T to rows of one table per mandant and back. Reads run a select and turn each
 * row into an object through GetObjectFromRow. Save picks update or insert by asking Exists. Every
 * default statement carries @Mandant from GetMandatorParameter, so a login only reads and changes
 * its own mandant's rows. Subclasses supply TABLENAME and may override any query or parameter
 * builder, but the parameter names in a query and in its builder must stay matched.
 */
using Desk.AutomatischerRechnungslauf.Core.Extensions;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using Desk.Essentials;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Desk.AutomatischerRechnungslauf.Core.Database
{
  /// <summary>
  /// Base of the value-table providers. The default table layout is [Id], [Mandant], [Designation], [Active], [Memo]
  /// and [Value], which holds the remaining fields of the object as JSON.
  /// </summary>
  public abstract class ValueTableProvider<T> where T : class, IValueTableObject, new()
  {
    private readonly IBaseSageConnector _sageConnector;

    /// <summary>
    /// Spliced into the SQL text as [TABLENAME] by every default query, so it has to be a plain
    /// table name.
    /// </summary>
    protected abstract string TABLENAME { get; }

    protected ValueTableProvider(IBaseSageConnector sageConnector)
    {
      _sageConnector = sageConnector ?? throw new ArgumentNullException(nameof(sageConnector));
    }

    #region Public

    /// <summary>
    /// The query has no ORDER BY, so rows come back in the database's order. A table without rows
    /// for this mandant gives an empty list.
    /// </summary>
    public virtual List<T> GetAll()
    {
      using (var table = _sageConnector.GetQueryData(PrepareSelectAllQuery(), GetMandatorParameter()))
      {
        return table.AsEnumerable().Select(GetObjectFromRow).ToList();
      }
    }

    /// <summary>
    /// Returns the record with the given id, or null when there is none.
    /// </summary>
    public virtual T Get(int id)
    {
      using (var table = _sageConnector.GetQueryData(PrepareSelectQuery(id), PrepareSelectParameter(id)))
      {
        return table.AsEnumerable().Select(GetObjectFromRow).FirstOrDefault();
      }
    }

    public virtual T Save(T data)
    {
      // An Id of 0 or below counts as new without a query. A positive Id with no row for this
      // mandant is inserted too, and Insert replaces that Id with the new identity.
      if (Exists(data))
      {
        _sageConnector.ExecuteNonQuery(GetUpdateQuery(data), GetUpdateParamter(data));
        return data;
      }

      return Insert(data);
    }

    public virtual void Delete(T data)
    {
      var parameter = GetMandatorParameter();
      parameter.Add("@Id", data.Id);
      _sageConnector.ExecuteNonQuery(PrepareDeleteQuery(data.Id), parameter);
    }

    #endregion

    #region Queries

    protected virtual string PrepareSelectAllQuery()
    {
      return $@"SELECT [Id], [Mandant], [Designation], [Active], [Memo], [Value] FROM [{TABLENAME}] WHERE [Mandant] = @Mandant";
    }

    protected virtual string PrepareSelectQuery(int id)
    {
      return PrepareSelectAllQuery() + " AND [Id] = @Id";
    }

    protected virtual Dictionary<string, object?> PrepareSelectParameter(int id)
    {
      var parameter = GetMandatorParameter();
      parameter.Add("@Id", id);
      return parameter;
    }

    /// <summary>
    /// Inserts the record and sets its new Id.
    /// </summary>
    protected virtual T Insert(T data)
    {
      // Both statements run as one batch, so SCOPE_IDENTITY returns the identity this insert
      // created. CONVERT turns its decimal into an int for ExecuteScalar<int>.
      var query = GetInsertQuery(data) + "; SELECT CONVERT(int, SCOPE_IDENTITY())";
      data.Id = _sageConnector.ExecuteScalar<int>(query, GetInsertParamter(data));
      return data;
    }

    protected virtual bool Exists(T data)
    {
      if (data.Id <= 0) return false;

      var query = $@"SELECT COUNT(*) FROM [{TABLENAME}] WHERE [Id] = @Id AND [Mandant] = @Mandant";
      return _sageConnector.ExecuteScalar<int>(query, PrepareSelectParameter(data.Id)) > 0;
    }

    protected virtual string GetInsertQuery(T data)
    {
      return $@"INSERT INTO [{TABLENAME}] ([Mandant], [Designation], [Active], [Memo], [Value])
                VALUES (@Mandant, @Designation, @Active, @Memo, @Value)";
    }

    protected virtual Dictionary<string, object?> GetInsertParamter(T data)
    {
      var parameter = GetMandatorParameter();
      parameter.Add("@Designation", data.Designation);
      parameter.Add("@Active", data.Active);
      parameter.Add("@Memo", data.Memo);
      parameter.Add("@Value", data.SerializeJson());
      return parameter;
    }

    protected virtual string GetUpdateQuery(T data)
    {
      return $@"UPDATE [{TABLENAME}] SET [Designation] = @Designation, [Active] = @Active, [Memo] = @Memo, [Value] = @Value
                WHERE [Id] = @Id AND [Mandant] = @Mandant";
    }

    protected virtual Dictionary<string, object?> GetUpdateParamter(T data)
    {
      // Updates reuse the insert parameters and add @Id, so an override of GetInsertParamter also
      // changes what updates send.
      var parameter = GetInsertParamter(data);
      parameter.Add("@Id", data.Id);
      return parameter;
    }

    protected virtual string PrepareDeleteQuery(int id)
    {
      return $@"DELETE FROM [{TABLENAME}] WHERE [Id] = @Id AND [Mandant] = @Mandant";
    }

    /// <summary>
    /// Reads the JSON of [Value] and sets the row fields; unreadable JSON gives a default object.
    /// </summary>
    protected virtual T GetObjectFromRow(DataRow row)
    {
      T data;
      try
      {
        data = row.Field<string>("Value").DeserializeJson<T>() ?? new T();
      }
      catch (Exception)
      {
        data = new T();
      }

      // The columns are assigned after deserializing, so they override any same-named values from
      // the JSON. These reads sit outside the try, so a NULL in Id, Mandant or Active throws.
      data.Id = row.Field<int>("Id");
      data.Mandant = row.Field<short>("Mandant");
      data.Designation = row.Field<string>("Designation");
      data.Active = row.Field<bool>("Active");
      data.Memo = row.Field<string>("Memo");
      return data;
    }

    /// <summary>
    /// Parameter @Mandant with the mandant of the current login.
    /// </summary>
    protected Dictionary<string, object?> GetMandatorParameter()
    {
      return new Dictionary<string, object?>
      {
        { "@Mandant", _sageConnector.MandantId }
      };
    }

    #endregion
  }
}
