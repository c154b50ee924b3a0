using System;

namespace PelriLio.Common.ExceptionManagement
{
	/// <summary>
	/// The exception the PelriLio libraries throw for a refused operation; the message says why.
	/// </summary>
	public class PelriLioException : ApplicationException
	{
		/// <summary>
		/// Creates the exception with its message.
		/// </summary>
		/// <param name="message">The formatted message.</param>
		public PelriLioException(string message) : base(message)
		{
		}
	}
}
