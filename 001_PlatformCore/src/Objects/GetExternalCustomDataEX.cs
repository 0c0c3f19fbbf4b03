using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Platform.Core.Objects
{
	/// <summary>
	/// Абстрактный класс, реализующий интерфейс <see cref="IGetExternalCustomDataEX"/> для получения 
	/// данных из внешнего источника
	/// </summary>
	/// <remarks>При унаследовании данного класса реализуйте более конкретные действия для
	/// <name>GetCustomData(string sqlQueryString)</name> и <name>GetCustomData(string queryColumn, string queryValue)</name><br></br>
	/// В этих методах следует включать конкретные параметры, определённые для каждого конкретного источника данных
	/// </remarks>
	public abstract class GetExternalCustomDataEX : IGetExternalCustomDataEX
	{
		private string m_strConnectionString = String.Empty;
		private string m_strQueryColumn;
		private string m_strQueryValue;
		private List<CustomDataEX> m_retrievedExternalData;

		/// <exclude/>
		protected GetExternalCustomDataEX()
		{
		}

		private const string STR_APPCONFIG_CONNECTIONSTRING = "ConnectionString";
		private const string STR_APPCONFIG_APPSETTINGSNODES = "//appSettings/add";
		private const string STR_APPCONFIG_KEY = "key";
		private const string STR_APPCONFIG_VALUE = "value";
		private const string STR_APPCONFIG_FILEEXTENSION = ".config";

		#region IGetExternalCustomDataEX Members
		/// <summary>Проверяет установку, возвращает <see cref="ConnectionString"/>.</summary>
		/// <value>Строка подключения.</value>
		/// <remarks>Если свойство не установлено явно, в качестве строки подключения извлекается из конфигурационного XML-файла приложения, в котором
		/// определён тег, значением атрибута key которого является <see cref="STR_APPCONFIG_CONNECTIONSTRING"/>, а значением аттрибута value - строка подключения
		/// </remarks>
		public virtual string ConnectionString
		{
			get
			{
				if( String.IsNullOrEmpty( m_strConnectionString ) )
				{
					string strConfigFileName = Assembly.GetCallingAssembly().Location + STR_APPCONFIG_FILEEXTENSION;

					XmlDocument xDoc = new XmlDocument();

					xDoc.Load( strConfigFileName );

					XmlNodeList xNList = xDoc.SelectNodes( STR_APPCONFIG_APPSETTINGSNODES );

					if( xNList != null )
						for( int i = 0; i < xNList.Count; i++ )
						{
							if( xNList[i].Attributes[STR_APPCONFIG_KEY].Value == STR_APPCONFIG_CONNECTIONSTRING )
							{
								m_strConnectionString = xNList[i].Attributes[STR_APPCONFIG_VALUE].Value;
								break;
							}
						}
					else
						m_strConnectionString = String.Empty;
				}
				return m_strConnectionString;
			}
			set
			{
				m_strConnectionString = value;
			}
		}

		/// <summary>
		/// Абстрактный метод, вычитывает из внешнего источника данные при помощи строки запроса в формате SQL
		/// </summary>
		/// <param name="sqlQueryString">Строка запроса в формате SQL</param>
		public abstract void GetCustomData( string sqlQueryString );

		/// <summary>
		/// Абстрактный метод, вычитывает из внешнего источника данные, используя имя стобца и его значение
		/// </summary>
		/// <param name="queryColumn">Имя столбца, по которому происходит выборка данных</param>
		/// <param name="queryValue">Ключевое значение столбца, по которому происходит выборка данных</param>
		public abstract void GetCustomData( string queryColumn, string queryValue );

		/// <summary>
		/// Событие DataRetreived
		/// </summary>
		public abstract event EventHandler<ExternalDataEventArgs> DataRetreived;

		/// <summary>
		/// Событие ErrorOccured
		/// </summary>
		public abstract event EventHandler<ExternalDataEventArgs> ErrorOccured;

		/// <summary>
		/// Имя столбца
		/// </summary>
		/// <remarks>Обычно используется когда ожидается, что внешний источник даст список пар значений Имя столбца-Значение</remarks>
		public string QueryColumn
		{
			get
			{
				return this.m_strQueryColumn;
			}
			set
			{
				this.m_strQueryColumn = value;
			}
		}

		/// <summary>
		/// Значение столбца.
		/// </summary>
		/// <remarks>Обычно используется когда ожидается, что внешний источник даст список пар значений Имя столбца-Значение</remarks>
		public string QueryValue
		{
			get
			{
				return this.m_strQueryValue;
			}
			set
			{
				this.m_strQueryValue = value;
			}
		}

		/// <summary>
		/// Данные, извлеченные из внешнего источника
		/// </summary>
		public List<CustomDataEX> RetrievedExternalData
		{
			get
			{
				return this.m_retrievedExternalData;
			}
			set
			{
				this.m_retrievedExternalData = value;
			}
		}
		#endregion
	}
}
