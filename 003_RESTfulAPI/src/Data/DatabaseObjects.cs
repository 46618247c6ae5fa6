using System;
using BaseClasses.Data;

/// <summary>
/// Finds the business table of a code name (e.g. "Categories" or "Roles1"): the singleton
/// RESTfulAPI.Business.[code name]Table.
/// </summary>
public static class DatabaseObjects
{
	public static object GetTableObject(string tableCodeName)
	{
		if (string.IsNullOrEmpty(tableCodeName))
			return null;
		Type t = Type.GetType("RESTfulAPI.Business." + tableCodeName + "Table, RESTfulAPI.Business");
		if (t == null || !typeof(PrimaryKeyTable).IsAssignableFrom(t))
			return null;
		return PrimaryKeyTable.GetInstance(t.AssemblyQualifiedName);
	}
}
