/*
 * Builds SqlParameter objects for a command and attaches them to a SqlCommand. The AddParameter
 * overloads share one pattern: binary values are sent as Image, or as VarBinary of maximum size
 * for output parameters, and string values that convert to an empty string are given special
 * values. After execution, GetParameterValue reads values back from the same instances, including
 * output parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Platform.Core.Client;
using Platform.Core.Objects;

namespace Platform.Core.SQL
{
    public class SQLParametersList
    {
        private List<SqlParameter> m_lstParameters = null;

        public SQLParametersList()
        {
            m_lstParameters = new List<SqlParameter>();
        }

        public List<SqlParameter> Parameters
        {
            get { return m_lstParameters; }
        }

        public void ClearParameters()
        {
            // Clears the old list and then replaces it, so a list taken earlier from Parameters is
            // left empty and is no longer the one this object adds to.
            m_lstParameters.Clear();
            m_lstParameters = new List<SqlParameter>();
        }

        public void AddParameter(String ParameterName, DbType ParameterType, ParameterDirection Direction, object Value, int Size)
        {
            SqlParameter UploadParameter = new SqlParameter();
            UploadParameter.ParameterName = ParameterName;
            UploadParameter.DbType = ParameterType;
            // Size comes from the caller here; the four-argument overload uses int.MaxValue
            // instead.
            UploadParameter.Size = Size;
            UploadParameter.SqlValue = Value;
            UploadParameter.Value = Value;
            UploadParameter.Direction = Direction;

            // Setting SqlDbType after DbType overrides it, so a Binary input is sent as Image.
            if (ParameterType == DbType.Binary)
            {
                UploadParameter.SqlDbType = SqlDbType.Image;

                // Output binaries switch to VarBinary with Size Int32.MaxValue, which replaces the
                // caller's Size.
                if (Direction == ParameterDirection.Output)
                {
                    UploadParameter.SqlDbType = SqlDbType.VarBinary;
                    UploadParameter.Size = Int32.MaxValue;
                }
            }

            // Convert.ToString gives an empty string for null, DBNull and "", so all three take
            // this branch when the type is String.
            if (ParameterType == DbType.String && Convert.ToString(Value) == string.Empty)
            {
                UploadParameter.Value = "''";
                UploadParameter.SqlValue = DBNull.Value;
            }

            m_lstParameters.Add(UploadParameter);
        }

        public void AddParameter(String ParameterName, DbType ParameterType, ParameterDirection Direction, object Value)
        {
            SqlParameter UploadParameter = new SqlParameter();
            UploadParameter.ParameterName = ParameterName;
            UploadParameter.DbType = ParameterType;
            // Size is int.MaxValue here for every type.
            UploadParameter.Size = int.MaxValue;
            UploadParameter.SqlValue = Value;
            UploadParameter.Value = Value;
            UploadParameter.Direction = Direction;

            if (ParameterType == DbType.Binary)
            {
                UploadParameter.SqlDbType = SqlDbType.Image;

                if (Direction == ParameterDirection.Output)
                {
                    UploadParameter.SqlDbType = SqlDbType.VarBinary;
                    UploadParameter.Size = Int32.MaxValue;
                }
            }

            if (ParameterType == DbType.String && Convert.ToString(Value) == string.Empty)
            {
                UploadParameter.Value = "''";
                UploadParameter.SqlValue = DBNull.Value;
            }

            m_lstParameters.Add(UploadParameter);
        }

        public void AddParameter(String ParameterName, DbType ParameterType, object Value)
        {
            SqlParameter UploadParameter = new SqlParameter();
            UploadParameter.ParameterName = ParameterName;
            UploadParameter.DbType = ParameterType;
            UploadParameter.SqlValue = Value;
            UploadParameter.Value = Value;
            // Always an input parameter; Size is set only for binaries, to Int32.MaxValue.
            UploadParameter.Direction = ParameterDirection.Input;

            if (ParameterType == DbType.Binary)
            {
                UploadParameter.SqlDbType = SqlDbType.Image;
                UploadParameter.Size = Int32.MaxValue;
            }

            if (ParameterType == DbType.String && Convert.ToString(Value) == string.Empty)
            {
                UploadParameter.Value = "''";
                UploadParameter.SqlValue = DBNull.Value;
            }

            m_lstParameters.Add(UploadParameter);
        }

        public object GetParameterValue(string ParameterName)
        {
            foreach (SqlParameter SparticularParameter in m_lstParameters)
            {
                // Names match case-insensitively through ToUpper, and the first match wins; null
                // comes back when nothing matches, and also when the matching parameter holds
                // null.
                if (SparticularParameter.ParameterName.ToUpper() == ParameterName.ToUpper())
                {
                    return SparticularParameter.Value;
                }
            }

            return null;
        }

        public void AddParamterListToCommandObject(ref SqlCommand CommandObject)
        {
            // The same instances are added, not copies, so values the command writes back can be
            // read through GetParameterValue; an SqlParameter can belong to only one command's
            // collection at a time.
            foreach (SqlParameter SparticularParameter in m_lstParameters)
            {
                CommandObject.Parameters.Add(SparticularParameter);
            }
        }
    }
}
