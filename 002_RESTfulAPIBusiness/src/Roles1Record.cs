/*
 * Concrete, serializable roles record whose public constructor calls the base constructor that
 * subscribes the insert, update and read handlers.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;

using RESTfulAPI.Data;
namespace RESTfulAPI.Business
{
// Class Roles1Record.
[Serializable]
public class Roles1Record : BaseRoles1Record
{

public Roles1Record() : base()
{
}
	

}

}
