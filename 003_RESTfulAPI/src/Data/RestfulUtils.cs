using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using BaseClasses.Data;
using BaseClasses.Utils;
using Newtonsoft.Json;

namespace RESTfulAPI.Data
{
	/// <summary>
	/// The REST helpers of the API controllers: the data source of a PostGetDataSource request, and the count, list,
	/// save and delete of a table that a JSON request names (CommonRestfulController). Tables are found by their code
	/// names (e.g. "Categories", "Roles1", "Order_Details") through DatabaseObjects.
	/// </summary>
	public static class RestfulUtils
	{
		/// <summary>
		/// Reads the member dataSource of a request: &lt;DataSource Table="..."&gt; with &lt;Column Name="..."/&gt; children
		/// and an optional &lt;OrderBy&gt;. The three selections become its columns, the order its own when it gives one,
		/// and the table a keyless virtual table over the named table, which answers with the distinct combinations
		/// of the columns. Without a data source nothing changes.
		/// </summary>
		public static void ParseData(List<KeyValuePair<string, string>> args, ref SqlBuilderColumnSelection requestedSelection, ref SqlBuilderColumnSelection workingSelection, ref SqlBuilderColumnSelection distinctSelection, ref OrderBy orderBy, ref KeylessVirtualTable table)
		{
			string xml = null;
			foreach (KeyValuePair<string, string> a in args)
				if (string.Equals(a.Key, "dataSource", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(a.Value))
					xml = a.Value;
			if (xml == null)
				return;

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			if (doc.DocumentElement.Name != "DataSource")
				throw new ArgumentException("Expected <DataSource Table=\"...\">, not <" + doc.DocumentElement.Name + ">.");
			PrimaryKeyTable t = GetTable(doc.DocumentElement.GetAttribute("Table"));
			SqlBuilderColumnSelection columns = new SqlBuilderColumnSelection(false, true);
			OrderBy order = null;
			foreach (XmlNode n in doc.DocumentElement.ChildNodes)
			{
				if (!(n is XmlElement))
					continue;
				if (n.Name == "Column")
					columns.AddColumn(GetColumn(t, ((XmlElement)n).GetAttribute("Name")));
				else if (n.Name == "OrderBy")
					order = OrderBy.FromXmlString(n.OuterXml);
				else
					throw new ArgumentException("<DataSource> holds <Column Name=\"...\"/> and <OrderBy>, not <" + n.Name + ">.");
			}
			requestedSelection = columns;
			workingSelection = columns;
			distinctSelection = columns;
			if (order != null)
				orderBy = order;
			table = new KeylessVirtualTable(t);
		}

		/// <summary>The number of rows of the named table that pass the filter.</summary>
		public static int GetRecordCount(JSONTable jsonTable)
		{
			PrimaryKeyTable t = GetTable(jsonTable.TableName);
			return (int)t.GetCountResponseForPost(t.TableDefinition, null, null, GetFilter(t, jsonTable.Filter));
		}

		/// <summary>One page of the filtered, sorted rows of the named table, as column names with value text.</summary>
		public static ArrayList GetRecords(JSONTable jsonTable)
		{
			PrimaryKeyTable t = GetTable(jsonTable.TableName);
			OrderBy order = new OrderBy(false, false);
			if (jsonTable.OrderBy != null)
				foreach (JSONTable.SortColumn s in jsonTable.OrderBy)
					order.Add(GetColumn(t, s.Column), GetDirection(s.Direction));
			int totalCount = 0;
			return t.GetRecordListResponseForPost(t.TableDefinition, null, null, null, null, GetFilter(t, jsonTable.Filter), null, order,
				jsonTable.PageIndex, jsonTable.PageSize, ref totalCount, false, false);
		}

		/// <summary>
		/// Saves a record: the stored one that the key names, or a new one, with the given values. Answers the saved
		/// record as JSON; on failure the error tells why and nothing is saved.
		/// </summary>
		public static string SaveRecord(JSONRecord jsonRecord, ref string error)
		{
			string saved = null;
			DbUtils.StartTransaction();
			try
			{
				PrimaryKeyTable t = GetTable(jsonRecord.TableName);
				PrimaryKeyRecord rec = jsonRecord.Key == null || jsonRecord.Key.Count == 0
					? (PrimaryKeyRecord)t.CreateRecord()
					: (PrimaryKeyRecord)t.GetRecordData(GetKey(t, jsonRecord.Key), true);
				if (jsonRecord.Values != null)
					foreach (KeyValuePair<string, string> v in jsonRecord.Values)
						rec.SetString(v.Value, GetColumn(t, v.Key));
				rec.Save();
				DbUtils.CommitTransaction();

				Dictionary<string, string> row = new Dictionary<string, string>();
				foreach (BaseColumn c in t.TableDefinition.ColumnList)
					row[c.Name] = rec.GetValue(c).IsNull ? null : rec.GetValue(c).ToString();
				saved = JsonConvert.SerializeObject(row, Newtonsoft.Json.Formatting.Indented);
			}
			catch (Exception ex)
			{
				DbUtils.RollBackTransaction();
				error = ex.Message;
			}
			finally
			{
				DbUtils.EndTransaction();
			}
			return saved;
		}

		/// <summary>Deletes the record of the named table that the key names; on failure the error tells why.</summary>
		public static void DeleteRecord(JSONRecord jsonRecord, ref string error)
		{
			DbUtils.StartTransaction();
			try
			{
				PrimaryKeyTable t = GetTable(jsonRecord.TableName);
				t.DeleteOneRecord(GetKey(t, jsonRecord.Key));
				DbUtils.CommitTransaction();
			}
			catch (Exception ex)
			{
				DbUtils.RollBackTransaction();
				error = ex.Message;
			}
			finally
			{
				DbUtils.EndTransaction();
			}
		}

		/// <summary>The business table of a code name.</summary>
		private static PrimaryKeyTable GetTable(string tableName)
		{
			PrimaryKeyTable t = global::DatabaseObjects.GetTableObject(tableName) as PrimaryKeyTable;
			if (t == null)
				throw new ArgumentException("There is no table named '" + tableName + "'.");
			return t;
		}

		/// <summary>A column of the table, by its name or code name.</summary>
		private static BaseColumn GetColumn(PrimaryKeyTable t, string name)
		{
			foreach (BaseColumn c in t.TableDefinition.ColumnList)
				if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(c.CodeName, name, StringComparison.OrdinalIgnoreCase))
					return c;
			throw new ArgumentException("Table " + t.TableDefinition.TableCodeName + " has no column '" + name + "'.");
		}

