/*
 * Base for objects that validate themselves and report their errors to Windows Forms data binding
 * through IDataErrorInfo. Each instance owns one ValidationManager created with the instance
 * itself. Every error query reruns validation before it reads the manager's error dictionary, so
 * bound controls never see stale messages.
 */
#region using directives

using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace Platform.Core.Validation
{
	/// <summary>
	/// This class is the base for classes which can be validated
	/// and at the same time exposes an IDataErrorInfo interface
	/// so it can be bound to a data source
	/// </summary>
	public class ValidatableBase : IValidatable, IDataErrorInfo
	{

		#region Fields

		private readonly ValidationManager m_ValidationManager;

		#endregion

		protected ValidatableBase()
		{
			m_ValidationManager = new ValidationManager(this);
		}

		#region IDataErrorInfo Members

		string IDataErrorInfo.this[string columnName]
		{
			get
			{
				// Revalidates only this property so that the dictionary entry read next is
				// current.
				m_ValidationManager.IsPropertyValid(columnName);
				return ValidationErrors.ContainsKey(columnName) ? ValidationErrors[columnName] : string.Empty;
			}
		}

		string IDataErrorInfo.Error
		{
			get
			{
				m_ValidationManager.IsValid();
				List<string> errors = new List<string>(ValidationErrors.Values);

				// Puts each message on its own line; with no errors the result is an empty string.
				return string.Join(Environment.NewLine, errors.ToArray());
			}
		}

		#endregion

		#region IValidatable Members

		public bool IsValid
		{
			get { return m_ValidationManager.IsValid(); }
		}

		public IDictionary<string, string> ValidationErrors
		{
			get { return m_ValidationManager.ValidationErrors; }
		}

		#endregion
	}
}
