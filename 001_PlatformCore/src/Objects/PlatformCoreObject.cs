/*
 * Fills an object's fields and properties from a DataRow, and round-trips the whole object through
 * XML as base64 binary data. The row mapping reads DataColumnAttribute tags from the runtime type
 * by reflection, setting fields first and then properties. WriteXml binary-serializes the object,
 * compresses the bytes and writes them as base64. ReadXml reverses this into a separate instance
 * and copies that instance's properties and then its fields into this one.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Platform.Core.Objects
{
	[Serializable]
	public class DataColumnInfo
	{
		/// <summary>
		/// Properties are applied after fields, so if a field and a property are tagged with the
		/// same column, the property's setter has the last word.
		/// </summary>
		public void SetObjectFields( DataRow oRow )
		{
			object[,] oFieldArr = GetFields( GetType() );

			SetObjectFields( oFieldArr, oRow );

			object[,] oPropArr = GetProperties( GetType() );

			SetObjectProperties( oPropArr, oRow );
		}

		/// <summary>
		/// Returns an n-by-2 array with the FieldInfo in column 0 and its DataColumnAttribute array
		/// in column 1; the array is empty for untagged fields. Type.GetFields does not return
		/// private fields declared on base types, so only the runtime type's own private fields are
		/// mapped.
		/// </summary>
		static object[,] GetFields( Type type )
		{
			FieldInfo[] ResultInfoArr = 
				type.GetFields( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance );

			object[,] StructureInfo = new object[ResultInfoArr.Length, 2];

			try
			{
				for( int i = 0; i < ResultInfoArr.Length; i++ )
				{
					FieldInfo Info = ResultInfoArr[i];

					Attribute[] ResultAttr = 
						Attribute.GetCustomAttributes( Info, typeof( DataColumnAttribute ), false );

					StructureInfo[i, 0] = Info;
					StructureInfo[i, 1] = ResultAttr;
				}
			}
			catch( Exception err )
			{
				// The error is logged to debug output and swallowed, and the partly filled array
				// is returned.
				Debug.WriteLine( err.Message );			
			}
			return StructureInfo;
		}


		/// <summary>
		/// Same n-by-2 layout as GetFields, built from instance properties.
		/// </summary>
		static object[,] GetProperties( Type type )
		{
			PropertyInfo[] oResultInfoArr = 
				type.GetProperties( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance );

			object[,] StructureInfo = new object[oResultInfoArr.Length, 2];

			try
			{
				for( int i = 0; i < oResultInfoArr.Length; i++ )
				{
					PropertyInfo Info = oResultInfoArr[i];

					Attribute[] ResultAttr = 
						Attribute.GetCustomAttributes( Info, typeof( DataColumnAttribute ), false );

					StructureInfo[i, 0] = Info;
					StructureInfo[i, 1] = ResultAttr;
				}
			}
			catch( Exception err )
			{
				Debug.WriteLine( err.Message );			
			}
			return StructureInfo;
		}

		/// <summary>
		/// Only the first attribute is used. A missing column or a DBNull cell leaves the field
		/// unchanged. For example, a row whose Version column holds DBNull keeps the old value. The
		/// cell value is assigned as it is, so its type must be assignable to the field; otherwise
		/// SetValue throws, and the exception is logged and rethrown.
		/// </summary>
		void SetObjectFields( object[,] StructureInfo, DataRow drObjectDataRow )
		{
			try
			{
				for( int i = 0; i <= StructureInfo.GetUpperBound(0); i++ )
				{
					FieldInfo Info = (FieldInfo)StructureInfo[i, 0];
					Attribute[] ResultAttr = (Attribute[])StructureInfo[i, 1];

					if( ResultAttr.Length > 0 )
					{
						DataColumnAttribute DCA = (DataColumnAttribute)ResultAttr[0];

						if( drObjectDataRow.Table.Columns.Contains( DCA.ColumnName ) )
						{
							if( drObjectDataRow[DCA.ColumnName] != DBNull.Value )
							{
								Info.SetValue( this, drObjectDataRow[DCA.ColumnName] );
							}
						}
					}
				}
			}
			catch( Exception err )
			{
				Debug.WriteLine( err.Message );	
				throw;
			}
		}

		void SetObjectProperties( object[,] StructureInfo, DataRow drObjectDataRow )
		{
			try
			{
				for( int i = 0; i <= StructureInfo.GetUpperBound(0); i++ )
				{
					PropertyInfo Info = (PropertyInfo)StructureInfo[ i, 0 ];
					Attribute[] ResultAttr = (Attribute[])StructureInfo[i, 1];

					if( ResultAttr.Length > 0 )
					{
						DataColumnAttribute DCA = (DataColumnAttribute)ResultAttr[0];

						if( drObjectDataRow.Table.Columns.Contains( DCA.ColumnName ) )
						{
							if( drObjectDataRow[DCA.ColumnName] != DBNull.Value )
							{
								// GetSetMethod() without arguments returns only a public setter,
								// so properties with a private setter or none at all are skipped.
								if( Info.GetSetMethod() != null )
									Info.SetValue( this, drObjectDataRow[DCA.ColumnName], null );
							}
						}
					}
				}
			}
			catch( Exception err )
			{
				Debug.WriteLine( err.Message );	
				throw;
			}
		}
	}


	/// <summary>
	/// Its subclasses get both the DataRow mapping and IXmlSerializable support through binary
	/// serialization.
	/// </summary>
	[Serializable]
	[XmlInclude( typeof( PlatformCoreObject ) )]
	public abstract class PlatformCoreObject : DataColumnInfo, IXmlSerializable
	{
		public PlatformCoreObject()
		{
		}

		public PlatformCoreObject( DataRow oRow )
		{
			SetObjectFields( oRow );
		}

		#region IXmlSerializable Members

		/// <summary>
		/// IXmlSerializable lets GetSchema return null; no schema is offered.
		/// </summary>
		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// The entire object graph is serialized, and the resulting bytes become the element's
		/// base64 text.
		/// </summary>
		public void WriteXml( System.Xml.XmlWriter writer )
		{
			System.IO.MemoryStream	objMemoryStream = new System.IO.MemoryStream();
			BinaryFormatter			binFormatter	= new BinaryFormatter();

			// Упаковываем объект
			binFormatter.Serialize(objMemoryStream, this);

			// Запись в XmlWriter потока в виде последовательности байтов
			byte[] binObjData	= objMemoryStream.ToArray();
			objMemoryStream.Close();
			objMemoryStream.Dispose();

			if( m_blnUseCompression )
			{
				byte[] CompressedData = Compression.ByteArrayCompression.CompressByteArray( binObjData );
				writer.WriteBase64( CompressedData, 0, CompressedData.Length );
			}
			else
			{
				writer.WriteBase64(binObjData, 0, binObjData.Length);
			}
		}

		/// <summary>
		/// The base64 content is read in chunks of 4000 bytes until a read returns 0. For example,
		/// 10000 decoded bytes take reads of 4000, 4000 and 2000.
		/// </summary>
		public void ReadXml( System.Xml.XmlReader reader )
		{
			System.IO.MemoryStream objMemoryStream = new System.IO.MemoryStream();

			reader.ReadStartElement();

			// If the reader cannot give binary content, the element is left unread and this object
			// keeps its values.
			if( reader.CanReadBinaryContent )
			{
				byte[] CharBuffer = new byte[4000];

				int NumBytes;

				while((NumBytes = reader.ReadContentAsBase64(CharBuffer, 0, 4000)) > 0)
				{
					objMemoryStream.Write(CharBuffer, 0, NumBytes);
				}

				reader.ReadEndElement();

				// The stream is rewound because writing left it at the end. The uncompressed
				// branch deserializes directly from this position.
				objMemoryStream.Seek(0, System.IO.SeekOrigin.Begin);


				if( m_blnUseCompression )
				{
					System.IO.MemoryStream DecMS = new MemoryStream( Compression.ByteArrayCompression.DecompressByteArray( objMemoryStream.ToArray() ) );
					DeserializeObject( DecMS );
				}
				else
				{
					DeserializeObject( objMemoryStream );
				}
			}
		}
		#endregion

		/// <summary>
		/// This is readonly and true, so WriteXml and ReadXml always take the compression branch
		/// and agree on the format.
		/// </summary>
		private readonly bool m_blnUseCompression = true;

		/// <summary>
		/// Members are looked up on the deserialized object's type and set on this, so the data
		/// must be of this instance's type or one of its bases.
		/// </summary>
		void DeserializeObject( System.IO.Stream ObjectStream )
		{
			// The formatter asks the Binder to resolve each type named in the stream.
			BinaryFormatter oFormatter = new BinaryFormatter { Binder = new Security.PlatformTypeBinder() };

			object objReadedObject = oFormatter.Deserialize( ObjectStream );

			Type objType = objReadedObject.GetType();

			BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

			// Переносим свойства созданного из потока объекта
			foreach (PropertyInfo pi in objType.GetProperties( bf ))
			{
				// Получаем имя свойства
				string ProperyName = pi.Name;
				// Задаем свойству значение; only settable properties are read, so no other getter runs
				if( objType.GetProperty( ProperyName, bf ).GetSetMethod() != null )
					objType.GetProperty( ProperyName, bf ).SetValue( this, objType.GetProperty( ProperyName, bf ).GetValue( objReadedObject, null ), null );
			}

			// Пробегаемся по доступным полям класса
			foreach (FieldInfo pi in objType.GetFields( bf ))
			{
				// Получаем имя поля
				string FieldName = pi.Name;
				// Fields are copied after properties, so the raw field state wins. Reference-typed
				// values are shared rather than cloned.
				object oValue = objType.GetField( FieldName, bf ).GetValue( objReadedObject );
				// Задаем полю значение
				objType.GetField( FieldName, bf ).SetValue( this, oValue );
			}
			// The stream passed in is closed here, so callers must not reuse it.
			ObjectStream.Close();
			ObjectStream.Dispose();
		}

		/// <summary>
		/// Копирует значения полей из объекта источника.
		/// </summary>
		/// <param name="SourceObject">Объект источник</param>
		public void CopyPrivateFields( object SourceObject )
		{
			// Members come from this instance's type, so SourceObject must be an instance of that
			// type; otherwise GetValue throws. The copy is shallow.
			Type objType = GetType();

			BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

			// Пробегаемся по доступным полям класса
			foreach (FieldInfo pi in objType.GetFields( bf ))
			{
				// Получаем имя поля
				string strFieldname = pi.Name;

				object oValue = objType.GetField( strFieldname, bf ).GetValue( SourceObject );
				// Задаем полю значение
				objType.GetField( strFieldname, bf ).SetValue( this, oValue );
			}
		}
	}
}