		private static BaseFilter GetFilter(PrimaryKeyTable t, Dictionary<string, string> filter)
		{
			WhereClause wc = new WhereClause();
			if (filter != null)
				foreach (KeyValuePair<string, string> f in filter)
					wc.iAND(GetColumn(t, f.Key), BaseFilter.ComparisonOperator.EqualsTo, f.Value);
			return wc.GetFilter();
		}

		private static OrderByItem.OrderDir GetDirection(string direction)
		{
			if (string.IsNullOrEmpty(direction) || string.Equals(direction, "Asc", StringComparison.OrdinalIgnoreCase))
				return OrderByItem.OrderDir.Asc;
			if (string.Equals(direction, "Desc", StringComparison.OrdinalIgnoreCase))
				return OrderByItem.OrderDir.Desc;
			throw new ArgumentException("A sort direction is Asc or Desc, not '" + direction + "'.");
		}

		/// <summary>
		/// The key of a record of the table: a value for each key column (both columns of a composite key), and no
		/// column that is not part of the key.
		/// </summary>
		private static KeyValue GetKey(PrimaryKeyTable t, Dictionary<string, string> key)
		{
			KeyValue kv = new KeyValue();
			List<string> used = new List<string>();
			foreach (BaseColumn c in t.TableDefinition.PrimaryKey.Columns)
			{
				string value = null;
				if (key != null)
					foreach (KeyValuePair<string, string> k in key)
						if (string.Equals(k.Key, c.Name, StringComparison.OrdinalIgnoreCase) || string.Equals(k.Key, c.CodeName, StringComparison.OrdinalIgnoreCase))
						{
							value = k.Value;
							used.Add(k.Key);
						}
				if (string.IsNullOrWhiteSpace(value))
					throw new ArgumentException("The key of table " + t.TableDefinition.TableCodeName + " needs a value for " + c.Name + ".");
				kv.AddElement(c.InternalName, value.Trim());
			}
			foreach (KeyValuePair<string, string> k in key)
				if (!used.Contains(k.Key))
					throw new ArgumentException("'" + k.Key + "' is not a key column of table " + t.TableDefinition.TableCodeName + ".");
			return kv;
		}
	}
}
