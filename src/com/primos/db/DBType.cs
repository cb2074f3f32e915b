namespace com.primos.db
{
	/// <summary>
	/// データベースの種類
	/// </summary>
	public enum DBType
	{
		SQLSERVER,
		ORACLE,
		MYSQL,
		POSTGRE,
		ODBC
	}
}
