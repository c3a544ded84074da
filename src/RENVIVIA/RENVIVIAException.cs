/*
 * Exception type carrying only a message, reachable everywhere as RENVIVIAException.
 */
global using RENVIVIAException = RENVIVIA.RENVIVIAException;

using System;

namespace RENVIVIA
{
	public class RENVIVIAException : Exception
	{
		public RENVIVIAException(string message) : base(message)
		{
		}
	}
}
